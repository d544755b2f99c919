using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Windows.Forms;
using System.Net.Http.Headers;
using System.Net.Sockets;
using MathNet.Numerics.LinearAlgebra.Factorization;
using System.Text.Json;
using System.Net.Http.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using static WinFormsApp1.Form1;
using System.Numerics;
using MathNet.Numerics.IntegralTransforms;
using MathNet.Numerics;
using static System.Collections.Specialized.BitVector32;
using WinFormsApp1.License;



namespace WinFormsApp1
{
    public partial class Form1 : Form
    {
        private double frecuenciaClick;
        private double nivelClick;
        private double faseClick;
        private double frecuenciaMove;
        private double nivelMove;
        private double faseMove;

        private Button button1;
        private Button button2;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button10;
        private Button button11;
        private Button button13;
        private Button button12;
        private Panel panel1;
        private Button button14;
        private Button button15;
        private PictureBox pictureBoxMagnitud;
        private Panel panel5;
        private Label label12;
        private Label label14;
        private Button button21;
        private TextBox textBoxFreq2;
        private TextBox textBoxmag2;
        private TextBox textboxfase2;
        private TextBox textBoxFrecuencia3;
        private TextBox textBoxMagMemoria;
        private TextBox textBoxFaseMemoria;
        private NumericUpDown nMinMag;
        private Label label21;
        private NumericUpDown nMaxMag;
        private Label label24;
        private Label label23;
        private NumericUpDown nMinFase;
        private Label label22;
        private NumericUpDown nMaxPhase;
        private Button button29;
        private NumericUpDown numericUpDown2;
        private NumericUpDown numericUpDown1;
        private Button button30;
        private Label label25;
        private NumericUpDown numericUpDownHPF;
        private Panel panel6;
        private Label label1;
        private Label label3;
        private NumericUpDown numericUpDownFrecuencia5;
        private Panel panel2;
        private Label label4;
        private NumericUpDown numericUpDownFase1;
        private Label label2;
        private NumericUpDown numericUpDownSuavizado1;
        private NumericUpDown numericUpDownSuavizado2;
        private NumericUpDown numericUpDownFase2;
        private NumericUpDown numericUpDownFase5;
        private NumericUpDown numericUpDownSuavizado3;
        private NumericUpDown numericUpDownSuavizado5;
        private NumericUpDown numericUpDownFase3;
        private NumericUpDown numericUpDownSuavizado4;
        private NumericUpDown numericUpDownFase4;
        private NumericUpDown numericUpDownFrecuencia4;
        private Button button26;
        private Label label7;
        private Button button25;
        private NumericUpDown numericUpDownFrecuencia3;
        private Button button24;
        private Panel panel3;
        private Label label5;
        private NumericUpDown numericUpDownMag1;
        private Label label6;
        private NumericUpDown numericUpDownSmoothing;
        private NumericUpDown numericUpDown3;
        private NumericUpDown numericUpDownMag2;
        private NumericUpDown numericUpDownMag5;
        private NumericUpDown numericUpDown6;
        private NumericUpDown numericUpDown7;
        private NumericUpDown numericUpDownMag3;
        private NumericUpDown numericUpDown9;
        private NumericUpDown numericUpDownMag4;
        private Button button23;
        private NumericUpDown numericUpDownFrecuencia2;
        private Button button22;
        private Button button18;
        private NumericUpDown numericUpDownFrecuencia1;
        private Button button17;
        private Button buttonIDFT;
        private Panel panel8;
        private Button button31;
        private Button button32;
        private Label label26;
        private NumericUpDown numericUpDown4;
        private Label label27;
        private NumericUpDown numericUpDown5;
        private Label label28;
        private NumericUpDown numericUpDownPendiente_hpf_PENDIENTE;
        private NumericUpDown numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente;
        private Button button33;
        private Panel panel11;
        private PictureBox pictureBoxRespuestas;
        private Label label29;
        private Label label30;
        private ComboBox comboBoxSoftwareEntrada;
        private Button button34;
        private Button button3;
        private ComboBox comboBox5;
        private Label label11;
        private Label label13;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label label35;
        private NumericUpDown TAPS;
        private NumericUpDown numericUpDownFS;
        private PictureBox pictureBoxIxvolixSaluda;
        private PictureBox pictureBox1;
        private Button button16;
        private Button button19;
        private Panel panelDerecho;
        private Label label8;
        private ComboBox comboBoxTipoDeExportacion;
        private Panel panel4;
        private NumericUpDown numericUpDownFreqMaxima;
        private Label label10;
        private NumericUpDown numericUpDownFreqMinima;
        private Label label9;

        private bool activado = false;


        // Propiedades persistentes de miembro

        // Propiedad para numeroDeTaps
        public int numeroDeTapsGlobal { get; set; } = 512;
        public int numeroDeCoeficientes { get; set; } = 256;
        public double LaFrecuenciaDeSampleo { get; set; } = 48000;

