/*
 * Loads a transfer-function measurement from a tab-separated text file, turns it into FIR filter
 * coefficients, and hands the coefficients to a save dialog. OpenTf parses the picked file and
 * stores the points twice: in FrequencyResponseData for binding, and in _respuesta, which is the
 * generators' only measurement input. ExportFirAsync picks one of four generators by
 * SelectedWindow. Each generator calls FirUtils.GenerarRespuestaInterpolada with Taps/2 and
 * SampleRate, clamps and inverts magnitude and phase, builds a conjugate-symmetric spectrum, runs
 * NaiveIDFT, rotates the impulse to the middle and, except for the rectangular one, tapers it.
 * SaveFIRCoefficients then writes the real parts as text.
 */
using dalreBex.Models;
using System.Collections.ObjectModel;
using System.Globalization; 
using System.Numerics; 
using dalreBex.Services;
using dalreBex.Utils;
using System.Linq;
using MathNet.Numerics; 
using Microsoft.Maui.Storage;  
using CommunityToolkit.Maui.Storage;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;


namespace dalreBex.ViewModels
{
    public partial class MainViewModel : ObservableObject
    {
        /// <summary>
        /// The toolkit generates a public notifying property from each of these fields (SampleRate
        /// from _sampleRate, Results from results, NMinFase from _nMinFase), and the rest of the
        /// class uses those generated names.
        /// </summary>
        [ObservableProperty]
        private double _sampleRate;
        [ObservableProperty]
        private int _nMaxMag;
        [ObservableProperty]
        private int _nMinMag;
        [ObservableProperty]
        private int _nMaxPhase;
        [ObservableProperty]
        private int _nMinFase;
        [ObservableProperty]
        private string? results;
        [ObservableProperty]
        private string _selectedTFFileFormat;
        [ObservableProperty]
        private string _selectedWindow;
        [ObservableProperty]
        private string? _mag;
        [ObservableProperty]
        private string? _phase;
        [ObservableProperty]
        private string? _freq;

        private string _lowerCutoffFrequency;
        private string _upperCutoffFrequency;
        private string? _cutoffFrequencyLabel;
        public string? CutoffFrequencyLabel
        {
            get => _cutoffFrequencyLabel;
            set => SetProperty(ref _cutoffFrequencyLabel, value);
        }
        private int _taps;
        private string _currentFrequency;
        private readonly IFirProcessingService _firProcessingService;

        public ObservableCollection<string> WindowTypes { get; }
        public ObservableCollection<string> TFFileFormats { get; set; }
        public ObservableCollection<double> SampleRates { get; }
        /// <summary>
        /// Holds the measurement loaded by OpenTf. It is replaced only when a file yields at least
        /// one valid row.
        /// </summary>
        private Respuesta _respuesta;
        private ILicenseService _licenseService;

        /// <summary>
        /// Sets the defaults the page starts with. Taps goes through its clamping setter, and the
        /// four limits bound the correction each generator applies.
        /// </summary>
        public MainViewModel(IFirProcessingService firProcessingService, ILicenseService licenseService)
        {
            _firProcessingService = firProcessingService;
            _licenseService = licenseService;
            _respuesta = new Respuesta();

            // Each entry matches a case label in ExportFirAsync exactly. A new window name needs a
            // matching case there, or exporting with it does nothing.
            WindowTypes = new ObservableCollection<string> { "Rectangular", "Hamming", "Blackman", "Kaiser" };
            TFFileFormats = new ObservableCollection<string> { "SMAART ASCII" };
            SampleRates = new ObservableCollection<double> { 44100, 48000, 88200, 96000 };

            SelectedWindow = "Hamming";
            SelectedTFFileFormat = "SMAART ASCII";
            SampleRate = 48000;
            // With 512 taps, each generator works on HalfN = 256 bins.
            Taps = 512;
            // Los mismos límites de corrección que el programa de escritorio
            NMaxMag = 10;
            NMinMag = -12;
            NMaxPhase = 180;
            NMinFase = -180;
        }

