/*
 * Drives the desktop main form through its user-facing jobs on a separate UI helper, with one
 * fresh form per test built with RevisarLicencia cleared and the Hamming window chosen. Each test
 * writes input files into its own temporary folder. It presses buttons through the helper and
 * answers the message boxes and file dialogs they open. It then checks control values, the form's
 * private measurement list read by reflection, exported coefficient files or pixels drawn on the
 * chart. Clicks that open a dialog are posted rather than run and waited on, so the test can
 * answer the dialog next; Dispose disposes the helper before deleting the folder.
 */
using System.Drawing;
using System.Globalization;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms;
using SpecialFunctions = MathNet.Numerics.SpecialFunctions;
using Xunit;

namespace WinFormsApp1.Tests
{
    /// <summary>The main window's jobs, behind the licence check turned off in code.</summary>
    public class DesktopJobsTests : IDisposable
    {
        readonly Ui ui = new Ui();
        readonly Form1 form;
        /// <summary>
        /// A Guid makes the folder unique to each test instance, so runs never share input or
        /// export files; Dispose deletes it with everything in it.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "firmate-" + Guid.NewGuid())).FullName;

        public DesktopJobsTests()
        {
            // These are static settings shared by every form in the process, so they are set
            // before the form is created.
            Config.RevisarLicencia = false;
            Config.TipoDeVentana = Config.FIR_HAMMING;
            // The form is created and shown through the helper so it lives on the helper's UI
            // thread; every later control access goes through Do or Post.
            form = ui.Do(() => { var f = new Form1(); f.Show(); return f; });
        }

        public void Dispose()
        {
            ui.Dispose();
            Directory.Delete(dir, true);
        }

        T Get<T>(string name) where T : Control => ui.Do(() => Ui.Find<T>(form, name));

