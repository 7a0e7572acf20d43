using System;
using System.Windows.Input;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Command that runs the given delegate; it can always execute.
	/// </summary>
	public class DelegateCommand : ICommand
	{
		private readonly Action mExecute;

		public DelegateCommand(Action execute)
		{
			if (execute == null)
				throw new ArgumentNullException("execute");
			mExecute = execute;
		}

		/// <summary>
		/// CanExecute never changes, so the event is never raised.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			mExecute();
		}
	}
}
