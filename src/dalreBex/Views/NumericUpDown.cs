namespace dalreBex.Views
{
    /// <summary>
    /// A whole number with − and + buttons that step it by Increment. The value is kept within
    /// Minimum..Maximum and, with ForceEvenNumbers, even.
    /// </summary>
    public class NumericUpDown : ContentView
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value), typeof(int), typeof(NumericUpDown), 0, BindingMode.TwoWay,
            coerceValue: (bindable, value) => ((NumericUpDown)bindable).Coerce((int)value),
            propertyChanged: (bindable, _, value) => ((NumericUpDown)bindable)._entry.Text = value.ToString());
        public static readonly BindableProperty IncrementProperty = BindableProperty.Create(
            nameof(Increment), typeof(int), typeof(NumericUpDown), 1);
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(
            nameof(Minimum), typeof(int), typeof(NumericUpDown), int.MinValue, propertyChanged: Recoerce);
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(
            nameof(Maximum), typeof(int), typeof(NumericUpDown), int.MaxValue, propertyChanged: Recoerce);
        public static readonly BindableProperty ForceEvenNumbersProperty = BindableProperty.Create(
            nameof(ForceEvenNumbers), typeof(bool), typeof(NumericUpDown), false, propertyChanged: Recoerce);

        private readonly Entry _entry = new() { Keyboard = Keyboard.Numeric, WidthRequest = 80, Text = "0" };

        public NumericUpDown()
        {
            var down = new Button { Text = "−" };
            var up = new Button { Text = "+" };
            down.Clicked += (_, _) => Value -= Increment;
            up.Clicked += (_, _) => Value += Increment;
            _entry.Completed += (_, _) => Commit();
            _entry.Unfocused += (_, _) => Commit();
            Content = new HorizontalStackLayout { Spacing = 5, Children = { down, _entry, up } };
        }

        public int Value
        {
            get => (int)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public int Increment
        {
            get => (int)GetValue(IncrementProperty);
            set => SetValue(IncrementProperty, value);
        }

        public int Minimum
        {
            get => (int)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public int Maximum
        {
            get => (int)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public bool ForceEvenNumbers
        {
            get => (bool)GetValue(ForceEvenNumbersProperty);
            set => SetValue(ForceEvenNumbersProperty, value);
        }

        /// <summary>Takes a typed number; anything else puts the current value back.</summary>
        private void Commit()
        {
            if (int.TryParse(_entry.Text, out int typed))
                Value = typed;
            _entry.Text = Value.ToString();
        }

        private int Coerce(int value)
        {
            if (ForceEvenNumbers && value % 2 != 0)
                value--;
            return Math.Min(Math.Max(value, Minimum), Maximum);
        }

        private static void Recoerce(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (NumericUpDown)bindable;
            control.Value = control.Value;
        }
    }
}