        /// <summary>
        /// Reads the private respuesta field on every call, so each access returns the list object
        /// the form holds at that moment; tests compare it by identity to tell a kept measurement
        /// from a replaced one.
        /// </summary>
        List<FreqMagPhase> Measurement => ui.Do(() =>
            ((Respuesta)typeof(Form1).GetField("respuesta", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Medicion);

        string File(string name, params string[] lines)
        {
            var path = Path.Combine(dir, name);
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Picks the format, presses Import TF and answers the dialogs it opens, the last one a
        /// message starting with the given text where one is expected.
        /// </summary>
        void Import(int format, string path, string message = null)
        {
            // Format indexes 0 and 1 open a file dialog, index 1 first shows a notice checked by
            // its text, and other indexes open none; the path, null included, is passed to the
            // dialog answer unchanged.
            var combo = Get<ComboBox>("comboBoxSoftwareEntrada");
            ui.Do(() => combo.SelectedIndex = format);
            ui.Post(() => Get<Button>("button34").PerformClick());
            if (format == 1) Assert.Equal("vamos al rew", ui.AnswerMessageBox());
            if (format <= 1) ui.AnswerFileDialog(path);
            if (message != null) Assert.StartsWith(message, ui.AnswerMessageBox());
            // Lets the posted click run to completion before the caller reads state.
            ui.Settle();
        }

        static void AssertPoints(List<FreqMagPhase> points, params double[] expected)
        {
            // Flattens the points into frequency, dB, degrees triples in list order, so both the
            // values and their order must match.
            Assert.Equal(expected, points.SelectMany(p => new[] { p.Frecuencia, p.MagnitudDB, p.FaseGrados }));
        }

        [Fact]
        public void Import_TF_reads_a_Smaart_export_into_the_measurement()
        {
            // After two header lines, the '*' row, the three-column row and the empty trailing
            // line are all expected to be dropped, leaving only the 100 Hz and 300 Hz rows.
            var path = File("smaart.txt", "Smaart ASCII export", "Freq\tMag\tPhase\tCoh",
                "100\t3.5\t45\t0.9", "200\t*\t*\t0.9", "300\t-2\t-30\t0.9", "400\t1\t10", "");

            Import(0, path);

            AssertPoints(Measurement, 100, 3.5, 45, 300, -2, -30);
            // A successful import also hides the splash picture box.
            Assert.False(Get<PictureBox>("pictureBoxIxvolixSaluda").Visible);
        }

        [Fact]
        public void Import_TF_reads_a_REW_export_and_moves_its_peak_to_0_dB()
        {
            // Lines starting with '*' are headers; rows may mix runs of spaces and tabs, a row
            // without numbers is dropped and a fourth column is ignored.
            var path = File("rew.txt", "* Measurement data measured by REW", "* Freq(Hz) SPL(dB) Phase(degrees)",
                "100 75.5 10", "1000   81.5\t-20", "no numbers here", "10000 78.5 30 extra");

            Import(1, path);

            // Magnitudes are shifted so the highest, 81.5 dB, becomes 0: 75.5 − 81.5 = −6 and 78.5
            // − 81.5 = −3, while frequency and phase stay as read.
            AssertPoints(Measurement, 100, -6, 10, 1000, 0, -20, 10000, -3, 30);
        }

        [Fact]
        public void Import_TF_keeps_the_measurement_for_other_formats_and_empties_it_on_errors()
        {
            var before = Measurement;
            // Format 2 opens no dialog, so the form keeps the very same list object.
            Import(2, null);
            Assert.Same(before, Measurement);

            // One unparsable magnitude fails the whole file with an error message and leaves an
            // empty measurement, not the good first row.
            Import(0, File("bad.txt", "h1", "h2", "100\t3.5\t45\t1", "200\tloud\t10\t1"), "Error al leer el archivo");
            Assert.Empty(Measurement);

            Import(0, File("good.txt", "h1", "h2", "100\t1\t2\t1"));
            Assert.Single(Measurement);
            // Choosing no file for format 0 also empties the measurement.
            Import(0, null);
            Assert.Empty(Measurement);
        }

        [Fact]
        public void The_chart_draws_the_measurement_and_reads_it_under_the_cursor()
        {
            Import(0, File("tf.txt", "h1", "h2", "20\t6\t90\t1", "1000\t6\t90\t1", "20000\t-6\t-90\t1"));
            var chart = Get<PictureBox>("pictureBoxRespuestas");
            // The plot area is inset 50 px from the left with 110 px of horizontal margins in all,
            // and 20 px from the top with 60 px of vertical margins.
            int width = ui.Do(() => chart.Width) - 110, height = ui.Do(() => chart.Height) - 60;
            // Log-frequency to pixel over three decades: 20 Hz at x = 50 and 20 kHz at 50 + width;
            // 500 Hz lands log10(25)/3 ≈ 0.466 of the way across.
            int X(double f) => (int)Math.Round(50 + Math.Log10(f / 20) / 3 * width);
            // Value to pixel for a symmetric range ±top, with +top at y = 20 and −top at 20 +
            // height; 6 dB on the ±18 dB scale sits a third of the way down.
            int Y(double value, double top) => (int)Math.Round(20 + (top - value) / (2 * top) * height);

            using var bitmap = ui.Do(() =>
            {
                var b = new Bitmap(chart.Width, chart.Height);
                chart.DrawToBitmap(b, new Rectangle(Point.Empty, chart.Size));
                return b;
            });
            // Accepts the colour anywhere in a 13-pixel vertical strip (−6..+6) around the
            // expected point, allowing for line width and rounding.
            bool Near(int x, int y, Color color) =>
                Enumerable.Range(-6, 13).Any(d => bitmap.GetPixel(x, y + d).ToArgb() == color.ToArgb());
            // 500 Hz lies between the 20 Hz and 1000 Hz points, both at 6 dB and 90°, so the
            // magnitude trace (±18 dB) and the phase trace (±180°) must both pass there.
            Assert.True(Near(X(500), Y(6, 18), Color.Lime));
            Assert.True(Near(X(500), Y(90, 180), Color.Orange));
            // The selected Min F and Max F are drawn as vertical lines, sampled here at y = 100.
            Assert.True(Near(X(form.FreqMinSeleccionada), 100, Color.DeepSkyBlue));
            Assert.True(Near(X(form.FreqMaxSeleccionada), 100, Color.DeepSkyBlue));
            // Only the 20 kHz point is at −6 dB, so the magnitude trace is not drawn there at 500
            // Hz.
            Assert.False(Near(X(500), Y(-6, 18), Color.Lime));

            // Mouse movement is raised through Control's protected handler so the chart's own
            // handlers run without a real cursor.
            var raise = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
            ui.Do(() => raise.Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, X(10000), 100, 0) }));
            double shown = double.Parse(Get<TextBox>("textBoxFreq2").Text);
            // Pixel rounding puts the readout near 10000 Hz rather than exactly on it.
            Assert.InRange(shown, 9900, 10100);
            // The readout interpolates linearly in hertz between 1000 Hz (6 dB, 90°) and 20000 Hz
            // (−6 dB, −90°); at 10000 Hz that gives 6 − 12·9000/19000 ≈ 0.32 dB and about 4.7°,
            // checked to one decimal.
            Assert.Equal(6 - 12 * (shown - 1000) / 19000, double.Parse(Get<TextBox>("textBoxmag2").Text), 1);
            Assert.Equal(90 - 180 * (shown - 1000) / 19000, double.Parse(Get<TextBox>("textboxfase2").Text), 1);

            // A click on the chart copies the three cursor readouts into the memory boxes.
            ui.Do(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { EventArgs.Empty }));
            Assert.Equal(
                new[] { "textBoxFreq2", "textBoxmag2", "textboxfase2" }.Select(n => Get<TextBox>(n).Text),
                new[] { "textBoxFrecuencia3", "textBoxMagMemoria", "textBoxFaseMemoria" }.Select(n => Get<TextBox>(n).Text));
        }

