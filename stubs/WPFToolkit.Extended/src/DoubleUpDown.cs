// Stand-in for the Extended WPF Toolkit's DoubleUpDown (Microsoft.Windows.Controls, assembly
// WPFToolkit.Extended), written from its callers in Weltetra.TaldeRa.UserActivity.App (SettingsDialog.xaml(.cs),
// RecommendationActions/ImagePopupWindow.xaml(.cs), RecommendationActions/PlayMusicWindow.xaml(.cs));
// not the vendor's library.
namespace Microsoft.Windows.Controls
{
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// A text box holding a nullable number. <see cref="Value"/> and the text are kept in step:
    /// setting Value rewrites the text, typing a number sets Value, and empty text sets it to
    /// null. Up/Down keys change Value by <see cref="Increment"/>; Value never goes below
    /// <see cref="Minimum"/>.
    /// </summary>
    public class DoubleUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double?), typeof(DoubleUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double), typeof(DoubleUpDown),
            new FrameworkPropertyMetadata(double.MinValue, OnMinimumChanged));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(double), typeof(DoubleUpDown),
            new FrameworkPropertyMetadata(1d));

        /// <summary>
        /// True while Value is set from the text, so that the text being typed is not rewritten.
        /// </summary>
        private bool mIsUpdatingFromText;

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Increment
        {
            get { return (double)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            double parsed;
            double? newValue;
            if (string.IsNullOrWhiteSpace(Text))
            {
                newValue = null;
            }
            else if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed))
            {
                newValue = parsed;
            }
            else
            {
                // Not a number (yet): Value keeps its last good value until focus leaves.
                return;
            }

            mIsUpdatingFromText = true;
            try
            {
                Value = newValue;
            }
            finally
            {
                mIsUpdatingFromText = false;
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            // Shows the value actually held, dropping any unparsable or clamped input.
            Text = FormatValue(Value);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                var current = Value ?? 0d;
                Value = e.Key == Key.Up ? current + Increment : current - Increment;
                Text = FormatValue(Value);
                e.Handled = true;
            }
        }

        private static string FormatValue(double? value)
        {
            return value.HasValue ? value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (DoubleUpDown)d;
            if (!upDown.mIsUpdatingFromText)
            {
                upDown.Text = FormatValue((double?)e.NewValue);
            }
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            var value = (double?)baseValue;
            var minimum = ((DoubleUpDown)d).Minimum;
            if (value.HasValue && value.Value < minimum)
            {
                return minimum;
            }
            return value;
        }

        private static void OnMinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }
    }
}