        public double FreqMinSeleccionada = 40.0;
        public double FreqMaxSeleccionada = 16000;


        private License.LicenseController licenseManager = new License.LicenseController();




        Respuesta respuesta = new Respuesta();

        bool programaYaHaPartido = false;

        Respuesta respuestasTarget = new Respuesta();

        public int ntaps = 512;
        public double fs = 48000;

        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent();

            // The window stays disabled until the licence check raises LicenseValidated; only
            // LicenseManager_LicenseValidated re-enables it.
            this.Enabled = false;

            // impulso must hold numeroDeTapsGlobal entries before actualizarImpulsoDesdeMagnitudes
            // runs, because that method writes into it by index and never adds. With 512 taps this
            // is a 1 at index 0 followed by 511 zeros.
            impulso.Add(1);
            for (int i = 1; i < numeroDeTapsGlobal; i++)
            {
                impulso.Add(0);
            }


            // This overwrites the unit impulse just built with the centred taps of the default
            // target response.
            actualizarImpulsoDesdeMagnitudes();

            //////////////////////////////////////////////
            if (Config.RevisarLicencia)
            {
                // Subscribe before Initialize so a validation raised during Initialize is not
                // missed.
                licenseManager.LicenseValidated += LicenseManager_LicenseValidated;
                licenseManager.Initialize();
            }
            else
            {
                // With the check turned off, the handler is called directly with null sender and
                // args. The handler ignores both, so the form is enabled at once.
                LicenseManager_LicenseValidated(null, null);
            }




            ////// Inicializar la UI dinamica
             for(int i =0;i<10;i++)
            {
                control.Add(new UI_para_FreqMagFase());
                control[i].Parent = panel6;
                control[i].Top = 50 + i * 70;
                control[i].Left = 10;
            }

        }


        List<UI_para_FreqMagFase> control=new List<UI_para_FreqMagFase>();

        /// <summary>
        /// This is the only place the form is re-enabled after the constructor disables it.
        /// </summary>
        private void   LicenseManager_LicenseValidated(object sender, EventArgs e)
        {
            this.Enabled = true;
        }


        List<double> impulso = new List<double>();

        List<double> magnitudesPorBin = new List<double>();

        List<double> Xf = new List<double>();

       

        List<Complex> XfComplejo =new List<Complex>();

        /// <summary>
        /// Builds a Hermitian spectrum of N bins from magnitudesPorBin, inverse-transforms it and
        /// stores the real part, centred, in impulso. It assumes impulso already has N entries.
        /// </summary>
        public void  actualizarImpulsoDesdeMagnitudes()
        {
            int N = numeroDeTapsGlobal;
            // For N = 512, half = 256. Bins 0..255 hold DC and the positive frequencies, bin 256
            // is Nyquist, and bins 257..511 are the negative frequencies.
            int half = numeroDeTapsGlobal / 2;
     
            
            magnitudesPorBin.Clear();
            magnitudesPorBin.Add(1);
            for (int i = 1; i < 50; i++)
            { magnitudesPorBin.Add(1); }
            for (int i = 50; i < half; i++)
                magnitudesPorBin.Add(0.1);

            var H = new Complex[N];
            // Llenar la primera mitad (frecuencias positivas y DC)
            for (int k = 0; k < half; k++)
            {
                // Only the first half entries of magnitudesPorBin are read here.
                H[k] = magnitudesPorBin[k];
            }

            // Generar la segunda mitad (espejo conjugado)
            for (int k = 1; k < N / 2; k++)
            {
                // This mirror keeps the time signal real. For N = 512, k = 1 writes H[511] =
                // conj(H[1]) and k = 255 writes H[257] = conj(H[255]). Index half is never written
                // by this loop.
                H[N - k] = Complex.Conjugate(H[k]);
            }

            // Nyquist (y su pareja con N impar)
            H[half] = H[N - half] = 1;
            var h = NaiveIDFT(H, N);
            var hCentered = new Complex[N];
            int shift = N / 2;

            // A circular shift by N/2 moves tap 0 to the middle. For N = 512, hCentered[0] =
            // h[256] and hCentered[256] = h[0], which gives a linear-phase style impulse with its
            // peak at the centre.
            for (int i = 0; i < N; i++)
            {
                int srcIndex = (i + shift) % N;
                hCentered[i] = h[srcIndex];
            }

            for (int i = 0; i < hCentered.Length; i++)
            {
                // The imaginary part is dropped; it is near zero only when H is
                // conjugate-symmetric.
                impulso[i] = hCentered[i].Real;
            }
        }



        /// <summary>
        /// This is an all-pass test: a flat magnitude of 1 in every bin inverse-transforms to a
        /// single 1 at tap 0.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            int numTaps = numeroDeTapsGlobal;
            double fs = LaFrecuenciaDeSampleo;
            double cutoff = Math.PI / 2; // 90° en radianes