        /// <summary>
        /// Clamps any value below 2 up to 2, so a value of 0 or -5 is stored as 2. This keeps the N
        /// - 1 divisor in the window formulas at 1 or more.
        /// </summary>
        public int Taps
        {
            get => _taps;
            set
            {
                _taps = Math.Max(2, value);
            }
        }

        public string CurrentFrequency
        {
            get => _currentFrequency;
            set => SetProperty(ref _currentFrequency, value);
        }

        private ObservableCollection<FreqMagPhase> _frequencyResponseData;

        /// <summary>
        /// The toolkit exposes this as OpenTfCommand. The work runs inside a lambda queued with
        /// BeginInvokeOnMainThread, so the command's task completes once the work is queued, not
        /// when the file has been read.
        /// </summary>
        [RelayCommand]
        private async Task OpenTf()
        {
            // Usar MainThread.BeginInvokeOnMainThread para asegurarnos que se ejecute en el hilo principal
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Filters the picker per platform: on WinUI only .txt files are offered, while
                    // Android and the Apple platforms allow any data file.
                    var customFileType = new Microsoft.Maui.Storage.PickOptions
                    {
                        PickerTitle = "Select TF File",
                        FileTypes = new Microsoft.Maui.Storage.FilePickerFileType(
                            new Dictionary<Microsoft.Maui.Devices.DevicePlatform, IEnumerable<string>>
                            {
                                { Microsoft.Maui.Devices.DevicePlatform.MacCatalyst, new[] {  "public.data" } },
                                { Microsoft.Maui.Devices.DevicePlatform.iOS, new[] { "public.data" } },
                                { Microsoft.Maui.Devices.DevicePlatform.Android, new[] { "*/*" } },
                                { Microsoft.Maui.Devices.DevicePlatform.WinUI, new[] { ".txt" } }
                            })
                    };

                    FileResult result;

                    // This inner try gives picker failures their own message and stops before any
                    // stream is opened.
                    try
                    {
                        result = await FilePicker.Default.PickAsync(customFileType);
                    }
                    catch (System.Exception ex)
                    {
                        await Shell.Current.DisplayAlert("Error", $"Error selecting file: {ex.Message}", "OK");
                        return;
                    }

                    // PickAsync returns null when the user cancels, which ends the command
                    // quietly.
                    if (result == null)
                        return;

                    // Abrir el stream de manera rápida sin hacer la lectura aquí
                    await using var stream = await result.OpenReadAsync();

                    using (var reader = new StreamReader(stream))
                    {
                        // Reads every line into memory before parsing.
                        var lineas = new List<string>();
                        while (!reader.EndOfStream)
                            lineas.Add(await reader.ReadLineAsync());

                        var tempList = new List<FreqMagPhase>();
                        // Starts at index 2, which skips the two header lines of the format.
                        for (int i = 2; i < lineas.Count; i++)
                        {
                            var partes = lineas[i].Split('\t');
                            // A row needs at least four tab-separated columns, and a "*" in the
                            // magnitude or phase column marks a missing value, so such rows are
                            // skipped. The fourth column is required but never read.
                            if (partes.Length < 4 || partes[1].Trim() == "*" || partes[2].Trim() == "*")
                                continue;
                            // Columns 0, 1 and 2 are frequency, magnitude in dB and phase in
                            // degrees, parsed with the invariant culture (period as decimal
                            // point). If any one of the three fails to parse, the row is dropped;
                            // for example, "1000\t-3.2\t45\t0.98" becomes FreqMagPhase(1000, -3.2,
                            // 45).
                            if (double.TryParse(partes[0], NumberStyles.Any, CultureInfo.InvariantCulture, out double f) &&
                                double.TryParse(partes[1], NumberStyles.Any, CultureInfo.InvariantCulture, out double m) &&
                                double.TryParse(partes[2], NumberStyles.Any, CultureInfo.InvariantCulture, out double p))
                            { 
                                tempList.Add(new FreqMagPhase(f, m, p));
                            }
                        }
                        // An empty file, or one with no valid rows, leaves the previously loaded
                        // data untouched. The display collection and the measurement list each get
                        // their own copy of tempList.
                        if (tempList.Count > 0)
                        {
                            FrequencyResponseData = new ObservableCollection<FreqMagPhase>(tempList);
                            _respuesta.Medicion = new List<FreqMagPhase>(tempList);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Catches errors from opening or reading the stream and shows them in an alert
                    // instead of letting them escape the queued lambda.
                    await Shell.Current.DisplayAlert("Error", $"Error processing file: {ex.Message}", "OK");
                }
            });
        }

        