        [Fact]
        public void The_form_settings_reach_the_generators()
        {
            ui.Do(() => Get<NumericUpDown>("TAPS").Value = 1024);
            ui.Do(() => Get<NumericUpDown>("numericUpDownFS").Value = 44100);
            // Changing the controls updates the form's public fields at once, without pressing any
            // button.
            Assert.Equal(1024, form.numeroDeTapsGlobal);
            Assert.Equal(44100, form.LaFrecuenciaDeSampleo);

            var windows = Get<ComboBox>("comboBox5");
            // The window combo's order is Hamming, Blackman, Kaiser, none, and each selection
            // writes the shared Config setting.
            var expected = new[] { Config.FIR_HAMMING, Config.FIR_BLACKMAN, Config.FIR_KAISER, Config.FIR_SIN_VENTANA };
            for (int i = 0; i < expected.Length; i++)
            {
                ui.Do(() => windows.SelectedIndex = i);
                Assert.Equal(expected[i], Config.TipoDeVentana);
            }
        }

        [Fact]
        public void Min_F_and_Max_F_stay_within_20_Hz_to_20_kHz_and_1000_Hz_apart()
        {
            var min = Get<NumericUpDown>("numericUpDownFreqMinima");
            var max = Get<NumericUpDown>("numericUpDownFreqMaxima");

            // Min F clamps up to 20 Hz.
            ui.Do(() => min.Value = 10);
            Assert.Equal(20, form.FreqMinSeleccionada);
            // Max F clamps down to 20 kHz.
            ui.Do(() => max.Value = 25000);
            Assert.Equal(20000, form.FreqMaxSeleccionada);
            // Min F must stay 1000 Hz below Max F, so 19500 becomes 20000 − 1000 = 19000.
            ui.Do(() => min.Value = 19500);
            Assert.Equal(19000, form.FreqMinSeleccionada);
            // Max F can't go below Min F + 1000 = 20000, so asking for 100 leaves it at 20000.
            ui.Do(() => max.Value = 100);
            Assert.Equal(20000, form.FreqMaxSeleccionada);
            // The controls show the clamped values too, not just the fields.
            Assert.Equal(new decimal[] { 19000, 20000 }, ui.Do(() => new[] { min.Value, max.Value }));
        }