            // Generar espectro ideal: pasa-todas (magnitud = 1)
            var H = new Complex[numTaps];
            for (int i = 0; i < numTaps; i++)
            {
                H[i] = new Complex(1.0, 0); // Magnitud constante
            }

            // Transformada inversa para obtener los coeficientes FIR
            var h = NaiveIDFT(H, numTaps);

            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(h);
        }

        // Implementación explícita de la IDFT
        private static Complex[] NaiveIDFT(Complex[] X, int N)
        {

            double epsilon = 1e-10; // Umbral para considerar valores como cero
            var x = new Complex[N];

            for (int n = 0; n < N; n++)
            {
                Complex sum = new Complex(0, 0);

                for (int k = 0; k < N; k++)
                {
                    double angle = 2 * Math.PI * k * n / N;
                    Complex exponential = new Complex(Math.Cos(angle), Math.Sin(angle));
                    sum += X[k] * exponential;
                }

                // The 1/N here is the only scaling in the pair; NaiveDFT does not divide.
                x[n] = sum / N;

                // Ajustar valores menores que epsilon a cero
                if (Math.Abs(x[n].Real) < epsilon)
                    x[n] = new Complex(0, x[n].Imaginary);
                if (Math.Abs(x[n].Imaginary) < epsilon)
                    x[n] = new Complex(x[n].Real, 0);
            }
            return x;
        }
       
        /// <summary>
        /// Forward DFT with a negative exponent and no scaling. A unit impulse gives 1 in every
        /// bin, so 20·log10 of its magnitude is 0 dB.
        /// </summary>
        static Complex[] NaiveDFT(Complex[] x, int N)
        {
            var X = new Complex[N];
            double factor = 2 * Math.PI / N;

            for (int k = 0; k < N; k++)
            {
                Complex sum = new Complex(0, 0);

                for (int n = 0; n < N; n++)
                {
                    double angle = factor * k * n;
                    // e^(-j·2πkn/N) = cos(angle) - j·sin(angle)
                    Complex exponential = new Complex(Math.Cos(angle), -Math.Sin(angle));
                    sum += x[n] * exponential;
                }

                X[k] = sum; // Sin normalización
            }
            return X;
        }



        /// <summary>
        /// The magnitudes gathered here stay local to this method; no field is updated.
        /// </summary>
        public void DFTdelImpulso()
        {

            int Nimpulso = impulso.Count;

            Complex[] x = new Complex[Nimpulso];
            for (int i = 0; i < Nimpulso; i++)
                x[i] = new Complex(impulso[i], 0);

            Complex[] X = NaiveDFT(x, Nimpulso);







            List<double> magnitudResumen = new List<double>();

            for (int k = 0; k < Nimpulso; k++)
            {
              
                magnitudResumen.Add(X[k].Magnitude);
             
            }
          
        }

        /// <summary>
        /// XfComplejo is replaced with all N bins, including the mirrored negative-frequency half.
        /// </summary>
        public void DFTdelImpulso2()
        {
            int Nimpulso = impulso.Count;
            Complex[] x = new Complex[Nimpulso];
            for (int i = 0; i < Nimpulso; i++)
                x[i] = new Complex(impulso[i], 0);

            Complex[] X = NaiveDFT(x, Nimpulso);
            XfComplejo.Clear();
        
            for (int k = 0; k < Nimpulso; k++)
            {
                XfComplejo.Add(X[k]);
            }
        }
        /// <summary>
        /// Fills respuesta.Medicion with bins 0..N/2 inclusive, so DC and Nyquist are both
        /// included. With 512 taps at 48000 Hz the bin spacing is 48000/512 = 93.75 Hz, and bin 256
        /// is 24000 Hz.
        /// </summary>
        public void DFTdelImpulso3(double frecuenciaMuestreo)
        {

            int Nimpulso = impulso.Count;

            Complex[] x = new Complex[Nimpulso];
            for (int i = 0; i < Nimpulso; i++)
                x[i] = new Complex(impulso[i], 0);

            Complex[] X = NaiveDFT(x, Nimpulso);




            respuesta.Medicion.Clear();


            int mitad = Nimpulso / 2;
            for (int k = 0; k <= mitad; k++)
            {
                double freq = k * frecuenciaMuestreo / Nimpulso;
                double mag = X[k].Magnitude;
                // A magnitude at or below 1e-20 is floored to -200 dB so that log10 of zero never
                // produces -Infinity.
                double magDb = mag > 1e-20 ? 20 * Math.Log10(mag) : -200;
                double phase = X[k].Phase;
                // Phase comes from Complex.Phase, so it lies in -180..180 degrees and is not
                // unwrapped.
                double phaseDeg = phase * 180.0 / Math.PI;

                respuesta.Medicion.Add(new FreqMagPhase(freq, magDb, phaseDeg));

            
            }

     
        }

        /// <summary>
        /// Writes only the real part of each coefficient, one per line, in array order. Numbers use
        /// the invariant culture's format (a dot for decimals). Cancelling the dialog writes
        /// nothing, and write errors are shown in a message box.
        /// </summary>
        private static void SaveFIRCoefficients(Complex[] h)
        {
            // Diálogo para guardar el archivo
            SaveFileDialog saveDialog = new SaveFileDialog
            {
                Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*",
                Title = "Guardar coeficientes FIR"
            };

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The using block flushes and closes the stream before the success message is
                    // printed.
                    using (StreamWriter writer = new StreamWriter(saveDialog.OpenFile()))
                    {
                        foreach (var coeff in h)
                        {
                            writer.WriteLine(coeff.Real.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }

                    Console.WriteLine("Coeficientes FIR guardados exitosamente.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error al guardar el archivo: {ex.Message}");
                }
            }
        }



        /// <summary>
        /// The input here is a single DC bin. The forward DFT spreads it to 1 in every output, so
        /// the file holds numTaps ones.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int numTaps = numeroDeTapsGlobal;
            
            double fs = LaFrecuenciaDeSampleo;
            double cutoff = Math.PI / 2; // 90° en radianes

            // Espectro con un único valor en DC
            var H = new Complex[numTaps];
            H[0] = 1; 
            for (int i = 1; i < numTaps; i++)
            {
                H[i] = new Complex(0, 0);
            }


         
            var h = NaiveDFT(H, numTaps);

            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(h);
        }

        private void button3_Click(object sender, EventArgs e)
        {
           int numTaps=  numeroDeTapsGlobal;
            double fs =  LaFrecuenciaDeSampleo; 
            double cutoff = Math.PI / 2;

            var H = new Complex[numTaps];
            for (int i = 0; i < numTaps; i++)
            {
                // Weight falls linearly from 1.0 at bin 0 toward 1/numTaps at the last bin, and it
                // is applied to all bins without mirroring.
                double  W = 1.0 - 1.0 * i / (numeroDeTapsGlobal); // transiciona de 1.0 a 0.0
                H[i] = new Complex(W, 0);
            }

            var h = NaiveIDFT(H, numTaps);

            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(h);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            int numTaps =  numeroDeTapsGlobal;
            // customSize is the positive half, so for 512 taps it is 256 bins, each 93.75 Hz wide
            // at 48000 Hz.
            int customSize =  numeroDeTapsGlobal/2;       // Tamaño de tu vector personalizado
            double fs = LaFrecuenciaDeSampleo;              // Tasa de muestreo

            // Vector base
            var baseResponse = new Complex[customSize];
            for (int i = 0; i < customSize; i++)
            {
                baseResponse[i] = new Complex(  1.0, 0);
            }



            // Bins 4 and 5 are halved. At 48000 Hz with 512 taps these are 375 Hz and 468.75 Hz.
            baseResponse[4] = new Complex(0.5, 0);
            baseResponse[5] = new Complex(0.5, 0);
            // Crear vector de numTaps posiciones
            var largeResponse = new Complex[numTaps];

            // Copiar vector base a la primera mitad
            for (int i = 0; i <customSize   ; i++)
            {
                largeResponse[i] = baseResponse[i];
            }

            // Generar espejo conjugado para la segunda mitad
            //baseResponse[0] es DC no tiene espejo. [0] queda en [0]
            // fs/4 es cerco y tiene espejo, el fs/2 queda en fs/2 .ambos [x]no van en espejo por eso el for es hasta N/2
            for (int i = 1; i < numTaps / 2; i++)
            {
                // For 512 taps, i = 1 writes bin 511 from bin 1 and i = 255 bin 257 from bin 255.
                // Index customSize, the Nyquist bin, is left for the next assignment.
                largeResponse[numTaps - i] = Complex.Conjugate(largeResponse[i]);
            }
            // (positiva)
            largeResponse[numTaps/2] = largeResponse[numTaps - numTaps/2] = new Complex (1,0);

            var coefficients = NaiveIDFT(largeResponse, numTaps);

            // Normalizar los valores absolutos para evitar que se acerquen a INFINITO
            double auxiliar = 0;
            for (int i = 0; i < coefficients.Length; i++)
            {
                double curren = Math.Abs(coefficients[i].Real);
                if (curren > auxiliar)
                {

                    auxiliar = curren;
                }
            }

            for (int i = 0; i < coefficients.Length; i++)
            {
                coefficients[i] = new Complex(coefficients[i].Real / auxiliar, coefficients[i].Imaginary / auxiliar);
            }


            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(coefficients);
        }



        private void GeneraPlanoConBins4y5Atenuados()
        {
            int numTaps = numeroDeTapsGlobal;
            int customSize = 256;
            double fs = LaFrecuenciaDeSampleo;

            var baseResponse = new Complex[customSize];
            for (int i = 0; i < customSize; i++)
            {
                baseResponse[i] = new Complex(1.0, 0);
            }

            baseResponse[4] = new Complex(0.1, 0);
            baseResponse[5] = new Complex(0.1, 0);




            var largeResponse = new Complex[numTaps];
            for (int i = 0; i < customSize; i++)
            {
                largeResponse[i] = baseResponse[i];
            }


            for (int i = 1; i < numTaps / 2; i++)
            {
                largeResponse[numTaps - i] = Complex.Conjugate(largeResponse[i]);
            }

            largeResponse[numTaps / 2] = largeResponse[numTaps - numTaps / 2] = 1;


            Fourier.Inverse(largeResponse, FourierOptions.Default);

            for (int i = 0; i < numTaps; i++)
            {
                largeResponse[i] /= numTaps;
            }


            var coefficients = largeResponse;

            double auxiliar = 0;
            for (int i = 0; i < coefficients.Length; i++)
            {
                double current = Math.Abs(coefficients[i].Real);
                if (current > auxiliar)
                {
                    auxiliar = current;
                }
            }

            if (auxiliar != 0)
            {
                for (int i = 0; i < coefficients.Length; i++)
                {
                    coefficients[i] = new Complex(coefficients[i].Real / auxiliar,
                                                  coefficients[i].Imaginary / auxiliar);
                }
            }

            SaveFIRCoefficients(coefficients);

         }

        private void button5_Click(object sender, EventArgs e)
        {
            // Parámetros
            int numTaps = numeroDeTapsGlobal;
            double fs = LaFrecuenciaDeSampleo;           // Tasa de muestreo (Hz)
            // Cutoff and transition width are fixed in Hz. Bins more than 20 Hz below 1000 Hz are
            // 0, bins more than 20 Hz above are 1, and tanh blends the band between.
            double cutoff = 1000;          // Frecuencia de corte (Hz)
            double transitionWidth = 20;     // Ancho de la transición suave (Hz)

            // Generar espectro con transición suave
            var H = new Complex[numTaps / 2 + 1]; // puntos hasta Nyquist
            for (int i = 0; i < numTaps / 2 + 1; i++)
            {
                // Bin spacing is fs/numTaps. At 48000 Hz with 512 taps, bins 10 and 11 are 937.5
                // Hz and 1031.25 Hz, both inside the tanh band.
                double freq = i * fs / numTaps;
                double magnitude;
                if (freq < cutoff - transitionWidth)
                {
                    magnitude = 0; // Rechazo total
                }
                else if (freq > cutoff + transitionWidth)
                {
                    magnitude = 1; // Paso total
                }
                else
                {
                    // Transición suave con función tanh
                    magnitude = 0.5 * (1 + Math.Tanh((freq - cutoff) / transitionWidth));
                }
                H[i] = new Complex(magnitude, 0);
            }

            // Generar el vector completo
            var fullResponse = new Complex[numTaps];

            // Copiar mitad positiva
            for (int i = 0; i < H.Length; i++)
            {
                fullResponse[i] = H[i];
            }

            // Generar mitad negativa por simetría conjugada
            for (int i = H.Length; i < numTaps; i++)
            {
                // The mirror uses numTaps - i. For 512 taps, index 257 takes conj of index 255.
                fullResponse[i] = Complex.Conjugate(fullResponse[numTaps - i]);
            }

            // IFFT explícita para obtener los coeficientes FIR
            var coefficients = NaiveIDFT(fullResponse, numTaps);

            // Rotación circular de numTaps / 2: el impulso (tiempo cero) pasa al centro, bajo el
            // máximo de la ventana.
            coefficients = coefficients.Skip(numTaps / 2).Concat(coefficients.Take(numTaps / 2)).ToArray();

            // Ventana de Hamming
            for (int i = 0; i < numTaps; i++)
            {
                // Hamming weights are 0.08 at both end taps and 1.0 at the centre of a (numTaps -
                // 1) span.
                double W = 0.54 - 0.46 * Math.Cos(2 * Math.PI * i / (numTaps - 1));
                coefficients[i] *= W;
            }




            // Normalizar los valores absolutos
            double auxiliar = 0;
            for (int i = 0; i < coefficients.Length; i++)
            {
                double current = Math.Abs(coefficients[i].Real);
                if (current > auxiliar)
                {
                    auxiliar = current;
                }
            }

            for (int i = 0; i < coefficients.Length; i++)
            {
                coefficients[i] = new Complex(coefficients[i].Real / auxiliar, coefficients[i].Imaginary / auxiliar);
            }

            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(coefficients);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            int numTaps = numeroDeTapsGlobal;

            double fs = LaFrecuenciaDeSampleo;           // Tasa de muestreo en Hz
            // Only 256 positive bins are built, and the band edges use the fs/numTaps spacing.
            int desiredTaps = 256;          // Número de taps deseado

            // Generar el espectro ideal antes del downsampling
            var H = new Complex[desiredTaps]; // 256 puntos en el espectro ideal
            for (int i = 0; i < desiredTaps; i++)
            {
                double freq = i * fs / numTaps; // Frecuencia del bin
                // 1000..2000 Hz at 93.75 Hz per bin selects bins 11 through 21.
                if (freq >= 1000 && freq <= 2000)
                {
                    H[i] = new Complex(1.0, 0); // Pasabanda con ganancia unitaria
                }
                else
                {
                    H[i] = new Complex(0, 0); // Fuera de la banda: atenuación
                }
            }



            // Generar el vector completo
            var fullResponse = new Complex[numTaps];

            // Copiar mitad positiva
            for (int i = 0; i < desiredTaps; i++)
            {
                fullResponse[i] = H[i];
            }

            // Generar mitad negativa por simetría conjugada
            for (int i = desiredTaps; i < numTaps; i++)
            {
                fullResponse[i] = Complex.Conjugate(fullResponse[numTaps - i]);
            }

            OptimizeCoefficients(fullResponse, numTaps, LaFrecuenciaDeSampleo);

            // Aplicar IFFT para convertir el espectro (ya optimizado) en la respuesta al impulso
            var h = NaiveIDFT(fullResponse, numTaps);


            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(h);
        }



        /// <summary>
        /// Modifies X_full in place. Each pass adds 0.01 times the difference between the target
        /// spectrum and X_full (the forward transform of its own inverse transform). It stops once
        /// the summed absolute real error drops below 1e-6, or after 1000 passes.
        /// </summary>
        public static void OptimizeCoefficients(Complex[] X_full, int numTaps, double fs)
        {
            double alpha = 0.01; // Tasa de aprendizaje ajustada
            int maxIterations = 1000; // Máximo de iteraciones
            double epsilon = 1e-6; // Umbral de convergencia

            // Generar el espectro objetivo dinámicamente
            var X_target = new Complex[numTaps];
            for (int i = 0; i < numTaps; i++)
            {
                double freq = Math.Min(i, numTaps - i) * fs / numTaps; // Frecuencia del bin (y de su espejo)
                if (freq >= 1000 && freq <= 2000)
                {
                    X_target[i] = new Complex(1.0, 0); // Pasabanda con ganancia unitaria
                }
                else
                {
                    X_target[i] = new Complex(0, 0); // Fuera de la banda: atenuación
                }
            }

            // Iteraciones de optimización
            for (int iter = 0; iter < maxIterations; iter++)
            {
                // Calcular el error entre el espectro (la FFT de su IFFT normalizada) y el objetivo
                var error = new Complex[numTaps];
                for (int i = 0; i < numTaps; i++)
                {
                    error[i] = X_target[i] - X_full[i];
                }

                // Calcular el error medio absoluto
                double meanError = 0;
                for (int i = 0; i < numTaps; i++)
                {
                    meanError += Math.Abs(error[i].Real);
                }

                if (meanError < epsilon)
                {
                    Console.WriteLine($"Convergencia alcanzada en {iter + 1} iteraciones.");
                    break;
                }

                // Retroalimentar el error al espectro
                for (int i = 0; i < numTaps; i++)
                {
                    // The caller's array is changed here, so any values already derived from it
                    // beforehand do not reflect this update.
                    X_full[i] += alpha * error[i];
                }
            }

            
        }



        private void button7_Click(object sender, EventArgs e)
        {
            int numTaps = numeroDeTapsGlobal; // Número de taps
            double fs = LaFrecuenciaDeSampleo;           // Tasa de muestreo en Hz

            var H = new Complex[numTaps];
            for (int i = 0; i < numTaps; i++)
            {
                H[i] =  new Complex(1.0, 0);
            }
            // Bins 4 and 5 are set to 0.01, about -40 dB, with no mirroring; all other bins stay
            // 1.
            H[4] = new Complex(0.01, 0);
            H[5] = new Complex(0.01, 0);
            // Aplicar IFFT para convertir el espectro en la respuesta al impulso
            var h = NaiveIDFT(H, numTaps);


            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(h);
        }

        private void button8_Click(object sender, EventArgs e)
        {
                     

        }

        /// <summary>
        /// customSize 256 assumes numTaps is 512. A larger tap count leaves bins above 255 at zero,
        /// and one below 256 indexes past the end.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            // Parámetros
            int numTaps = numeroDeTapsGlobal;
            int customSize = 256;       // Tamaño de tu vector personalizado (256)
            double fs = LaFrecuenciaDeSampleo;              // Tasa de muestreo
            var baseResponse = new Complex[customSize];
            for (int i = 0; i < customSize; i++)
            {
                baseResponse[i] = new Complex(0, 0);
            }
            // Bins 0..19 are zero and the rest are 1. At 48000 Hz with 512 taps, the edge is at
            // bin 20, which is 1875 Hz.
            for (int i = 20; i < customSize; i++)
            {
                baseResponse[i] = new Complex(1, 0);
            }
      




            // Crear vector de numTaps posiciones
            var largeResponse = new Complex[numTaps];

            // Copiar vector base a posiciones 0-255
            for (int i = 0; i < customSize; i++)
            {
                largeResponse[i] = baseResponse[i];
            }

            // Generar espejo conjugado para la segunda mitad
            //baseResponse[0] es DC no tiene espejo. [0] queda en [0]
            // fs/4 es cerco y tiene espejo, el fs/2 queda en fs/2 .ambos [x]no van en espejo por eso el for es hasta N/2
            for (int i = 1; i < numTaps / 2; i++)
            {
                largeResponse[numTaps - i] = Complex.Conjugate(largeResponse[i]);
            }

            // Index numTaps / 2 is the Nyquist bin (with its partner for an odd numTaps).
            largeResponse[numTaps / 2] = largeResponse[numTaps - numTaps / 2] =new Complex(1,0);

            var coefficients = NaiveIDFT(largeResponse, numTaps);

            // Normalizar los valores absolutos para evitar que se acerquen a INFINITO
            double auxiliar = 0;
            for (int i = 0; i < coefficients.Length; i++)
            {
                double curren = Math.Abs(coefficients[i].Real);
                if (curren > auxiliar)
                {

                    auxiliar = curren;
                }
            }

            for (int i = 0; i < coefficients.Length; i++)
            {
                coefficients[i] = new Complex(coefficients[i].Real / auxiliar, coefficients[i].Imaginary / auxiliar);
            }







            // Centrar los coeficientes con un desplazamiento circular de media longitud
            var centeredCoefficients = new Complex[numTaps];
            // Half-length rotation puts tap 0 at the centre. For 512 taps, output index 0 reads
            // coefficient 256.
            int startPosition = numTaps / 2; // Inicio en la mitad del vector

            for (int i = 0; i < numTaps; i++)
            {
                int sourceIndex = (i + startPosition) % numTaps; // Índices cíclicos
                centeredCoefficients[i] = coefficients[sourceIndex];
            }



            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(centeredCoefficients);
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // Parámetros
            int numTaps =   numeroDeTapsGlobal;
            int customSize = 256;       // Tamaño de tu vector personalizado (256)
            double fs = LaFrecuenciaDeSampleo;              // Tasa de muestreo
            var baseResponse = new Complex[customSize];
            for (int i = 0; i < customSize; i++)
            {
                baseResponse[i] = new Complex(1, 0);
            }
            // Bins 20 and up are cleared, so only 0..19 pass, the reverse of button9. This also
            // assumes numTaps is 512.
            for (int i = 20; i < customSize; i++)
            {
                baseResponse[i] = new Complex(0, 0);
            }





            // Crear vector de numTaps posiciones
            var largeResponse = new Complex[numTaps];

            // Copiar vector base a posiciones 0-255
            for (int i = 0; i < customSize; i++)
            {
                largeResponse[i] = baseResponse[i];
            }

            // Generar espejo conjugado para la segunda mitad
            //baseResponse[0] es DC no tiene espejo. [0] queda en [0]
            // fs/4 es cerco y tiene espejo, el fs/2 queda en fs/2 .ambos [x]no van en espejo por eso el for es hasta N/2
            for (int i = 1; i < numTaps / 2; i++)
            {
                largeResponse[numTaps - i] = Complex.Conjugate(largeResponse[i]);
            }

            largeResponse[numTaps / 2] = largeResponse[numTaps - numTaps / 2] = new Complex(1, 0);

            var coefficients = NaiveIDFT(largeResponse, numTaps);

            // Normalizar los valores absolutos para evitar que se acerquen a INFINITO
            double auxiliar = 0;
            for (int i = 0; i < coefficients.Length; i++)
            {
                double curren = Math.Abs(coefficients[i].Real);
                if (curren > auxiliar)
                {

                    auxiliar = curren;
                }
            }

            for (int i = 0; i < coefficients.Length; i++)
            {
                coefficients[i] = new Complex(coefficients[i].Real / auxiliar, coefficients[i].Imaginary / auxiliar);
            }







            // Centrar los coeficientes con un desplazamiento circular de media longitud
            var centeredCoefficients = new Complex[numTaps];
            int startPosition = numTaps / 2; // Inicio en la mitad del vector

            for (int i = 0; i < numTaps; i++)
            {
                int sourceIndex = (i + startPosition) % numTaps; // Índices cíclicos
                centeredCoefficients[i] = coefficients[sourceIndex];
            }



            // Guardar coeficientes en un archivo compatible con FIR Filter Plugin
            SaveFIRCoefficients(centeredCoefficients);
        }





        /// <summary>
        /// Maps a frequency to one of 256 bins spanning 0..fs/2. At 48000 Hz the resolution is
        /// 24000/256 = 93.75 Hz, so 1000 Hz gives 10.67, which rounds to 11. The result is clamped
        /// to 0..255.
        /// </summary>
        private int GetIndiceDeFrecuencia(double frecuenciaObjetivo, double fs)
        {
            int Nimpulso = 256;
            // Calcula el índice en la FFT para una frecuencia dada
            double nyquist = fs / 2;
            double resolucion = nyquist / Nimpulso;
            int indice = (int)Math.Round(frecuenciaObjetivo / resolucion);
            if (indice < 0) indice = 0;
            if (indice >= Nimpulso) indice = Nimpulso - 1;
            return indice;
        }





        /// <summary>
        /// The first two lines are skipped as headers. A row needs at least four tab-separated
        /// columns even though only three are read. A "*" in magnitude or phase becomes NaN, and a
        /// row whose frequency does not parse is dropped.
        /// </summary>
        public static List<FreqMagPhase> CargarDesdeArchivo(string rutaArchivo)
        {
            var mediciones = new List<FreqMagPhase>();

            string[] lines = File.ReadAllLines(rutaArchivo);

            // Empezamos desde la línea 2 (índice 2)
            for (int i = 2; i < lines.Length; i++)
            {
                string[] columnas = lines[i].Split('\t');
                if (columnas.Length < 4)
                    continue; // salta líneas vacías o incompletas

                if (double.TryParse(columnas[0], out double frecuencia))
                {
                    // double.Parse uses the current culture and throws on text that is not a
                    // number, which aborts the whole load.
                    double mag = columnas[1].Trim() == "*" ? double.NaN : double.Parse(columnas[1]);
                    double phase = columnas[2].Trim() == "*" ? double.NaN : double.Parse(columnas[2]);

                    mediciones.Add(new FreqMagPhase(frecuencia,mag,phase));
                }
            }

            

            return mediciones;
        }




        //Archivos de Smaart
        public static List<FreqMagPhase> CargarDesdeArchivoASCII_Smaart(string rutaArchivo)
        {
            var mediciones = new List<FreqMagPhase>();

            string[] lines = File.ReadAllLines(rutaArchivo);

            // Empezamos desde la línea 2 (índice 2)
            for (int i = 2; i < lines.Length; i++)
            {
                string[] columnas = lines[i].Split('\t');
                if (columnas.Length < 4)
                    continue; // salta líneas vacías o incompletas

                // Verificar si los valores de magnitud y fase son válidos (no son "*")
                if (columnas[1].Trim() == "*" || columnas[2].Trim() == "*")
                {
                    continue; // Salta la línea si contiene "*"
                }

                if (double.TryParse(columnas[0], out double frecuencia))
                {
                    double mag = double.Parse(columnas[1]);
                    double phase = double.Parse(columnas[2]);

                    // Agregar los datos a la lista
                    mediciones.Add(new FreqMagPhase(frecuencia, mag, phase));
                }
            }

     

            return mediciones;
        }

        // Archivos de Room Eq Wizard
        public static List<FreqMagPhase> CargarDesdeArchivoASCII_Rew(string rutaArchivo)
        {
            var mediciones = new List<FreqMagPhase>();

            string[] lines = File.ReadAllLines(rutaArchivo);
            // This message box blocks until dismissed each time the file is read.
            MessageBox.Show("rew");

            // Empezamos desde la primera línea
            for (int i = 0; i < lines.Length; i++)
            {
                string[] columnas = lines[i].Split('\t');
                if (columnas.Length < 3)
                    continue; // salta líneas vacías o incompletas

                // Verificar si los valores de magnitud y fase son válidos (no son "*")
                if (columnas[1].Trim() == "*" || columnas[2].Trim() == "*")
                {
                    continue; // Salta la línea si contiene "*"
                }

                if (double.TryParse(columnas[0], out double frecuencia))
                {
                    double mag = double.Parse(columnas[1]);
                    double phase = double.Parse(columnas[2]);

                    // Agregar los datos a la lista
                    mediciones.Add(new FreqMagPhase(frecuencia,mag,phase));
                }
            }

  

            return mediciones;
        }




        /// <summary>
        /// Splits on any run of whitespace and parses with the invariant culture, so a dot is
        /// always the decimal separator. Columns beyond the third are ignored, and any row that
        /// fails to parse is skipped silently.
        /// </summary>
        public static List<FreqMagPhase> CargarDesdeArchivoASCII_rew2(string path)
        {
            var mediciones = new List<FreqMagPhase>();

            foreach (var line in File.ReadLines(path))
            {
                if (string.IsNullOrWhiteSpace(line)) continue;

                var parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3) continue; // inválida

                try
                {
                    double freq = double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
                    double magnitud = double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
                    double fase = double.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture);
                    mediciones.Add(new FreqMagPhase { 
                        Frecuencia = freq,
                        MagnitudDB = magnitud,
                        FaseGrados = fase });
                }
                catch
                {
                    // línea mal formada → salteamos
                }
            }

            

            return mediciones;
        }

    }
}