        //***********************************************************************
        //      Convertir de Respuesta a FIR
        //***********************************************************************
        [RelayCommand]
        private async Task ExportFirAsync()
        {
            
            // The toolkit exposes this as ExportFirCommand. A SelectedWindow value matching no
            // case falls through, and nothing is generated or saved.
            switch (SelectedWindow) {
                case "Rectangular": await GenerarRectangular();
                                    break;
                case "Hamming": await GenerarHamming();
                                break;
                case "Blackman": await GeneraBlackman();
                                 break;
                case "Kaiser":
                    await GeneraKaiser();
                    break;
            }
        }

        /// <summary>
        /// Same pipeline as the rectangular version, then a Hamming taper. Exceptions here have no
        /// local handler, unlike GenerarRectangular.
        /// </summary>
        private async Task GenerarHamming()
        {
            // For an odd Taps, HalfN rounds down; with 7 taps, HalfN is 3.
            int N = Taps;
            int HalfN = Taps / 2;

            // Asks for HalfN points at the current sample rate. If fewer come back, the bins past
            // r.Medicion.Count are left at zero below.
            Respuesta r = FirUtils.GenerarRespuestaInterpolada(this._respuesta, HalfN, this.SampleRate);

            var Hre_half = new Complex[HalfN];
            double nMaxMag = this.NMaxMag;
            double nMinMag = this.NMinMag;    // Min magnitude limit (most negative)
            double nMaxPhase = this.NMaxPhase;   // Max phase limit
            double nMinPhase = this.NMinFase;   // Min phase limit
            for (int i = 0; i < HalfN; i++)
            {
                
                if (i < r.Medicion.Count)
                {
                    // Forces bin 0 to 0 dB, so DC gets a linear gain of exactly 1 after inversion.
                    // This writes into the list held by r.
                    if(i == 0)
                       r.Medicion[0].MagnitudDB = 0;
                    double magDb = r.Medicion[i].MagnitudDB; //medicion
                    double phaseDeg = r.Medicion[i].FaseGrados;
                   

                    // Apply limits
                    magDb = Math.Min(Math.Max(magDb, nMinMag), nMaxMag);
                    var phaseDegLimited = Math.Min(Math.Max(phaseDeg, nMinPhase), nMaxPhase);

                    // Negating inverts the measurement so the filter corrects it. With the default
                    // limits, a measured +6 dB becomes -6 dB, linear 10^(-0.3) ≈ 0.501. A measured
                    // -30 dB is first clamped to -12 and becomes +12 dB, about 3.98.
                    magDb = -magDb;//importante
                    // Convert from dB to linear magnitude
                    double mag = Math.Pow(10.0, magDb / 20.0);

                    // Convert phase from degrees to radians
                    double phaseRad = -phaseDegLimited * Math.PI / 180.0;

                    // The minus sign in phaseRad does the phase negation that the other generators
                    // apply to phaseDeg; a measured 45° gives -π/4 rad here.
                    Hre_half[i] = Complex.FromPolarCoordinates(mag, phaseRad);
                }
                else
                {
                    // Bins with no measurement point contribute nothing to the spectrum.
                    Hre_half[i] = new Complex(0, 0);
                }
            }

            // Builds the full N-bin spectrum: first the positive-frequency half, then the mirrored
            // conjugates.
            Complex[] Hre = new Complex[N];
            for (int i = 0; i < HalfN; i++)
            {
                Hre[i] = Hre_half[i];
            }
            // Fills bins N-1 down to N-HalfN+1 with the conjugates of bins 1..HalfN-1, the
            // Hermitian symmetry that makes the inverse DFT real. Example for N=8, HalfN=4: bin 5
            // gets conj(bin 3) and bin 7 gets conj(bin 1).
            for (int i = 1; i < N / 2; i++)
            {
                Hre[N - i] = Complex.Conjugate(Hre[i]);
            }
            // Sets bin HalfN (the Nyquist bin for an even N) and its partner N-HalfN (bin HalfN+1
            // for an odd N) to 1+0j, as a real inverse DFT needs. The mirror loop above never
            // writes them, so without this line they would stay at default zero.
            Hre[HalfN] = Hre[N - HalfN] = new Complex(1, 0);

            // The inverse DFT puts the peak of the impulse near index 0, with negative-time
            // samples wrapped to the end.
            Complex[] h_intermediate = NaiveIDFT(Hre, N);
            Complex[] h = new Complex[N];

            // Rotates the response by N/2 so the peak moves to the middle. For N = 8, h[0] takes
            // h_intermediate[4] and h[4] takes h_intermediate[0].
            int shift = N / 2;
            for (int n = 0; n < N; n++)
            {
                int sourceIndex = (n + shift) % N;
                h[n] = h_intermediate[sourceIndex];
            }
            // The Hamming taper runs from 0.08 at both ends up to about 1 in the middle, and the
            // coefficients are scaled in place.
            for (int n = 0; n < N; n++)
            {
                // Calcular el valor de la ventana en este punto
                double window =  0.54 - 0.46 * Math.Cos(2 * Math.PI * n / (N - 1));
                
                // Multiplicar el coeficiente por el valor de la ventana
                h[n] *= window;
            }

            // Only the real parts of h are written out.
            await SaveFIRCoefficients(h);


        }