        /// <summary>Chooses a window and an export type, presses Export FIR and reads the saved file.</summary>
        double[] Export(int window, int type)
        {
            ui.Do(() => Get<ComboBox>("comboBox5").SelectedIndex = window);
            ui.Do(() => Get<ComboBox>("comboBoxTipoDeExportacion").SelectedIndex = type);
            // The file name carries the window, type and tap count, so each export in one test
            // gets its own file.
            var path = Path.Combine(dir, $"fir-{window}-{type}-{form.numeroDeTapsGlobal}.txt");
            // Under a comma-decimal culture the file still has dot decimals.
            ui.Post(() => { Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); Get<Button>("button3").PerformClick(); });
            ui.AnswerFileDialog(path);
            ui.Settle();
            // Parsing with the invariant culture fails on comma decimals, so this also checks the
            // number format in the file.
            return System.IO.File.ReadAllLines(path).Select(l => double.Parse(l, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>The response of centred coefficients at bins 0..N/2 (the N/2 shift undone).</summary>
        static Complex[] Response(double[] h) =>
            Enumerable.Range(0, h.Length / 2 + 1).Select(k =>
                Complex.Exp(new Complex(0, -2 * Math.PI * k * (h.Length / 2) / h.Length)) * h.Select((x, n) => x * Complex.Exp(new Complex(0, -2 * Math.PI * k * n / h.Length))).Aggregate(Complex.Add)).ToArray();

        [Fact]
        public void Export_FIR_saves_the_windowed_correction_of_the_measurement()
        {
            // An even and an odd tap count are both tested, since N/2 rounds down to 31 for 63.
            foreach (int N in new[] { 64, 63 })
                ExportCorrection(N);
        }

        void ExportCorrection(int N)
        {
            ui.Do(() => Get<NumericUpDown>("TAPS").Value = N);
            // A flat 20 dB, 30° measurement spanning 10 Hz to 24 kHz, so every tested bin falls
            // inside it.
            Import(0, File("flat.txt", "h1", "h2", "10\t20\t30\t1", "24000\t20\t30\t1"));

            // Window index 3 applies no window; export type 2 is later compared with
            // magnitude-only (0) and phase-only (1).
            var rectangular = Export(3, 2);
            Assert.Equal(N, rectangular.Length);
            // Inside Min F..Max F the 20 dB measured, limited to Max delta 10 dB, and its 30° are
            // inverted; outside it (and at Nyquist) the filter passes unchanged.
            var response = Response(rectangular);
            for (int k = 0; k <= N / 2; k++)
            {
                // Bins are spaced 24000/(N/2 − 1) Hz here: 24000/31 ≈ 774 Hz for N = 64 and
                // 24000/30 = 800 Hz for N = 63.
                double f = k * 24000.0 / (N / 2 - 1);
                // Strictly inside the selected band the expected gain is 10^(−10/20) ≈ 0.316 at
                // −30°; outside it and at the last bin it is 1.
                var expected = k < N / 2 && form.FreqMinSeleccionada < f && f < form.FreqMaxSeleccionada
                    ? Complex.FromPolarCoordinates(Math.Pow(10, -10 / 20.0), -30 * Math.PI / 180) : Complex.One;
                Assert.Equal(expected.Real, response[k].Real, 6);
                Assert.Equal(expected.Imaginary, response[k].Imaginary, 6);
            }

            // Reference windows over n = 0..N−1 (Hamming, Blackman, and Kaiser with β = 5) follow
            // the combo's index order 0, 1, 2.
            var windows = new Func<int, double>[]
            {
                n => 0.54 - 0.46 * Math.Cos(2 * Math.PI * n / (N - 1)),
                n => 0.42 - 0.5 * Math.Cos(2 * Math.PI * n / (N - 1)) + 0.08 * Math.Cos(4 * Math.PI * n / (N - 1)),
                n => SpecialFunctions.BesselI0(5 * Math.Sqrt(1 - Math.Pow(2.0 * n / (N - 1) - 1, 2))) / SpecialFunctions.BesselI0(5),
            };
            for (int window = 0; window < windows.Length; window++)
            {
                var windowed = Export(window, 2);
                // Each windowed export must be the rectangular one multiplied sample by sample, to
                // 12 decimals, so the window is applied after the correction is built.
                for (int n = 0; n < N; n++)
                    Assert.Equal(rectangular[n] * windows[window](n), windowed[n], 12);
            }

            // The first bin above Min F, searched from bin 1, is a bin inside the corrected band.
            var band = Enumerable.Range(1, N / 2 - 1).First(k => k * 24000.0 / (N / 2 - 1) > form.FreqMinSeleccionada);
            var magnitudeOnly = Response(Export(3, 0))[band];
            // The magnitude-only export gives the −10 dB gain with no phase.
            Assert.Equal(Math.Pow(10, -10 / 20.0), magnitudeOnly.Real, 6);
            Assert.Equal(0, magnitudeOnly.Imaginary, 6);
            var phaseOnly = Response(Export(3, 1))[band];
            // The phase-only export gives unit gain with the −30° turn.
            Assert.Equal(1, phaseOnly.Magnitude, 6);
            Assert.Equal(-30, phaseOnly.Phase * 180 / Math.PI, 4);
        }

        [Fact]
        public void About_shows_the_credits()
        {
            // The credits appear in a message box, so the click is posted and then answered.
            ui.Post(() => Get<Button>("button19").PerformClick());
            Assert.StartsWith("a FIR mate is developed by", ui.AnswerMessageBox());
        }

        [Fact]
        public void Ixvolix_Research_opens_the_address_with_the_system_opener_or_says_it_could_not()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            var opened = Path.Combine(dir, "opened.txt");
            // Writes a shell script named xdg-open into the test folder that records its arguments
            // in opened.txt, then marks it executable.
            System.IO.File.WriteAllText(Path.Combine(dir, "xdg-open"), $"#!/bin/sh\necho \"$@\" > '{opened}'\n");
            System.Diagnostics.Process.Start("chmod", $"+x '{Path.Combine(dir, "xdg-open")}'").WaitForExit();
            try
            {
                // With the test folder first on PATH, the form's browser launch runs this script
                // instead of the system opener.
                Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
                ui.Do(() => Get<Button>("button16").PerformClick());
                // The launch can return before the script writes, so the test polls for a
                // non-empty file.
                ui.Until(() => System.IO.File.Exists(opened) && System.IO.File.ReadAllText(opened).Length > 0);
                Assert.StartsWith("https://", System.IO.File.ReadAllText(opened));

                // With PATH pointing at a folder that was never created, no opener can be found
                // and the form reports it in a message box, so this click is posted.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "nothing-here"));
                ui.Post(() => Get<Button>("button16").PerformClick());
                Assert.StartsWith("No se pudo abrir el navegador", ui.AnswerMessageBox());
            }
            finally
            {
                // PATH is process-wide, so it is restored even when an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
