/*
 * User control that maps a visible DateTime range, StartTime to EndTime, onto its pixel width and
 * lets the mouse change that range. Conversions between dates, x positions and widths all scale
 * linearly by ActualWidth over the current span, using decimal so tick counts keep their
 * precision. Coercion and change handlers keep the span at least one hour long and inside
 * DateTime's range, and each change invalidates mRenderControl so the ruler repaints. Mouse
 * handlers on the render control drive Pan and Zoom, and losing mouse capture is what ends a drag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

// compatibility
using DateTime = System.DateTime;
using Key = System.Windows.Input.Key;
using Keyboard = System.Windows.Input.Keyboard;
using TimeSpan = System.TimeSpan;
using Math = System.Math;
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
	/// Interaction logic for Timeline.xaml
	/// </summary>
	public partial class Timeline : UserControl
	{
		/// <summary>
		/// This is the smallest span allowed. The two bounds below keep StartTime and EndTime at
		/// least this far from the ends of DateTime's range.
		/// </summary>
		static readonly TimeSpan mMinStartEndDelta = TimeSpan.FromHours(1);
		static readonly DateTime mMaxStartTime = DateTime.MaxValue.Subtract(mMinStartEndDelta);
		static readonly DateTime mMinEndTime = DateTime.MinValue.Add(mMinStartEndDelta);

		/// <summary>
		/// The defaults cover the whole DateTime range. Both properties bind two-way, so the
		/// results of Pan and Zoom flow back to bound sources.
		/// </summary>
		public static readonly DependencyProperty StartTimeProperty = DependencyProperty.Register("StartTime", typeof(DateTime), typeof(Timeline), new FrameworkPropertyMetadata(DateTime.MinValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnStartTimeChanged, OnStartTimeCoerce));
		public static readonly DependencyProperty EndTimeProperty = DependencyProperty.Register("EndTime", typeof(DateTime), typeof(Timeline), new FrameworkPropertyMetadata(DateTime.MaxValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEndTimeChanged, OnEndTimeCoerce));

		/// <summary>
		/// Drag state: the flags are set on mouse-down and cleared only when capture is lost.
		/// mPanPreviousMouseX holds the last x, so each move applies only its own delta.
		/// </summary>
		private bool mIsPanning;
		private bool mIsZoomPanning;
		private double mPanPreviousMouseX;

		public DateTime StartTime
		{
			get { return (DateTime)GetValue(StartTimeProperty); }
			set { SetValue(StartTimeProperty, value); }
		}
		public DateTime EndTime
		{
			get { return (DateTime)GetValue(EndTimeProperty); }
			set { SetValue(EndTimeProperty, value); }
		}

		public Timeline()
		{
			// This is added before InitializeComponent so that resource lookups by this key made
			// while the markup loads can find the control.
			Resources.Add("This", this);

			InitializeComponent();
		}

		/// <summary>
		/// Linear map: with a 10-hour span on 500 px, a time 2 hours after StartTime gives 100.
		/// Times outside the range give a negative x or an x beyond ActualWidth.
		/// </summary>
		public double GetXFromDateTime(DateTime dateTime)
		{
			decimal value = (dateTime - StartTime).Ticks;
			decimal maximum = (EndTime - StartTime).Ticks;
			return (double)(value / maximum * (decimal)ActualWidth);
		}
		/// <summary>
		/// Inverse of GetXFromDateTime. Because x may lie outside the control, the result is
		/// clamped to DateTime's range rather than passed to the constructor out of range.
		/// </summary>
		public DateTime GetDateTimeFromX(double x)
		{
			decimal maximum = (EndTime - StartTime).Ticks;
			decimal res = StartTime.Ticks + (decimal)x / (decimal)ActualWidth * maximum;
			if (res > DateTime.MaxValue.Ticks)
				return DateTime.MaxValue;
			if (res < DateTime.MinValue.Ticks)
				return DateTime.MinValue;
			return new DateTime((long)res);
		}
		/// <summary>
		/// Gives the pixel width of a span at the current scale; TimelineRenderControl uses it to
		/// choose a ruler renderer.
		/// </summary>
		public double GetWidthFromTimeSpan(TimeSpan timeSpan)
		{
			decimal value = timeSpan.Ticks;
			decimal maximum = (EndTime - StartTime).Ticks;
			return (double)((decimal)ActualWidth * (value / maximum));
		}

		/// <summary>
		/// Moves each edge inward by the given number of pixels, or outward if it is negative: on
		/// 500 px, a value of 30 narrows the view to x 30..470. Both ends are computed before
		/// either property is assigned, because each assignment changes the mapping.
		/// </summary>
		public void Zoom(double deltaPixelsForEachSide)
		{
			DateTime startTime = this.GetDateTimeFromX(deltaPixelsForEachSide);
			DateTime endTime = this.GetDateTimeFromX(ActualWidth - deltaPixelsForEachSide);
			StartTime = startTime;
			EndTime = endTime;
		}

		public void Pan(double deltaPixels)
		{
			// Converts the pixel delta into a time span at the current scale.
			TimeSpan span = this.GetDateTimeFromX(deltaPixels) - StartTime; // Zero-based time span
			TimeSpan growth = TimeSpan.Zero;

			// Growth is capped so that neither end passes DateTime.MaxValue or MinValue; a delta
			// of 0 leaves growth at zero.
			if (deltaPixels > 0)
			{
				// To right
				growth = new TimeSpan(Math.Min(span.Ticks, DateTime.MaxValue.Ticks - EndTime.Ticks));
			}
			else if (deltaPixels < 0)
			{
				// To left
				growth = new TimeSpan(Math.Max(span.Ticks, DateTime.MinValue.Ticks - StartTime.Ticks));
			}

			// EndTime is saved before StartTime moves, because moving StartTime can make
			// OnStartTimeChanged rewrite EndTime; the saved value keeps the shift exact.
			DateTime endTime = this.EndTime;
			this.StartTime += growth;
			this.EndTime = endTime + growth;
		}

		#region Value coerces, changed handlers....

		/// <summary>
		/// These static callbacks forward to instance methods on the owning Timeline.
		/// </summary>
		private static object OnStartTimeCoerce(DependencyObject source, object value)
		{
			return ((Timeline)source).OnStartTimeCoerce((DateTime)value);
		}
		private static object OnEndTimeCoerce(DependencyObject source, object value)
		{
			return ((Timeline)source).OnEndTimeCoerce((DateTime)value);
		}
		private static void OnStartTimeChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			((Timeline)source).OnStartTimeChanged();
		}
		private static void OnEndTimeChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			((Timeline)source).OnEndTimeChanged();
		}

		/// <summary>
		/// StartTime is kept at least an hour before DateTime.MaxValue, so the one-hour correction
		/// in OnStartTimeChanged cannot overflow.
		/// </summary>
		private DateTime OnStartTimeCoerce(DateTime value)
		{
			return value > mMaxStartTime ? mMaxStartTime : value;
		}
		/// <summary>
		/// EndTime is kept at least an hour after DateTime.MinValue, so the correction in
		/// OnEndTimeChanged cannot underflow.
		/// </summary>
		private DateTime OnEndTimeCoerce(DateTime value)
		{
			return value < mMinEndTime ? mMinEndTime : value;
		}
		private void OnStartTimeChanged()
		{
			// If StartTime moves to within an hour of EndTime, or past it, EndTime is pushed out:
			// start 10:30 with end 11:00 gives end 11:30.
			if (EndTime - StartTime < mMinStartEndDelta)
				EndTime = StartTime + mMinStartEndDelta;
			mRenderControl.InvalidateVisual();
		}
		private void OnEndTimeChanged()
		{
			// Mirror rule: if EndTime comes too close, StartTime is pulled back to one hour before
			// it.
			if (EndTime - StartTime < mMinStartEndDelta)
				StartTime = EndTime - mMinStartEndDelta;
			mRenderControl.InvalidateVisual();
		}


		#endregion

		#region Mouse handlers

		private void mRenderControl_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// Wheel zoom works only with left Ctrl held. Each 120-unit notch zooms 30 px per side,
			// inward on wheel up and outward on wheel down, and integer division drops deltas
			// under 120.
			if (Keyboard.IsKeyDown(Key.LeftCtrl))
			{
				// zoom if control key pressed
				Zoom((e.Delta / 120) * 30);
			}

		}
		private void mRenderControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// The press position is recorded on every press, so the first move afterwards yields
			// only a small delta.
			mPanPreviousMouseX = e.GetPosition(mRenderControl).X;

			// The middle button pans and the left button zooms. Capturing the mouse keeps moves
			// and the release coming to the control while dragging outside it.
			if (e.MiddleButton == MouseButtonState.Pressed)
			{
				// middle pan
				mRenderControl.CaptureMouse();
				mIsPanning = true;
			}
			else if (e.LeftButton == MouseButtonState.Pressed)
			{
				// zoom pan
				mRenderControl.CaptureMouse();
				mIsZoomPanning = true;
			}
		}
		private void mRenderControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			double x = e.GetPosition(mRenderControl).X;
			// The delta is positive when the mouse moves left, and a positive Pan shifts the range
			// later, so dragging left reveals later times.
			double deltaX = mPanPreviousMouseX - x;

			if (mIsPanning)
			{
				Pan(deltaX);
			}
			else if (mIsZoomPanning)
			{
				// Left-drag zooms at three times the pointer movement: moving left 10 px zooms in
				// by 30 px on each side.
				Zoom(deltaX * 3);
			}

			mPanPreviousMouseX = x;
		}
		/// <summary>
		/// Releasing capture raises LostMouseCapture, which clears the drag flags.
		/// </summary>
		private void mRenderControl_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			mRenderControl.ReleaseMouseCapture();
		}
		/// <summary>
		/// This also runs when the system takes capture away, so a drag ends even without a
		/// mouse-up.
		/// </summary>
		private void mRenderControl_LostMouseCapture(object sender, MouseEventArgs e)
		{
			mIsPanning = false;
			mIsZoomPanning = false;
		}

		#endregion
	}
}