        /// <summary>
        /// Runs the same spectrum, inverse DFT and rotation steps as GenerarHamming, then applies a
        /// Kaiser taper with a fixed beta of 5. Exceptions have no local handler here either.
        /// </summary>
        private async Task GeneraKaiser()
        {
            int N = Taps;
            int HalfN = Taps / 2;

            Respuesta r = FirUtils.GenerarRespuestaInterpolada(this._respuesta, HalfN, this.SampleRate);

            var Hre_half = new Complex[HalfN];
            double nMaxMag = this.NMaxMag;
            double nMinMag = this.NMinMag;    // Min magnitude limit (most negative)
            double nMaxPhase = this.NMaxPhase;   // Max phase limit
            double nMinPhase = this.NMinFase;   // Min phase limit
            for (int i = 0; i < HalfN; i++)
            {

                if (i < r.Medicion.Count)
                {
                    // As in the other generators, bin 0 is pinned to 0 dB.
                    if (i == 0)
                        r.Medicion[0].MagnitudDB = 0;
                    double magDb = r.Medicion[i].MagnitudDB; //medicion
                    double phaseDeg = r.Medicion[i].FaseGrados;


                    // Apply limits
                    if (magDb > nMaxMag) magDb = nMaxMag;
                    if (magDb < nMinMag) magDb = nMinMag;
                    if (phaseDeg > nMaxPhase) phaseDeg = nMaxPhase;
                    if (phaseDeg < nMinPhase) phaseDeg = nMinPhase;

                    // Clamping to the user limits comes first, then magnitude and phase are both
                    // negated to invert the measurement.
                    magDb = -magDb;//importante
                    phaseDeg = -phaseDeg;
                    // Convert from dB to linear magnitude
                    double mag = Math.Pow(10.0, magDb / 20.0);

                    // Convert phase from degrees to radians
                    double phaseRad = phaseDeg * Math.PI / 180.0;

                    Hre_half[i] = Complex.FromPolarCoordinates(mag, phaseRad);
                }
                else
                {
                    Hre_half[i] = new Complex(0, 0);
                }
            }

            Complex[] Hre = new Complex[N];
            for (int i = 0; i < HalfN; i++)
            {
                Hre[i] = Hre_half[i];
            }
            for (int i = 1; i < N / 2; i++)
            {
                Hre[N - i] = Complex.Conjugate(Hre[i]);
            }
            // Pins bin HalfN and its partner to 1+0j, for the same reason given in GenerarHamming.
            Hre[HalfN] = Hre[N - HalfN] = new Complex(1, 0);

            Complex[] h_intermediate = NaiveIDFT(Hre, N);
            Complex[] h = new Complex[N];

            // Moves the impulse peak to index N/2, as in GenerarHamming.
            int shift = N / 2;
            for (int n = 0; n < N; n++)
            {
                int sourceIndex = (n + shift) % N;
                h[n] = h_intermediate[sourceIndex];
            }
            // CON VENTANA kaiser
            // Parámetro beta, típicamente entre 4 y 10
            // Valores mayores dan menor lóbulo lateral pero más ancho de banda
            double beta = 5.0;

            // Aplicar ventana de Kaiser a los coeficientes del filtro
            for (int n = 0; n < N; n++)
            {
                // Calcular el valor de la ventana Kaiser en este punto
                double window = KaiserWindow(n, N, beta);

                // Multiplicar el coeficiente por el valor de la ventana
                h[n] *= window;
            }

            await SaveFIRCoefficients(h);
        }


