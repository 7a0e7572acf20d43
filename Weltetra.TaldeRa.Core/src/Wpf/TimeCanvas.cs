using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Weltetra.TaldeRa.Core.Wpf {

	/// <summary>
	/// A scrollable view showing <see cref="UIElement"/>s arranged by their start and end time.
	/// The <see cref="TimeCanvas"/> exposes information(implicit) bound to its panel to children allowing them to
	/// layout themselves in the panel. If a child uses a data-bound layout technique, the <see cref="TimeCanvas"/>
	/// exposes notifications of <see cref="PropertyChangedEventArgs"/> for layout properties(explicit) of its children.
	/// The following information is available on <see cref="UIElement"/>s inside a <see cref="TimeCanvas"/>.
	/// Implicit: Start time and End time.
	/// Explicit: Start offset(default zero if NaN), end offset(default zero if NaN) and minimal time dimension size required.
	/// The first two values describe offset from position calculated from the time in the time canvas panel.
	/// This offset isn;t a child of time calculations so the child can be outside time range. Offsets are not included in the
	/// minimal time dimension size. A task with offsets and this dimension size will be at least min size longer in time position dimension.
	/// </summary>
	public class TimeCanvas : Panel {


		/// <summary>
		/// Converts date/time value given on the time dimension for this panel axis to position on its child dimension.
		/// </summary>
		/// <param name="dateTime"></param>
		public double GetPositionFromTime(DateTime dateTime) {
			// This uses the rendered size, so it reflects the last layout pass rather than a size
			// passed in during measure or arrange.
			return GetPositionFromTime(dateTime, Orientation == Orientation.Horizontal ? ActualWidth : ActualHeight);
		}

		/// <summary>
		/// Returns position of this dimension in the time dimension range given by <see cref="Start"/> and <see cref="End"/>.
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		public DateTime GetTimeFromPosition(double position) {
			// The position maps linearly onto the Start–End span. For a one-day span on a
			// 1000-pixel panel, position 250 gives Start plus 6 hours.
			long totalTime = (End - Start).Ticks;
			double timeCanvasSize = Orientation == Orientation.Horizontal ? ActualWidth : ActualHeight;
			//clamp to real DateTime range
			long t = (long)(Start.Ticks + (position / timeCanvasSize) * totalTime);
			// Positions outside the panel extrapolate beyond Start or End. Clamping keeps the
			// ticks inside the DateTime range, so the constructor is never handed an out-of-range
			// value.
			return (t > DateTime.MaxValue.Ticks)
				? DateTime.MaxValue
				: (t < DateTime.MinValue.Ticks)
					? DateTime.MinValue
					: new DateTime(t);
		}

		protected override Size MeasureOverride(Size availableSize) {
			double desiredSize = 0d;
			// Measure reads the rendered size rather than availableSize. The constructor
			// re-requests measure whenever that size changes, so children are re-measured against
			// the new size.
			double timeCanvasSize = Orientation == Orientation.Horizontal ? ActualWidth : ActualHeight;
			foreach (UIElement child in InternalChildren) {
				DateTime? childStart = GetStartTime(child);
				DateTime? childEnd = GetEndTime(child);
				double childStartOffset = ToZeroIfNan(GetStartOffset(child));
				double childEndOffset = ToZeroIfNan(GetEndOffset(child));

				//relative to availableSize
				double minTimeSize = Math.Max(0, ToZeroIfNan(GetMinTimeDimensionSize(child)));
				//child with NaN times do not define this time dimension size
				double childTimeSize;
				if (childStart != null && childEnd != null && !Double.IsPositiveInfinity(timeCanvasSize)) {
					// Offsets shift each edge independently, so they change the length by
					// endOffset minus startOffset. On a 1000-pixel one-day panel, 06:00–12:00 is
					// 500 - 250 = 250; start offset 10 and end offset 5 give 245, and a minimum of
					// 300 raises it to 300.
					childTimeSize = GetPositionFromTime(childEnd.Value, timeCanvasSize)
					                - GetPositionFromTime(childStart.Value, timeCanvasSize)
					                - childStartOffset + childEndOffset;
					childTimeSize = Math.Max(childTimeSize, minTimeSize);
				} else {
					// A child missing either time is given unlimited room in the time dimension
					// and is sized by its own content.
					childTimeSize = Double.PositiveInfinity;
				}

				Size childAvailableSize = Orientation == Orientation.Horizontal
					? new Size(childTimeSize, availableSize.Height) //created child time dimension
					: new Size(availableSize.Width, childTimeSize);

				child.Measure(childAvailableSize);
				// Across the time axis the panel is as large as its largest child.
				desiredSize = Math.Max(desiredSize, Orientation == Orientation.Horizontal
					? child.DesiredSize.Height
					: child.DesiredSize.Width);
			}

			if (Orientation == Orientation.Horizontal) {
				// Along the time axis the panel takes all the space offered, or 50 when the space
				// is unbounded.
				return new Size(Double.IsPositiveInfinity(availableSize.Width) ? 50.0 : availableSize.Width, desiredSize);
			} else {
				return new Size(desiredSize, Double.IsPositiveInfinity(availableSize.Height) ? 50.0 : availableSize.Height);
			}
		}

		protected override Size ArrangeOverride(Size finalSize) {
			// Arrange uses finalSize, while measure uses the rendered size.
			double size = Orientation == Orientation.Horizontal ? finalSize.Width : finalSize.Height;
			foreach (UIElement child in InternalChildren) {
				DateTime? childStart = GetStartTime(child);
				DateTime? childEnd = GetEndTime(child);
				double childStartOffset = ToZeroIfNan(GetStartOffset(child));
				double childEndOffset = ToZeroIfNan(GetEndOffset(child));

				// A negative or NaN minimum is treated as no minimum.
				double minTimeSize = Math.Max(0, ToZeroIfNan(GetMinTimeDimensionSize(child)));

				//times NaN are allowed: child not arranged if start and end are NaN, otherwise arranged using only real values
				double start = (childStart != null) ? GetPositionFromTime(childStart.Value, size) + childStartOffset : Double.NaN;
				double end = (childEnd != null) ? GetPositionFromTime(childEnd.Value, size) + childEndOffset : Double.NaN;

				// If either time is missing, the difference is NaN and no widening happens.
				double timeDiff = end - start; //maybe widen to fit dimension time size
				if (!Double.IsNaN(timeDiff) && timeDiff < minTimeSize) {
					// Widening is split evenly on both sides. For a span of 20 and a minimum of
					// 30, each edge moves out by 5. Offsets that make end precede start give a
					// negative span, which is widened to exactly the minimum.
					double offset = (minTimeSize - timeDiff) / 2.0d;
					start -= offset;
					end += offset;
				}

				double timeSize; //sizes of the child in this dimension
				if (!Double.IsNaN(start) && !Double.IsNaN(end)) {
					timeSize = end - start;
				} else {
					// With only one time known, the length falls back to the size the child asked
					// for in measure.
					timeSize = Orientation == Orientation.Horizontal ? child.DesiredSize.Width : child.DesiredSize.Height;
				}

				//position relative to panel's start
				double childPos = !Double.IsNaN(start) ? start : (!Double.IsNaN(end) ? end - timeSize : 0);

				if (Orientation == Orientation.Horizontal) {
					child.Arrange(new Rect(childPos, 0, timeSize, finalSize.Height));
				} else {
					child.Arrange(new Rect(0, childPos, finalSize.Width, timeSize));
				}
			}
			return finalSize;
		}

		private static object OnStartCoerce(DependencyObject source, object value) {
			TimeCanvas panel = source as TimeCanvas;
			DateTime startTime = (DateTime)value;
			// The new Start is kept and End is pushed forward to it, so the panel never holds
			// Start after End. Equal bounds are allowed.
			if (panel != null && startTime > panel.End) {
				panel.End = startTime;
			}
			return value;
		}

		private static object OnEndCoerce(DependencyObject source, object value) {
			TimeCanvas panel = source as TimeCanvas;
			DateTime endTime = (DateTime)value;
			// The new End is kept and Start is pulled back to it.
			if (panel != null && endTime < panel.Start) {
				panel.Start = endTime;
			}
			return value;
		}

		private static object OnStartTimeCoerce(DependencyObject source, object value) {
			UIElement target = source as UIElement;
			if (target != null) {
				DateTime? start = (DateTime?)value;
				DateTime? end = GetEndTime(target);
				// A child's times are kept ordered by moving the other time, never by rejecting
				// the new value. A null on either side skips the check.
				if (start != null && end != null && start.Value > end.Value) {
					SetEndTime(target, start);
				}
			}
			return value;
		}

		private static object OnEndTimeCoerce(DependencyObject source, object value) {
			UIElement target = source as UIElement;
			if (target != null) {
				DateTime? end = (DateTime?)value;
				DateTime? start = GetStartTime(target);
				// The same rule applies to the end time: an earlier end drags the start time back
				// with it.
				if (end != null && start != null && end.Value < start.Value) {
					SetStartTime(target, end);
				}
			}
			return value;
		}

		#region DependencyProperty

		/// <summary>
		/// Initiates this panel to watch changes of its panel bounds.
		/// </summary>
		public TimeCanvas() {
			// ActualWidth and ActualHeight don't trigger measure on their own, so a size change
			// must invalidate it here for measure to see the new size.
			// The descriptors hold their handlers' panels, so the handlers are added while the panel
			// is loaded and removed when it is unloaded; a load re-measures for the size it missed.
			DependencyPropertyDescriptor ddWidth = DependencyPropertyDescriptor.FromProperty(
				ActualWidthProperty, typeof(TimeCanvas));
			DependencyPropertyDescriptor ddHeight = DependencyPropertyDescriptor.FromProperty(
				ActualHeightProperty, typeof(TimeCanvas));
			EventHandler onSizeChanged = (s, e) => InvalidateMeasure();
			Loaded += (s, e) => {
				ddWidth.AddValueChanged(this, onSizeChanged);
				ddHeight.AddValueChanged(this, onSizeChanged);
				InvalidateMeasure();
			};
			Unloaded += (s, e) => {
				ddWidth.RemoveValueChanged(this, onSizeChanged);
				ddHeight.RemoveValueChanged(this, onSizeChanged);
			};
		}

		#region TimeCanvas

		/// <summary>
		/// Time starting dimension of this panel.
		/// </summary>
		public static readonly DependencyProperty StartProperty = DependencyProperty.Register("Start", typeof(DateTime), typeof(TimeCanvas),
			new FrameworkPropertyMetadata(DateTime.Now, FrameworkPropertyMetadataOptions.AffectsMeasure, null, OnStartCoerce));

		/// <summary>
		/// The starting time of the panel.
		/// </summary>
		public DateTime Start {
			// Unless set, Start is the moment the type was initialized and End is one day later.
			// These defaults are fixed once and shared by every panel.
			get { return (DateTime)GetValue(StartProperty); }
			set { SetValue(StartProperty, value); }
		}

		/// <summary>
		/// Time ending dimension of this panel.
		/// </summary>
		public static readonly DependencyProperty EndProperty = DependencyProperty.Register("End", typeof(DateTime), typeof(TimeCanvas),
			new FrameworkPropertyMetadata(DateTime.Now.AddDays(1.0d), FrameworkPropertyMetadataOptions.AffectsMeasure, null, OnEndCoerce));

		/// <summary>
		/// The ending time of the panel.
		/// </summary>
		public DateTime End {
			get { return (DateTime)GetValue(EndProperty); }
			set { SetValue(EndProperty, value); }
		}

		/// <summary>
		/// Displayed orientation.
		/// Vertical orientation means that child's time dimension will be horizontal and spatial dimension will be vertical.
		/// And vice versa for horizontal orientation.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(TimeCanvas),
			new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsMeasure));

		/// <summary>
		/// Displayed orientation. The default is Horizontal.
		/// </summary>
		public Orientation Orientation {
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}


		#endregion

		#region children of TimeCanvas

		/// <summary>
		/// Arranged start time - a position in panel for the child.
		/// </summary>
		public static readonly DependencyProperty StartTimeProperty = DependencyProperty.RegisterAttached("StartTime", typeof(DateTime?), typeof(TimeCanvas),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsParentMeasure, null, OnStartTimeCoerce));

		/// <summary>
		/// A change to any of these attached values re-measures the parent panel, because they are
		/// registered with AffectsParentMeasure.
		/// </summary>
		public static void SetStartTime(UIElement target, DateTime? value) {
			target.SetValue(StartTimeProperty, value);
		}

		/// <summary>
		/// Start time constraint - child will not be shorter than start time - end time.
		/// </summary>
		/// <param name="target"></param>
		/// <returns></returns>
		public static DateTime? GetStartTime(UIElement target) {
			return (DateTime?)target.GetValue(StartTimeProperty);
		}

		/// <summary>
		/// Arranged end time - a position in panel for the child.
		/// </summary>
		public static readonly DependencyProperty EndTimeProperty = DependencyProperty.RegisterAttached("EndTime", typeof(DateTime?), typeof(TimeCanvas),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsParentMeasure, null, OnEndTimeCoerce));

		public static void SetEndTime(UIElement target, DateTime? value) {
			target.SetValue(EndTimeProperty, value);
		}

		/// <summary>
		/// End time constraint - child will not be shorter than start time - end time.
		/// </summary>
		/// <param name="target"></param>
		/// <returns></returns>
		public static DateTime? GetEndTime(UIElement target) {
			return (DateTime?)target.GetValue(EndTimeProperty);
		}

		/// <summary>
		/// Setting direction(pixels)from time dimension start position calculated from <see cref="StartTimeProperty"/>.
		/// Negative values move the start position to the left, positive right.
		/// NaN values are ignored, setting zero directon.
		/// </summary>
		public static readonly DependencyProperty StartOffsetProperty = DependencyProperty.RegisterAttached("StartOffset", typeof(Double), typeof(TimeCanvas),
			new FrameworkPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsParentMeasure));

		public static void SetStartOffset(UIElement target, Double value) {
			target.SetValue(StartOffsetProperty, value);
		}

		/// <summary>
		/// Setting direction(pixels)from time dimension start position calculated from <see cref="StartTimeProperty"/>.
		/// Negative values move the start position to the left, positive right.
		/// NaN values are ignored, setting zero directon.
		/// </summary>
		public static Double GetStartOffset(UIElement target) {
			return (Double)target.GetValue(StartOffsetProperty);
		}

		/// <summary>
		/// Setting direction(pixels)from time dimension end position calculated from <see cref="EndTimeProperty"/>.
		/// Negative values move the start position to the left, positive right.
		/// NaN values are ignored, setting zero directon.
		/// </summary>
		public static readonly DependencyProperty EndOffsetProperty = DependencyProperty.RegisterAttached("EndOffset", typeof(Double), typeof(TimeCanvas),
			new FrameworkPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsParentMeasure));

		public static void SetEndOffset(UIElement target, Double value) {
			target.SetValue(EndOffsetProperty, value);
		}

		/// <summary>
		/// Setting direction(pixels)from time dimension end position calculated from <see cref="EndTimeProperty"/>.
		/// Negative values move the start position to the left, positive right.
		/// NaN values are ignored, setting zero directon.
		/// </summary>
		public static Double GetEndOffset(UIElement target) {
			return (Double)target.GetValue(EndOffsetProperty);
		}


		/// <summary>
		/// Minimal size of the child in its time dimension (pixels width if Horizontal orientation).
		/// </summary>
		public static readonly DependencyProperty MinTimeDimensionSizeProperty = DependencyProperty.RegisterAttached("MinTimeDimensionSize", typeof(Double), typeof(TimeCanvas),
			new FrameworkPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsParentMeasure));

		public static void SetMinTimeDimensionSize(UIElement target, Double value) {
			target.SetValue(MinTimeDimensionSizeProperty, value);
		}

		/// <summary>
		/// Minimal size of the child in its time dimension (pixels width if Horizontal orientation).
		/// </summary>
		public static Double GetMinTimeDimensionSize(UIElement target) {
			return (Double)target.GetValue(MinTimeDimensionSizeProperty);
		}

		#endregion

		/// <summary>
		/// Computes position of this panel corresponding to given date-time value in the time dimension.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <param name="timeCanvasTimeDimensionSize">Size of panel in its time dimension.</param>
		/// <returns></returns>
		private double GetPositionFromTime(DateTime dateTime, double timeCanvasTimeDimensionSize) {
			// Doubles keep the tick ratio fractional; long division would truncate it to 0 or 1.
			// Six hours into a one-day span at size 1000 gives 250. Times before Start give
			// negative positions.
			double totalTicks, timeTicks;
			totalTicks = (End - Start).Ticks;
			timeTicks = (dateTime - Start).Ticks;
			// Equal bounds span no time: every time is placed at the panel's start.
			if (totalTicks == 0) {
				return 0.0d;
			}
			return (timeTicks / totalTicks) * timeCanvasTimeDimensionSize;
		}

		/// <summary>
		/// NaN offsets and minimums count as zero, so they never turn a computed position into NaN.
		/// </summary>
		private double ToZeroIfNan(double value) {
			return Double.IsNaN(value) ? 0.0d : value;
		}

		#endregion

	}

}
