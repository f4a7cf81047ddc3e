// Stand-in for the Extended WPF Toolkit (assembly WPFToolkit.Extended, namespace Microsoft.Windows.Controls),
// which no package registry serves: only IntegerUpDown, DecimalUpDown, BusyIndicator and MessageBox.Show,
// the members that this program uses.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    /// <summary>A text box with up/down buttons that keeps a nullable Value within Minimum..Maximum.</summary>
    public abstract class UpDownBase<T> : UserControl where T : struct, IComparable<T>
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValueToLimits));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(T?), typeof(UpDownBase<T>),
            new PropertyMetadata(null, OnLimitChanged));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(T?), typeof(UpDownBase<T>),
            new PropertyMetadata(null, OnLimitChanged));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register("Increment", typeof(T?), typeof(UpDownBase<T>));

        private readonly TextBox text = new TextBox();

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        protected UpDownBase(T increment)
        {
            Increment = increment;

            RepeatButton up = new RepeatButton { Content = "\u25B2", FontSize = 6, Focusable = false };
            RepeatButton down = new RepeatButton { Content = "\u25BC", FontSize = 6, Focusable = false };
            up.Click += (s, e) => Step(1);
            down.Click += (s, e) => Step(-1);
            text.VerticalContentAlignment = VerticalAlignment.Center;
            text.LostFocus += (s, e) => Commit();
            text.PreviewKeyDown += Text_PreviewKeyDown;

            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16) });
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            Grid.SetRowSpan(text, 2);
            Grid.SetColumn(up, 1);
            Grid.SetColumn(down, 1);
            Grid.SetRow(down, 1);
            grid.Children.Add(text);
            grid.Children.Add(up);
            grid.Children.Add(down);
            Content = grid;
        }

        public T? Value { get { return (T?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public T? Minimum { get { return (T?)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public T? Maximum { get { return (T?)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public T? Increment { get { return (T?)GetValue(IncrementProperty); } set { SetValue(IncrementProperty, value); } }

        /// <summary>When false the value changes only through the buttons.</summary>
        public bool IsEditable { get { return !text.IsReadOnly; } set { text.IsReadOnly = !value; } }

        protected abstract T Add(T value, T increment, int sign);
        protected abstract bool TryParse(string s, out T value);

        private void Step(int sign)
        {
            T increment = Increment ?? default(T);
            Value = Value.HasValue ? Add(Value.Value, increment, sign) : (Minimum ?? default(T));
        }

        private void Commit()
        {
            T parsed;
            if (TryParse(text.Text, out parsed)) Value = parsed;
            text.Text = Value.HasValue ? Value.Value.ToString() : "";
        }

        private void Text_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) Commit();
            else if (e.Key == Key.Up) { Step(1); e.Handled = true; }
            else if (e.Key == Key.Down) { Step(-1); e.Handled = true; }
        }

        private static object CoerceValueToLimits(DependencyObject d, object baseValue)
        {
            UpDownBase<T> control = (UpDownBase<T>)d;
            T? value = (T?)baseValue;
            if (!value.HasValue) return null;
            T v = value.Value;
            if (control.Minimum.HasValue && v.CompareTo(control.Minimum.Value) < 0) v = control.Minimum.Value;
            if (control.Maximum.HasValue && v.CompareTo(control.Maximum.Value) > 0) v = control.Maximum.Value;
            return v;
        }

        private static void OnLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpDownBase<T> control = (UpDownBase<T>)d;
            control.text.Text = e.NewValue == null ? "" : e.NewValue.ToString();
            if (control.ValueChanged != null)
                control.ValueChanged(control, new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue));
        }
    }

    public class IntegerUpDown : UpDownBase<int>
    {
        public IntegerUpDown() : base(1) { }
        protected override int Add(int value, int increment, int sign) { return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, (long)value + sign * (long)increment)); }
        protected override bool TryParse(string s, out int value) { return int.TryParse(s, out value); }
    }

    public class DecimalUpDown : UpDownBase<decimal>
    {
        public DecimalUpDown() : base(1m) { }
        protected override decimal Add(decimal value, decimal increment, int sign) { return value + sign * increment; }
        protected override bool TryParse(string s, out decimal value) { return decimal.TryParse(s, out value); }
    }

    /// <summary>A content control that tells whether its content is busy.</summary>
    public class BusyIndicator : ContentControl
    {
        /// <summary>
        /// In this stub IsBusy is only a stored flag and nothing is drawn over the content, unlike
        /// the toolkit's BusyIndicator, which shows a busy overlay with a message while IsBusy is
        /// true.
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator));

        public bool IsBusy { get { return (bool)GetValue(IsBusyProperty); } set { SetValue(IsBusyProperty, value); } }
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            // This stub hands the call straight to the standard WPF message box, so the dialog
            // looks like the system one and not like the toolkit's own styled message box window.
            return System.Windows.MessageBox.Show(messageText, caption, button, icon);
        }
    }
}