        /// <summary>
        /// Maps n from 0..N-1 onto -1..1 and evaluates the Kaiser window there. At both ends the
        /// square root is 0, so the value is 1/I0(beta), about 0.037 for beta 5. At the centre
        /// (exact only for an odd N) the value is 1.
        /// </summary>
        private double KaiserWindow(int n, int N, double beta)
        {
            // Implementación de la ventana de Kaiser
            double i1 = (2.0 * n) / (N - 1) - 1.0;
            // Uses the zeroth-order modified Bessel function from MathNet.Numerics.
            return SpecialFunctions.BesselI0(beta * Math.Sqrt(1.0 - i1 * i1)) / SpecialFunctions.BesselI0(beta);
        }

        /// <summary>
        /// Runs the same spectrum, inverse DFT and rotation steps as GenerarHamming, then applies a
        /// Blackman taper. Exceptions have no local handler here.
        /// </summary>
        private async Task GeneraBlackman()
        {
            int N = Taps;
            int HalfN = Taps / 2;

            Respuesta r = FirUtils.GenerarRespuestaInterpolada(this._respuesta, HalfN, this.SampleRate);

            var Hre_half = new Complex[HalfN];
            double nMaxMag = this.NMaxMag;
            double nMinMag = this.NMinMag;    // Min magnitude limit (most negative)
            double nMaxPhase = this.NMaxPhase;   // Max phase limit
            double nMinPhase = this.NMinFase;   // Min phase limit
            for (int i = 0; i < HalfN; i++)
            {

                if (i < r.Medicion.Count)
                {
                    // Bin 0 is pinned to 0 dB here too.
                    if (i == 0)
                        r.Medicion[0].MagnitudDB = 0;
                    double magDb = r.Medicion[i].MagnitudDB; //medicion
                    double phaseDeg = r.Medicion[i].FaseGrados;


                    // Apply limits
                    if (magDb > nMaxMag) magDb = nMaxMag;
                    if (magDb < nMinMag) magDb = nMinMag;
                    if (phaseDeg > nMaxPhase) phaseDeg = nMaxPhase;
                    if (phaseDeg < nMinPhase) phaseDeg = nMinPhase;

                    magDb = -magDb;//importante
                    phaseDeg = -phaseDeg;
                    // Convert from dB to linear magnitude
                    double mag = Math.Pow(10.0, magDb / 20.0);

                    // Convert phase from degrees to radians
                    double phaseRad = phaseDeg * Math.PI / 180.0;

                    Hre_half[i] = Complex.FromPolarCoordinates(mag, phaseRad);
                }
                else
                {
                    Hre_half[i] = new Complex(0, 0);
                }
            }

            Complex[] Hre = new Complex[N];
            for (int i = 0; i < HalfN; i++)
            {
                Hre[i] = Hre_half[i];
            }
            for (int i = 1; i < N / 2; i++)
            {
                Hre[N - i] = Complex.Conjugate(Hre[i]);
            }
            // Fills the Nyquist slot and its partner with 1+0j, matching the other generators.
            Hre[HalfN] = Hre[N - HalfN] = new Complex(1, 0);

            Complex[] h_intermediate = NaiveIDFT(Hre, N);
            Complex[] h = new Complex[N];

            // Centres the impulse at index N/2.
            int shift = N / 2;
            for (int n = 0; n < N; n++)
            {
                int sourceIndex = (n + shift) % N;
                h[n] = h_intermediate[sourceIndex];
            }
            // The Blackman taper is 0.42 - 0.5 + 0.08 = 0 at n = 0 and n = N-1, so the first and
            // last coefficients become zero. Near the middle it is close to 1.
            for (int n = 0; n < N; n++)
            {
                // Calcular el valor de la ventana en este punto
                double window = 0.42 - 0.5 * Math.Cos(2 * Math.PI * n / (N - 1))
       + 0.08 * Math.Cos(4 * Math.PI * n / (N - 1));

                // Multiplicar el coeficiente por el valor de la ventana
                h[n] *= window;
            }
            // The tapered coefficients go to the save dialog.
            await SaveFIRCoefficients(h);


        }

