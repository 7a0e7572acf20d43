/*
 * Items control that wraps each data item in a TagCloudItem container and keeps a font-size range
 * for the items in MinItemSize and MaxItemSize. Both sizes are coerced to be non-negative, and
 * each change handler pushes the other bound so that MinItemSize never ends up above MaxItemSize.
 * A mouse-down handler on the control reports the DataContext of a clicked TagCloudItem through
 * ItemMouseDown.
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
	/// Tag cloud visualization control.
	/// </summary>
	public class TagCloud : ItemsControl
	{
		/// <summary>
		/// Both bounds affect measure, so changing either one re-lays out the items; the default
		/// range is 10 to 50.
		/// </summary>
		public static readonly DependencyProperty MinItemSizeProperty = DependencyProperty.Register("MinItemSize", typeof(double), typeof(TagCloud), new FrameworkPropertyMetadata(10.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnMinItemSizeChanged, OnMinMaxItemSizeCoerce));
		public static readonly DependencyProperty MaxItemSizeProperty = DependencyProperty.Register("MaxItemSize", typeof(double), typeof(TagCloud), new FrameworkPropertyMetadata(50.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnMaxItemSizeChanged, OnMinMaxItemSizeCoerce));

		public double MinItemSize
		{
			get { return (double)GetValue(MinItemSizeProperty); }
			set { SetValue(MinItemSizeProperty, value); }
		}

		public double MaxItemSize
		{
			get { return (double)GetValue(MaxItemSizeProperty); }
			set { SetValue(MaxItemSizeProperty, value); }
		}

		public delegate void ItemDelegate(object item);
		public event ItemDelegate ItemMouseDown;

		static TagCloud()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TagCloud), new FrameworkPropertyMetadata(typeof(TagCloud)));
		}
		public TagCloud()
		{
			// The handler is added on the control itself, so mouse-down events that bubble up from
			// any item reach OnItemMouseDown.
			AddHandler(MouseDownEvent, new RoutedEventHandler(OnItemMouseDown));
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new TagCloudItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return (item is TagCloudItem);
		}

		protected virtual void OnItemMouseDown(object sender, RoutedEventArgs e)
		{
			// The event is raised only when the TagCloudItem itself is the original source, and
			// subscribers receive that item's DataContext rather than the container.
			if (e.OriginalSource is TagCloudItem && ItemMouseDown != null)
			{
				ItemMouseDown(((TagCloudItem)e.OriginalSource).DataContext);
			}
		}

		private static void OnMinItemSizeChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
		{
			if (target is TagCloud)
			{
				var ctrl = ((TagCloud)target);
				// Raising the minimum above the maximum drags the maximum up with it: Min 60 with
				// Max 50 sets Max to 60.
				ctrl.MaxItemSize = Math.Max(ctrl.MaxItemSize, ctrl.MinItemSize);
			}
		}
		private static void OnMaxItemSizeChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
		{
			if (target is TagCloud)
			{
				var ctrl = ((TagCloud)target);
				// Lowering the maximum below the minimum drags the minimum down with it: Max 5
				// with Min 10 sets Min to 5.
				ctrl.MinItemSize = Math.Min(ctrl.MaxItemSize, ctrl.MinItemSize);
			}
		}
		/// <summary>
		/// This coercion is shared by both size properties and turns negative sizes into 0.
		/// </summary>
		private static object OnMinMaxItemSizeCoerce(DependencyObject target, object value)
		{
			return Math.Max(0.0, (double)value);
		}
	}
}
