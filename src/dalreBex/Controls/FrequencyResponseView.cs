using System.Collections.ObjectModel;
using dalreBex.Models;
using SkiaSharp;
using SkiaSharp.Views.Maui;

namespace dalreBex.Controls
{
    /// <summary>
    /// Magnitude curve of DataPoints on a log-frequency grid between MinFrequency and MaxFrequency
    /// and a dB scale between MinMagnitude and MaxMagnitude. Its handler supplies the canvas and
    /// redraws on every mapped property change.
    /// </summary>
    public class FrequencyResponseView : View
    {
        public static readonly BindableProperty DataPointsProperty = BindableProperty.Create(
            nameof(DataPoints), typeof(ObservableCollection<FreqMagPhase>), typeof(FrequencyResponseView));
        public static readonly BindableProperty MinFrequencyProperty = BindableProperty.Create(
            nameof(MinFrequency), typeof(double), typeof(FrequencyResponseView), 20.0);
        public static readonly BindableProperty MaxFrequencyProperty = BindableProperty.Create(
            nameof(MaxFrequency), typeof(double), typeof(FrequencyResponseView), 20000.0);
        public static readonly BindableProperty MinMagnitudeProperty = BindableProperty.Create(
            nameof(MinMagnitude), typeof(double), typeof(FrequencyResponseView), -18.0);
        public static readonly BindableProperty MaxMagnitudeProperty = BindableProperty.Create(
            nameof(MaxMagnitude), typeof(double), typeof(FrequencyResponseView), 18.0);
        public static readonly BindableProperty CurveColorProperty = BindableProperty.Create(
            nameof(CurveColor), typeof(Color), typeof(FrequencyResponseView), Colors.Lime);
        public static readonly BindableProperty GridColorProperty = BindableProperty.Create(
            nameof(GridColor), typeof(Color), typeof(FrequencyResponseView), Colors.Gray);
        public static readonly BindableProperty AxisColorProperty = BindableProperty.Create(
            nameof(AxisColor), typeof(Color), typeof(FrequencyResponseView), Colors.White);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor), typeof(Color), typeof(FrequencyResponseView), Colors.White);

        public ObservableCollection<FreqMagPhase>? DataPoints
        {
            get => (ObservableCollection<FreqMagPhase>?)GetValue(DataPointsProperty);
            set => SetValue(DataPointsProperty, value);
        }

        public double MinFrequency
        {
            get => (double)GetValue(MinFrequencyProperty);
            set => SetValue(MinFrequencyProperty, value);
        }

        public double MaxFrequency
        {
            get => (double)GetValue(MaxFrequencyProperty);
            set => SetValue(MaxFrequencyProperty, value);
        }

        public double MinMagnitude
        {
            get => (double)GetValue(MinMagnitudeProperty);
            set => SetValue(MinMagnitudeProperty, value);
        }

        public double MaxMagnitude
        {
            get => (double)GetValue(MaxMagnitudeProperty);
            set => SetValue(MaxMagnitudeProperty, value);
        }

        public Color CurveColor
        {
            get => (Color)GetValue(CurveColorProperty);
            set => SetValue(CurveColorProperty, value);
        }

        public Color GridColor
        {
            get => (Color)GetValue(GridColorProperty);
            set => SetValue(GridColorProperty, value);
        }

        public Color AxisColor
        {
            get => (Color)GetValue(AxisColorProperty);
            set => SetValue(AxisColorProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public void OnPaintSurface(object? sender, SKPaintSurfaceEventArgs e)
        {
            SKCanvas canvas = e.Surface.Canvas;
            canvas.Clear();

            // Márgenes para las leyendas, como en el gráfico del programa de escritorio
            const float left = 50, right = 20, top = 20, bottom = 40;
            float width = e.Info.Width - left - right;
            float height = e.Info.Height - top - bottom;

            float X(double f) => left + (float)(Math.Log10(f / MinFrequency) / Math.Log10(MaxFrequency / MinFrequency) * width);
            float Y(double db) => top + (float)((MaxMagnitude - db) / (MaxMagnitude - MinMagnitude) * height);

            using var gridPaint = new SKPaint { Color = ToSKColor(GridColor), StrokeWidth = 1 };
            using var axisPaint = new SKPaint { Color = ToSKColor(AxisColor), StrokeWidth = 1 };
            using var textPaint = new SKPaint { Color = ToSKColor(TextColor), IsAntialias = true };
            using var curvePaint = new SKPaint { Color = ToSKColor(CurveColor), StrokeWidth = 2, IsAntialias = true, Style = SKPaintStyle.Stroke };
            using var font = new SKFont { Size = 11 };

            // Rejilla y etiquetas de frecuencia
            foreach (double f in new double[] { 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000 })
            {
                if (f < MinFrequency || f > MaxFrequency) continue;
                canvas.DrawLine(X(f), top, X(f), top + height, gridPaint);
                string label = f >= 1000 ? $"{f / 1000:0.#}k" : $"{f:0}";
                canvas.DrawText(label, X(f), top + height + 15, SKTextAlign.Center, font, textPaint);
            }

            // Rejilla y etiquetas de magnitud, cada 6 dB
            for (double db = Math.Ceiling(MinMagnitude / 6) * 6; db <= MaxMagnitude; db += 6)
            {
                canvas.DrawLine(left, Y(db), left + width, Y(db), gridPaint);
                canvas.DrawText($"{db:0}", left - 5, Y(db) + 4, SKTextAlign.Right, font, textPaint);
            }

            // Ejes
            canvas.DrawLine(left, top, left, top + height, axisPaint);
            canvas.DrawLine(left, top + height, left + width, top + height, axisPaint);

            // Curva de magnitud: un segmento solo si sus dos extremos están en el rango
            var puntos = DataPoints;
            if (puntos == null) return;
            for (int i = 0; i < puntos.Count - 1; i++)
            {
                var a = puntos[i];
                var b = puntos[i + 1];
                if (a.Frecuencia < MinFrequency || a.Frecuencia > MaxFrequency) continue;
                if (b.Frecuencia < MinFrequency || b.Frecuencia > MaxFrequency) continue;
                if (double.IsNaN(a.MagnitudDB) || double.IsNaN(b.MagnitudDB)) continue;
                canvas.DrawLine(X(a.Frecuencia), Y(a.MagnitudDB), X(b.Frecuencia), Y(b.MagnitudDB), curvePaint);
            }
        }

        private static SKColor ToSKColor(Color color) =>
            new((byte)(color.Red * 255), (byte)(color.Green * 255), (byte)(color.Blue * 255), (byte)(color.Alpha * 255));
    }
}