        /// <summary>
        /// The same pipeline without any taper, so the rotated impulse is simply cut at N samples.
        /// Errors are shown in an alert, logged to the console, then rethrown to ExportFirAsync.
        /// </summary>
        private async Task GenerarRectangular()
        {
            try
            {
                int N = Taps;
                int HalfN = Taps / 2;

                // Get user-defined parameters 
                Respuesta r= FirUtils.GenerarRespuestaInterpolada(this._respuesta, HalfN, this.SampleRate);

                var Hre_half = new Complex[HalfN];
                double nMaxMag = this.NMaxMag;
                double nMinMag = this.NMinMag;    // Min magnitude limit (most negative)
                double nMaxPhase = this.NMaxPhase;   // Max phase limit
                double nMinPhase = this.NMinFase;   // Min phase limit
                for (int i = 0; i < HalfN; i++)
                {
                    if (i < r.Medicion.Count)
                    {
                        if (i == 0)
                            r.Medicion[0].MagnitudDB = 0;
                        double magDb = r.Medicion[i].MagnitudDB;
                        double phaseDeg = r.Medicion[i].FaseGrados;

                        // Apply limits
                        magDb = Math.Max(nMinMag, Math.Min(nMaxMag, magDb));
                        // The clamping order differs from GenerarHamming's, but the result is the
                        // same when the minimum limit is at or below the maximum.
                        phaseDeg = Math.Max(nMinPhase, Math.Min(nMaxPhase, phaseDeg));

                        // Negating both values inverts the measurement, as in the other
                        // generators.
                        magDb = -magDb;
                        phaseDeg = -phaseDeg;
                        // Convert from dB to linear magnitude
                        double mag = Math.Pow(10.0, magDb / 20.0);

                        // Convert phase from degrees to radians
                        double phaseRad = phaseDeg * Math.PI / 180.0;

                        Hre_half[i] = Complex.FromPolarCoordinates(mag, phaseRad);
                    }
                    else
                    {
                        Hre_half[i] = Complex.Zero;
                    }
                }

                Complex[] Hre = new Complex[N];
                for (int i = 0; i < HalfN; i++)
                {
                    Hre[i] = Hre_half[i];
                }
                for (int i = 1; i < N / 2; i++)
                {
                    Hre[N - i] = Complex.Conjugate(Hre[i]);
                }
                // The Nyquist slot and its partner are set to 1+0j, as explained in
                // GenerarHamming.
                Hre[HalfN] = Hre[N - HalfN] = new Complex(1, 0);

                Complex[] h_intermediate = NaiveIDFT(Hre, N);
                Complex[] h = new Complex[N];

                int shift = N / 2;
                for (int n = 0; n < N; n++)
                {
                    int sourceIndex = (n + shift) % N;
                    h[n] = h_intermediate[sourceIndex];
                }

                // Saves the untapered coefficients.
                await SaveFIRCoefficients(h);
            }
            catch (System.Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", $"Error generating FIR filter: {ex.Message}", "OK");
                Console.WriteLine($"Error in GenerarRectangular: {ex}");
                // The rethrow passes the failure on after the alert, so the caller's command also
                // sees it.
                throw;
            }
        }
        /// <summary>
        /// Writes the real part of each coefficient on its own line to an in-memory buffer, then
        /// asks the user where to save it. Every failure ends in an alert and is not rethrown.
        /// </summary>
        private async Task SaveFIRCoefficients(Complex[] h)
        {
            try
            {
                var memoryStream = new MemoryStream();
                // leaveOpen keeps memoryStream usable after the writer is disposed, because
                // FileSaver still has to read it.
                using (var writer = new StreamWriter(memoryStream, leaveOpen: true))
                {
                    foreach (var re in h)
                    {
                        // "R" gives a round-trippable number in the current culture. The Replace
                        // turns a comma decimal separator into a period, so 0,00123 is written as
                        // 0.00123. The imaginary part is dropped.
                        await writer.WriteLineAsync(re.Real.ToString("R").Replace(",", "."));
                    }
                    await writer.FlushAsync();
                }

                // Without the rewind, FileSaver would read from the end of the buffer and save an
                // empty file.
                memoryStream.Position = 0; // Reset the stream position to the beginning

                // FileSaver shows a save dialog with fir_coefficients.txt as the suggested name.
                var fileSaverResult = await FileSaver.Default.SaveAsync("fir_coefficients.txt", memoryStream);

                // A null result or an unsuccessful one, such as a cancelled dialog, both lead to
                // the failure alert.
                if (fileSaverResult is not null && fileSaverResult.IsSuccessful)
                {
                    await Shell.Current.DisplayAlert("Success", "FIR coefficients saved successfully.", "OK");
                }
                else
                {
                    await Shell.Current.DisplayAlert("Error", "Failed to save FIR coefficients.", "OK");
                }
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", $"Error saving file: {ex.Message}", "OK");
                Console.WriteLine($"Error saving FIR coefficients: {ex}");
            }
        }
        /// <summary>
        /// Computes the inverse DFT directly as x[n] = (1/N) Σ X[k]·e^(+2πikn/N). This takes N²
        /// complex multiply-adds, which is 262,144 for 512 taps.
        /// </summary>
        private Complex[] NaiveIDFT(Complex[] X, int N)
        {
            // Threshold for near-zero values
            double epsilon = 1e-10;

            Complex[] result = new Complex[N];

            for (int n = 0; n < N; n++)
            {
                Complex sum = new Complex(0, 0);

                for (int k = 0; k < N; k++)
                {
                    // The positive angle makes this the inverse transform rather than the forward
                    // one.
                    double angle = 2.0 * Math.PI * k * n / N;
                    Complex exp_factor = new Complex(Math.Cos(angle), Math.Sin(angle));
                    sum += X[k] * exp_factor;
                }

                // After dividing by N, any real or imaginary part with magnitude below 1e-10 is
                // set to exactly zero.
                result[n] = sum / N;

                // Clean up near-zero values to get more accurate results
                if (Math.Abs(result[n].Real) < epsilon)
                    result[n] = new Complex(0, result[n].Imaginary);
                if (Math.Abs(result[n].Imaginary) < epsilon)
                    result[n] = new Complex(result[n].Real, 0);
            }

            return result;
        }

        /// <summary>
        /// A plain auto-property that raises no change notification.
        /// </summary>
        public bool IsBusy { get; set; }


        /// <summary>
        /// Raises a change notification when OpenTf assigns a new collection. The rows are replaced
        /// as a whole collection, never added one by one.
        /// </summary>
        public ObservableCollection<FreqMagPhase> FrequencyResponseData
        {
            get => _frequencyResponseData;
            set => SetProperty(ref _frequencyResponseData, value);
        }

    }
}
