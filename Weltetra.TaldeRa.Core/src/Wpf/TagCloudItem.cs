/*
 * Text block used as the tag cloud's item container. It carries a Weight value that coercion keeps
 * within 0 to 1. A change in weight invalidates the parent's measure, so the cloud re-lays out.
 */
using System;
using System.Windows;
using System.Windows.Controls;

// compatibility
using DependencyObject = System.Windows.DependencyObject;
using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using FrameworkPropertyMetadata = System.Windows.FrameworkPropertyMetadata;
using FrameworkPropertyMetadataOptions = System.Windows.FrameworkPropertyMetadataOptions;
using CoerceValueCallback = System.Windows.CoerceValueCallback;
using PropertyChangedCallback = System.Windows.PropertyChangedCallback;
using DependencyProperty = System.Windows.DependencyProperty;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Item that is used in tag cloud. Tas gets "weight" (from 0 to 1) that is used by tag cloud to draw it.
	/// </summary>
	public class TagCloudItem : TextBlock
	{
		/// <summary>
		/// The default weight is 0, and AffectsParentMeasure makes any weight change re-measure the
		/// containing panel.
		/// </summary>
		public static readonly DependencyProperty WeightProperty = DependencyProperty.Register("Weight", typeof(double), typeof(TagCloudItem), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentMeasure, null, OnWeightCoerce));

		public double Weight
		{
			get { return (double)GetValue(WeightProperty); }
			set { SetValue(WeightProperty, value); }
		}

		static TagCloudItem()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TagCloudItem), new FrameworkPropertyMetadata(typeof(TagCloudItem)));
		}

		private static object OnWeightCoerce(DependencyObject target, object value)
		{
			// Out-of-range weights are clamped: 1.7 becomes 1 and -0.3 becomes 0.
			return Math.Min(1.0, Math.Max(0.0, (double)value));
		}

	}
}
