using System;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Weltetra.TaldeRa.Core.Wpf {

	/// <summary>
	/// Common ViewModel for WPF appliations.
	/// </summary>
	public abstract class WpfViewModel : INotifyPropertyChanged {
		/// <summary>
		/// This event is here because of its frequent usage in ViewModels.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Helper method for raising property change.
		/// </summary>
		/// <param name="propertyExpression"></param>
		protected void RaisePropertyChanged(Expression<Func<object>> propertyExpression) {
			// Value-type properties named in the lambda are boxed to object, so the expression
			// body may wrap the member access in a conversion.
			EventHelper.RaisePropertyChanged(this, PropertyChanged, PropertyHelper.GetPropertyName(propertyExpression));
		}

		protected WpfViewModel() {
		}
	}

}
