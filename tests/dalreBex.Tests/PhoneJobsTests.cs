/*
 * Exercises the MAUI phone app through pages and view models resolved from its own service
 * container by the Phone helper. UI work runs on the main thread through Phone.OnMain. Dialog
 * answers are queued with Phone.Answer before the click that asks, and the test then waits for the
 * line the dialog or alert prints. Results are read from bound view-model properties, private
 * fields reached by reflection, files saved in the helper's folder, requests caught by a local
 * HTTP server, stored preferences and pixels of the rendered chart.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Reflection;
using System.Text;
using CoreGraphics;
using dalreBex.Configuration;
using dalreBex.Controls;
using dalreBex.Models;
using dalreBex.Services;
using dalreBex.ViewModels;
using dalreBex.Views;
using MathNet.Numerics;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Storage;
using SkiaSharp;
using SkiaSharp.Views.iOS;
using Xunit;

namespace dalreBex.Tests
{
    /// <summary>The phone app's jobs, through the pages and view models its own services create.</summary>
    public class PhoneJobsTests
    {
        public PhoneJobsTests() => Phone.Skip();

        /// <summary>
        /// Polls the condition on the main thread every 20 ms for up to 60 s and throws
        /// TimeoutException if it never holds; since it runs on the main thread, the condition may
        /// read UI state.
        /// </summary>
        static void Until(Func<bool> condition)
        {
            var until = DateTime.UtcNow.AddSeconds(60);
            while (!Phone.OnMain(condition))
            {
                if (DateTime.UtcNow > until) throw new TimeoutException("The condition did not come true.");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Returns the first descendant of type T that matches, or the first of that type with no
        /// predicate; First throws when none exists, so a bare call works as an assertion.
        /// </summary>
        static T Find<T>(Page page, Func<T, bool>? match = null) where T : IVisualTreeElement =>
            Phone.OnMain(() => page.GetVisualTreeDescendants().OfType<T>().First(e => match?.Invoke(e) ?? true));

        /// <summary>
        /// SendClicked raises the button's Clicked as a tap would, on the main thread.
        /// </summary>
        static void Click(Page page, string text) => Phone.OnMain(() => Find<Button>(page, b => b.Text == text).SendClicked());

        /// <summary>
        /// Reads the view model's private measurement directly, bypassing the chart data.
        /// </summary>
        static Respuesta Measurement(MainViewModel viewModel) =>
            (Respuesta)typeof(MainViewModel).GetField("_respuesta", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(viewModel)!;

        static (MainPage Page, MainViewModel ViewModel) NewMainPage()
        {
            var page = Phone.Resolve<MainPage>();
            return (page, (MainViewModel)page.BindingContext);
        }

        /// <summary>
        /// The answer is queued first because the click opens the file picker; an empty answer is
        /// used for the no-file case.
        /// </summary>
        static void Import(MainPage page, string? path)
        {
            Phone.Answer(path ?? "");
            Click(page, "Import TF");
            Phone.WaitFor("[device] Select TF File");
        }

        [Fact]
        public void Without_a_licence_every_navigation_goes_back_to_the_licence_page_with_a_toast()
        {
            // Waits for the navigation task the shell returns.
            Phone.Wait(Phone.OnMain(() => Shell.Current.GoToAsync("//MainPage")));

            // Navigation is sent back to the licence page with a toast that mentions a valid
            // licence.
            Assert.Contains("licencia válida", Phone.WaitFor("[toast]"));
            Until(() => Shell.Current.CurrentState.Location.OriginalString == "//LicensePage" && Shell.Current.CurrentPage is LicensePage);
            Assert.Equal("[device] showing //LicensePage", Phone.LastPrinted("[device] showing"));
        }

        [Fact]
        public void A_key_entered_on_the_licence_page_is_posted_to_the_licence_server_and_refused()
        {
            int port;
            // Binding to port 0 lets the system pick a free port, which is released and then taken
            // by the HTTP listener.
            using (var probe = new TcpListener(IPAddress.Loopback, 0)) { probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; }
            using var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            var requests = new List<string>();
            // Answers every request with the body false and logs its method, path and body; the
            // list is locked because a worker fills it while the test reads it.
            _ = Task.Run(async () =>
            {
                while (server.IsListening)
                {
                    var context = await server.GetContextAsync();
                    lock (requests) requests.Add($"{context.Request.HttpMethod} {context.Request.Url!.AbsolutePath} {new StreamReader(context.Request.InputStream).ReadToEnd()}");
                    await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes("false"));
                    context.Response.Close();
                }
            });
            var address = ApiConfig.BaseUrl;
            // The licence client uses this static base address, so pointing it at the local server
            // captures the call; finally restores it for the other tests.
            ApiConfig.BaseUrl = $"http://127.0.0.1:{port}";
            try
            {
                var page = Phone.Resolve<LicensePage>();
                var viewModel = (LicenseViewModel)page.BindingContext;
                Phone.OnMain(() => Find<Entry>(page).Text = "AAAA-BBBB-CCCC");
                Click(page, "Validar licencia");
                // Validation runs asynchronously, so the test waits for any status text.
                Until(() => viewModel.StatusMessage != "");

                Assert.Contains("no válida", Find<Label>(page, l => l.Text == viewModel.StatusMessage).Text);
                var request = Assert.Single(requests);
                // The key is posted as JSON to /api/Licenses in a licenseKey property.
                Assert.StartsWith("POST /api/Licenses {", request);
                Assert.Contains("\"licenseKey\":\"AAAA-BBBB-CCCC\"", request);

                // A blank key is refused before any request is sent: the status says invalid while
                // the request count stays at one.
                Phone.OnMain(() => { Find<Entry>(page).Text = " "; viewModel.StatusMessage = ""; });
                Click(page, "Validar licencia");
                Until(() => viewModel.StatusMessage != "");
                Assert.Contains("no válida", viewModel.StatusMessage);
                Assert.Single(requests);
            }
            finally
            {
                ApiConfig.BaseUrl = address;
            }
        }

        [Fact]
        public void Import_TF_reads_a_tab_separated_file_into_the_chart_data_and_the_measurement()
        {
            var (page, viewModel) = NewMainPage();
            var before = Measurement(viewModel).Medicion;

            Import(page, null);
            // An empty round trip to the main thread lets work queued by the cancelled pick run
            // before the checks.
            Phone.OnMain(() => { });
            Assert.Null(viewModel.FrequencyResponseData);
            // With no file chosen, the chart data stays null and the measurement list is the same
            // object.
            Assert.Same(before, Measurement(viewModel).Medicion);

            // Only the 100 Hz and 1000 Hz rows survive, because the '*' row, the non-numeric row
            // and the three-column row are skipped without raising an error.
            Import(page, Phone.File("tf.txt", "Smaart ASCII export", "Freq\tMag\tPhase\tCoh",
                "100\t3.5\t45\t1", "200\t*\t*\t1", "300\tloud\t10\t1", "400\t-2\t-30", "1000\t-2\t-30\t1"));
            Until(() => viewModel.FrequencyResponseData != null);

            var expected = new[] { 100, 3.5, 45, 1000, -2, -30 };
            Assert.Equal(expected, viewModel.FrequencyResponseData!.SelectMany(p => new[] { p.Frecuencia, p.MagnitudDB, p.FaseGrados }));
            // The chart data and the measurement receive the same points in the same order.
            Assert.Equal(expected, Measurement(viewModel).Medicion.SelectMany(p => new[] { p.Frecuencia, p.MagnitudDB, p.FaseGrados }));
        }

        [Fact]
        public void The_chart_draws_its_points_through_its_handler_and_redraws_on_a_mapped_change()
        {
            var (page, viewModel) = NewMainPage();
            var chart = Find<FrequencyResponseView>(page);
            var canvas = Phone.OnMain(() =>
            {
                // Creating the handler yields the platform canvas view the chart draws on, and the
                // fixed frame makes pixel positions predictable.
                var view = (SKCanvasView)chart.ToHandler(Application.Current!.Handler!.MauiContext!).PlatformView!;
                view.Frame = new CGRect(0, 0, 400, 300);
                return view;
            });
            // The page's chart: 20 Hz..20 kHz, -12..12 dB, in a 330 x 240 plot 50 px from the left and 20 px from the top.
            int x = (int)(50 + Math.Log10(1000 / 20.0) / 3 * 330), gridX = (int)(50 + Math.Log10(100 / 20.0) / 3 * 330), y = 20 + 6 * 240 / 24;
            // Takes a fresh snapshot on each call and looks for the exact colour in a 5 × 5 block
            // around the point.
            bool Shows(int px, int py, Color color)
            {
                using var image = SKBitmap.FromImage(canvas.Snapshot!);
                var wanted = new SKColor((byte)(color.Red * 255), (byte)(color.Green * 255), (byte)(color.Blue * 255));
                return Enumerable.Range(-2, 5).Any(dx => Enumerable.Range(-2, 5).Any(dy => image.GetPixel(px + dx, py + dy) == wanted));
            }

            // A flat 6 dB line across the whole range, so its colour must appear at 1000 Hz.
            Phone.OnMain(() => viewModel.FrequencyResponseData = new ObservableCollection<FreqMagPhase> { new(20, 6, 0), new(20000, 6, 0) });
            Until(() => canvas.Snapshot != null && Shows(x, y, Colors.Green));
            // y = 170 is 150 px into the plot, about −3 dB, where the 6 dB curve never reaches but
            // the 100 Hz grid line does.
            Assert.True(Phone.OnMain(() => Shows(gridX, 170, Colors.LightGray)));
            // 48 px lower is 4.8 dB down, clear of the curve.
            Assert.False(Phone.OnMain(() => Shows(x, y + 48, Colors.Green)));

            // Setting a mapped property alone must trigger a redraw in the new colour.
            Phone.OnMain(() => chart.CurveColor = Colors.Red);
            Until(() => Shows(x, y, Colors.Red));
        }

        [Fact]
        public void The_main_page_settings_reach_the_view_model()
        {
            var (page, viewModel) = NewMainPage();
            // The taps control is the only one forcing even numbers, and its entry's grandparent
            // is that control.
            var taps = Find<NumericUpDown>(page, n => n.ForceEvenNumbers);
            var tapsEntry = Find<Entry>(page, e => e.Parent?.Parent == taps);
            void Type(Entry entry, string text) => Phone.OnMain(() => { entry.Text = text; entry.SendCompleted(); });

            Assert.Equal("512", Phone.OnMain(() => tapsEntry.Text));
            // 513 becomes 512.
            Type(tapsEntry, "513");
            Assert.Equal(512, viewModel.Taps);
            // Values below the minimum clamp up to 2, and values above the maximum clamp down to
            // 16384.
            Type(tapsEntry, "1");
            Assert.Equal(2, viewModel.Taps);
            Type(tapsEntry, "99999");
            Assert.Equal(16384, viewModel.Taps);
            // + at the maximum leaves 16384, while − steps down by 2.
            Phone.OnMain(() => Find<Button>(page, b => b.Parent?.Parent == taps && b.Text == "+").SendClicked());
            Assert.Equal(16384, viewModel.Taps);
            Phone.OnMain(() => Find<Button>(page, b => b.Parent?.Parent == taps && b.Text == "−").SendClicked());
            Assert.Equal(16382, viewModel.Taps);
            // Non-numeric text is refused and the entry shows the last value again.
            Type(tapsEntry, "many");
            Assert.Equal("16382", Phone.OnMain(() => tapsEntry.Text));

            // The remaining four controls, in visual-tree order, map to max magnitude, min
            // magnitude, max phase and min phase.
            var deltas = Phone.OnMain(() => page.GetVisualTreeDescendants().OfType<NumericUpDown>().Where(n => n != taps)
                .Select(n => n.GetVisualTreeDescendants().OfType<Entry>().Single()).ToList());
            Type(deltas[0], "6");
            Type(deltas[1], "-9");
            Type(deltas[2], "90");
            Type(deltas[3], "-45");
            Assert.Equal(new[] { 6, -9, 90, -45 }, new[] { viewModel.NMaxMag, viewModel.NMinMag, viewModel.NMaxPhase, viewModel.NMinFase });

            // Pickers are told apart by the collection they are bound to.
            Phone.OnMain(() => Find<Picker>(page, p => p.ItemsSource == viewModel.SampleRates).SelectedItem = 96000.0);
            Phone.OnMain(() => Find<Picker>(page, p => p.ItemsSource == viewModel.WindowTypes).SelectedItem = "Kaiser");
            Phone.OnMain(() => Find<Picker>(page, p => p.ItemsSource == viewModel.TFFileFormats).SelectedIndex = 0);
            Assert.Equal(96000, viewModel.SampleRate);
            Assert.Equal("Kaiser", viewModel.SelectedWindow);
            Assert.Equal("SMAART ASCII", viewModel.SelectedTFFileFormat);
        }

        /// <summary>Exports with the window chosen and reads the saved coefficients.</summary>
        static double[] Export(MainPage page, MainViewModel viewModel, string window)
        {
            // Each window writes its own file in the helper's folder.
            var path = Path.Combine(Phone.Folder, $"fir-{window}.txt");
            Phone.OnMain(() => viewModel.SelectedWindow = window);
            Phone.Answer(path);
            Click(page, "Export FIR");
            // Waits for the success alert before reading, so the save has finished.
            Assert.Contains("FIR coefficients saved successfully.", Phone.WaitFor("[alert] Success"));
            return File.ReadAllLines(path).Select(l => double.Parse(l, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void Export_FIR_saves_the_windowed_inverse_of_the_measurement()
        {
            const int N = 64;
            var (page, viewModel) = NewMainPage();
            Phone.OnMain(() => viewModel.Taps = N);
            Import(page, Phone.File("flat.txt", "h1", "h2", "10\t20\t30\t1", "24000\t20\t30\t1"));
            // The import is asynchronous, so waiting for chart data puts the measurement in place
            // before exporting.
            Until(() => viewModel.FrequencyResponseData != null);

            var rectangular = Export(page, viewModel, "Rectangular");
            Assert.Equal(N, rectangular.Length);
            // The 20 dB measured, limited to Max delta 10 dB, and its 30° are inverted; Nyquist passes unchanged.
            for (int k = 1; k <= N / 2; k++)
            {
                // DFT bin k times (−1)^k, which for 64 taps undoes a 32-sample centring shift;
                // checking starts at bin 1, so DC is not tested.
                var response = (k % 2 == 0 ? 1 : -1) * rectangular.Select((h, n) => h * Complex.Exp(new Complex(0, -2 * Math.PI * k * n / N))).Aggregate(Complex.Add);
                // With no band limit here, every bin below Nyquist expects 10^(−10/20) ≈ 0.316 at
                // −30°, and Nyquist expects 1.
                var expected = k < N / 2 ? Complex.FromPolarCoordinates(Math.Pow(10, -10 / 20.0), -30 * Math.PI / 180) : Complex.One;
                Assert.Equal(expected.Real, response.Real, 6);
                Assert.Equal(expected.Imaginary, response.Imaginary, 6);
            }

            var windows = new Dictionary<string, Func<int, double>>
            {
                ["Hamming"] = n => 0.54 - 0.46 * Math.Cos(2 * Math.PI * n / (N - 1)),
                ["Blackman"] = n => 0.42 - 0.5 * Math.Cos(2 * Math.PI * n / (N - 1)) + 0.08 * Math.Cos(4 * Math.PI * n / (N - 1)),
                ["Kaiser"] = n => SpecialFunctions.BesselI0(5 * Math.Sqrt(1 - Math.Pow(2.0 * n / (N - 1) - 1, 2))) / SpecialFunctions.BesselI0(5),
            };
            // Each windowed export must equal the rectangular coefficients times the reference
            // window, to 12 decimals.
            foreach (var (window, w) in windows)
            {
                var windowed = Export(page, viewModel, window);
                for (int n = 0; n < N; n++)
                    Assert.Equal(rectangular[n] * w(n), windowed[n], 12);
            }

            // An empty save answer makes the export fail with an error alert.
            Phone.Answer("");
            Click(page, "Export FIR");
            Assert.Contains("Failed to save FIR coefficients.", Phone.WaitFor("[alert] Error"));
        }

        [Fact]
        public void The_settings_page_shows_saves_and_resets_the_stored_settings()
        {
            // The preferences store the settings service reads, used here to check what was saved.
            var preferences = Phone.Resolve<IPreferences>();
            var page = Phone.Resolve<SettingsPage>();
            var viewModel = (SettingsViewModel)page.BindingContext;
            var stored = Phone.Resolve<SettingsService>();
            Assert.Equal(stored.SampleRate, viewModel.SampleRate);

            Phone.OnMain(() => { viewModel.SampleRate = 44100; viewModel.NumTaps = 1024; viewModel.SelectedTheme = Services.AppTheme.Dark; });
            Click(page, "Guardar Cambios");
            Assert.Contains("guardado correctamente", Phone.WaitFor("[alert] Configuración"));
            Assert.Equal(44100, preferences.Get("sample_rate", 0));
            // A newly resolved settings page shows the saved tap count.
            Assert.Equal(1024, ((SettingsViewModel)Phone.Resolve<SettingsPage>().BindingContext).NumTaps);
            // Building the shell from the settings service applies the saved dark theme to the
            // application.
            Assert.Equal(Microsoft.Maui.ApplicationModel.AppTheme.Dark, Phone.OnMain(() => { new AppShell(stored); return Application.Current!.UserAppTheme; }));

            // A zero sample rate and then negative taps are each rejected with an error, and the
            // stored taps keep 1024.
            Phone.OnMain(() => viewModel.SampleRate = 0);
            Click(page, "Guardar Cambios");
            Assert.Contains("frecuencia de muestreo debe ser mayor que cero", Phone.WaitFor("[alert] Error"));
            Phone.OnMain(() => { viewModel.SampleRate = 44100; viewModel.NumTaps = -1; });
            Click(page, "Guardar Cambios");
            Assert.Contains("taps debe ser mayor que cero", Phone.WaitFor("[alert] Error"));
            Assert.Equal(1024, preferences.Get("num_taps", 0));

            // Answering n to the confirmation keeps the stored values; y then resets them to
            // defaults, 48000 Hz among them.
            Phone.Answer("n");
            Click(page, "Restablecer Valores");
            Phone.WaitFor("Restablecer configuración");
            // A round trip to the main thread so the declined reset has finished before checking.
            Phone.OnMain(() => { });
            Assert.Equal(44100, preferences.Get("sample_rate", 0));
            Phone.Answer("y");
            Click(page, "Restablecer Valores");
            Assert.Contains("restablecido", Phone.WaitFor("[alert] Configuración"));
            Assert.Equal(48000, preferences.Get("sample_rate", 0));
            Assert.Equal(48000, viewModel.SampleRate);
            // Applies the reset settings' theme, as building the shell did above.
            Phone.OnMain(() => new AppShell(stored));

            // Without a licence the page shows it as not activated, and its button navigates to
            // the licence page, caught through the Navigating event.
            Assert.False(viewModel.IsLicenseValid);
            Find<Label>(page, l => l.Text == "NO ACTIVADA");
            var targets = new List<string>();
            Phone.OnMain(() => Shell.Current.Navigating += (_, e) => targets.Add(e.Target.Location.OriginalString));
            Click(page, "Activar Licencia");
            Until(() => targets.Contains("//LicensePage"));
        }

        [Fact]
        public void The_about_page_shows_its_text_and_Ixvolix_Research_opens_the_address()
        {
            var about = Phone.Resolve<AboutPage>();
            // Find throws when the label is missing, so these lines are the checks.
            Find<Label>(about, l => l.Text == "Generador FIR");
            Find<Label>(about, l => l.Text == "Aplicación para el diseño de filtros FIR");

            // The button sits on the main page and opens an https address through the device
            // layer.
            Click(NewMainPage().Page, "Ixvolix Research");
            Assert.StartsWith("[device] opening https://", Phone.WaitFor("[device] opening"));
        }

        [Fact]
        public void The_FIR_processing_service_reaches_the_main_view_model_and_computes()
        {
            // The main view model's private service must be the concrete FirProcessingService.
            var service = (IFirProcessingService)typeof(MainViewModel).GetField("_firProcessingService", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(NewMainPage().ViewModel)!;
            Assert.IsType<FirProcessingService>(service);

            var target = new Respuesta();
            // A new Respuesta holds points of its own, so they are cleared to leave just 0 Hz and
            // 24 kHz.
            target.Medicion.Clear();
            target.AgregarPunto(0, 0, 0);
            target.AgregarPunto(24000, 12, 90);
            // Five points spread evenly from 0 Hz to half of 48000 Hz, with magnitude interpolated
            // linearly as 12·k/4 to give 0, 3, 6, 9, 12 dB.
            var response = service.GenerateFrequencyResponse(target, 5, 48000);
            Assert.Equal(new[] { 0, 6000, 12000, 18000, 24000.0 }, response.Medicion.Select(p => p.Frecuencia));
            Assert.Equal(new[] { 0, 3, 6, 9, 12.0 }, response.Medicion.Select(p => p.MagnitudDB));
            // A single point is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => service.GenerateFrequencyResponse(target, 1, 48000));
            // Read in hertz, the 8 bins 6000 Hz apart of 4 taps get 0, 3, 6, 9 dB at 0, 22.5, 45, 67.5°, 0 at Nyquist: h[0] is their mean.
            Assert.Equal((1 + 2 * Enumerable.Range(1, 3).Sum(k => Math.Pow(10, 3 * k / 20.0) * Math.Cos(k * Math.PI / 8))) / 8, service.GenerateImpulseResponse(response, 4)[0], 9);

            // A flat 0 dB, 0° response on 4 taps: a spectrum of ones on 8 bins but Nyquist, so δ[n] − (−1)ⁿ/8.
            var flat = new Respuesta();
            // The default points are kept here; four taps give 1 − 1/8 = 0.875 at n = 0, then
            // ±0.125 alternating.
            var impulse = service.GenerateImpulseResponse(flat, 4);
            Assert.Equal(new[] { 0.875, 0.125, -0.125, 0.125 }, impulse.Select(v => Math.Round(v, 12)));

            // A row of ones makes each window's own shape the output.
            var ones = new double[] { 1, 1, 1, 1, 1 };
            Assert.Equal(ones, service.ApplyWindow(ones, WindowType.Rectangular));
            Assert.Equal(new[] { 0, 0.5, 1, 0.5, 0 }, service.ApplyWindow(ones, WindowType.Hanning).Select(v => Math.Round(v, 12)));
            // Hamming ends at 0.54 − 0.46 = 0.08; Blackman at n = 1 is 0.42 − 0.5·cos(π/2) +
            // 0.08·cos(π) = 0.34.
            Assert.Equal(new[] { 0.08, 0.54, 1, 0.54, 0.08 }, service.ApplyWindow(ones, WindowType.Hamming).Select(v => Math.Round(v, 12)));
            Assert.Equal(new[] { 0, 0.34, 1, 0.34, 0 }, service.ApplyWindow(ones, WindowType.Blackman).Select(v => Math.Round(v, 12)));
            // The Kaiser parameter 2 matches β = 2π in the reference, that is, the parameter times
            // π.
            var kaiser = service.ApplyWindow(ones, WindowType.Kaiser, 2);
            for (int n = 0; n < 5; n++)
                Assert.Equal(SpecialFunctions.BesselI0(2 * Math.PI * Math.Sqrt(1 - Math.Pow(n / 2.0 - 1, 2))) / SpecialFunctions.BesselI0(2 * Math.PI), kaiser[n], 5);
        }
    }
}
