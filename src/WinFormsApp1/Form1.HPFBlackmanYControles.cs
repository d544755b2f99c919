/*
 * Turns the shared measured or generated response into windowed FIR coefficients and wires the
 * export, import and range controls to that process. Each generator resamples the response onto
 * N/2 bins with FirUtils.GenerarRespuestaInterpolada, builds a target spectrum, mirrors it into N
 * conjugate-symmetric bins, runs NaiveIDFTa, rotates the impulse by N/2 samples, applies a window
 * and passes the result to SaveFIRCoefficients2. The handlers share state with the rest of the
 * form through fields: numeroDeTapsGlobal, LaFrecuenciaDeSampleo, respuesta,
 * FreqMinSeleccionada/FreqMaxSeleccionada and Config.TipoDeVentana. Change taps, sample rate,
 * window and band first, then export, because the generators read those fields at call time.
 */
using System;
using MathNet.Numerics;
using System.Numerics;


namespace WinFormsApp1
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Builds a fixed high-pass shape rather than inverting a measurement: -40 dB at 0 Hz,
        /// rising through -3 dB at 500 Hz to 0 dB at the HPF control's frequency, with zero phase.
        /// It clamps the shape to the Mag limits and windows the result with Kaiser, beta 5.
        /// </summary>
        public void GenerarFiltroFIRDesdeRespuestaVENTANA_Kaiser2arbitraria_HPF(Respuesta r)
        {

            // desde HPF 

            // Interpolar la respuesta original
            Respuesta RespuestaInterpolada = FirUtils.GenerarRespuestaInterpolada(r, numeroDeTapsGlobal / 2 /* este parámetro define la resolución de la curva para el diseño del filtro */, LaFrecuenciaDeSampleo);

            // With 512 taps, 256 bins are designed by hand and the other 256 are filled by
            // mirroring.
            int N = numeroDeTapsGlobal;       // Número de taps
            int NClaveSimetriaFir = N / 2;

            Complex[] H = new Complex[NClaveSimetriaFir];

            // Datos del HMI para nuestra respuesta ejemplo de entrada
            double maxmag = (double)nMaxMag.Value;
            double minmag = (double)nMinMag.Value;
            double maxPhase = (double)nMaxPhase.Value;
            double minPhase = (double)nMinFase.Value;
            double FreqHPF = (double)numericUpDownHPF.Value;


            for (int k = 0; k < NClaveSimetriaFir; k++)
            {
                // Only the frequency grid of the interpolated response is used; its magnitude and
                // phase are ignored. Indexing by k needs at least N/2 interpolated points.
                double freq = RespuestaInterpolada.Medicion[k].Frecuencia;

                double dbMag;
                if (freq <= 0)
                {
                    dbMag = -40;
                }
                else if (freq > 0 && freq <= 500)
                {
                    dbMag = InterpolarLineal(
                        freq,
                        0, 500,      // rango en x
                        -40, -3      // rango en y
                    );
                }
                else if (freq > 500 && freq <= FreqHPF)
                {
                    // If the HPF frequency is 500 Hz or lower this range is empty, so everything
                    // above 500 Hz falls to the 0 dB branch.
                    dbMag = InterpolarLineal(
                        freq,
                        500, FreqHPF,   // rango en x
                        -3, 0     // rango en y
                    );
                }
                else
                {
                    // Mayor a FreqHPF => 0 dB
                    dbMag = 0;
                }
                // Ajustar según límites mínimo y máximo
                dbMag = Math.Max(minmag, Math.Min(maxmag, dbMag));

                // Definir fase
                double phase = 0;

                // Convertir a coeficiente complejo
                double magLin = Math.Pow(10, dbMag / 20.0);
                // Phase is always 0 here, so every H[k] is the real number magLin. For example, -6
                // dB gives 10^(-0.3) ≈ 0.501.
                double phaseRad = phase * Math.PI / 180.0;
                H[k] = Complex.FromPolarCoordinates(magLin, phaseRad);
            }

            Complex[] Hcompleto = new Complex[N];

            for (int k = 0; k < NClaveSimetriaFir; k++)
                Hcompleto[k] = H[k];

            // Mirrors bins 1..N/2-1 as conjugates so the inverse DFT comes out real.
            for (int k = 1; k < N / 2; k++)
                Hcompleto[N - k] = Complex.Conjugate(Hcompleto[k]);


            // Overwrites the midpoint bin N/2 and its partner N - N/2 (the same bin for an even N)
            // with unity gain after the mirror loop, so they never hold a mirrored value.
            Hcompleto[NClaveSimetriaFir] = Hcompleto[N - NClaveSimetriaFir] = new Complex(1, 0);

            // Converts the full N-bin spectrum into N time samples, with the peak near index 0
            // because phase is zero.
            Complex[] h = NaiveIDFTa(Hcompleto, N);

            //--- Paso 4: Reorganiza la respuesta al impulso (Fftshift)
            Complex[] h_shifted = new Complex[N];
            int halfN = N / 2;

            // Rotates by half the length so the peak moves to the centre. With N=512,
            // h_shifted[0]=h[256] and h_shifted[256]=h[0].
            for (int i = 0; i < N; i++)
            {
                int newIdx = (i + halfN) % N;
                h_shifted[i] = h[newIdx];
            }

            // Parámetro para la ventana de Kaiser
            double beta = 5.0; // valor fijo

            // Aplicar ventana de Kaiser en el dominio del tiempo
            for (int k = 0; k < N; k++)
            {
                double window = KaiserWindow(k, N, beta);
                h_shifted[k] *= window;
            }

            // Guarda los coeficientes
            SaveFIRCoefficients2(h_shifted);
        }

        /// <summary>
        /// alpha runs from -1 at n=0 to +1 at n=N-1, so the window is 1 at the centre and
        /// 1/I0(beta) at both ends. N must be at least 2, otherwise N-1 is zero.
        /// </summary>
        public static double KaiserWindow(int n, int N, double beta)
        {
            double alpha = (2.0 * n / (N - 1)) - 1;
            double numerator = MathNet.Numerics.SpecialFunctions.BesselI0(beta * Math.Sqrt(1.0 - alpha * alpha));
            double denominator = MathNet.Numerics.SpecialFunctions.BesselI0(beta);
            return numerator / denominator;
        }

        private void button27_Click(object sender, EventArgs e)
        {
            // Selects Kaiser for the next export through the shared Config value that
            // button3_Click_2 reads.
            Config.TipoDeVentana = Config.FIR_KAISER;
        }

        /// <summary>
        /// Builds a correction filter from the measured response: inside the selected band it
        /// negates the clamped magnitude and/or phase, depending on the export-type combo, and
        /// leaves 0 dB and 0° outside it. It then windows the result with Blackman.
        /// </summary>
        public void Genera_Blackman(Respuesta r)
        {
            // Index -1 (nothing picked, for instance when the combo still shows its typed default
            // text) is treated like 2, "Mag + Phase".
            int seleccion = comboBoxTipoDeExportacion.SelectedIndex;



            Respuesta SegmentoDeRRespuestaParaProcesar = FirUtils.GenerarRespuestaInterpolada(r, numeroDeTapsGlobal / 2, LaFrecuenciaDeSampleo);

            int N = numeroDeTapsGlobal;

            int NClaveSimetriaFir = numeroDeTapsGlobal / 2; // Número de puntos de frecuencia


            Complex[] H = new Complex[NClaveSimetriaFir];

            // Datos del HMI
            double maxmag = (double)nMaxMag.Value;
            double minmag = (double)nMinMag.Value;
            double maxPhase = (double)nMaxPhase.Value;
            double minPhase = (double)nMinFase.Value;


            for (int k = 0; k < NClaveSimetriaFir; k++)
            {
                // Bins with no interpolated point get 0+0j, that is, complete rejection.
                if (k < SegmentoDeRRespuestaParaProcesar.Medicion.Count)
                {

                    // Forces the DC bin to 0 dB before clamping. This writes into the interpolated
                    // response object itself.
                    if (k == 0)
                        SegmentoDeRRespuestaParaProcesar.Medicion[k].MagnitudDB = 0;

                    double magnitude = SegmentoDeRRespuestaParaProcesar.Medicion[k].MagnitudDB;
                    double phase = SegmentoDeRRespuestaParaProcesar.Medicion[k].FaseGrados;
                    double freq = SegmentoDeRRespuestaParaProcesar.Medicion[k].Frecuencia;
                    
                    // Clamping happens before inversion. With limits +10/-12 dB, a +15 dB peak
                    // becomes +10 dB and then a -10 dB correction.
                    if (magnitude > maxmag) magnitude = maxmag;
                    if (magnitude < minmag) magnitude = minmag;
                    if (phase > maxPhase) phase = maxPhase;
                    if (phase < minPhase) phase = minPhase;

                    // Both band edges are exclusive. A bin exactly at the min or max frequency
                    // gets unity gain.
                    if ((FreqMinSeleccionada < freq) && (freq < FreqMaxSeleccionada))
                    {
                        if ((seleccion == -1) || (seleccion == 2))
                        {
                            // Invierte magnitud y fase
                            magnitude = -magnitude;
                            phase = -phase;
                        }
                        else if (seleccion == 0)
                        {
                            // Invierte solo la magnitud
                            magnitude = -magnitude;
                            phase = 0;
                        }
                        else if (seleccion == 1)
                        {
                            // Invierte solo la fase
                            magnitude = 0;
                            phase = -phase;
                        }


                    }
                    else
                    {
                        magnitude = 0;
                        phase = 0;

                    }

                    // Converts dB to linear amplitude. For example, -10 dB gives 10^(-0.5) ≈
                    // 0.316, and 0 dB gives 1.
                    double linearMagnitude = Math.Pow(10, magnitude / 20);
                    double phaseInRadians = phase * Math.PI / 180.0;

                    H[k] = Complex.FromPolarCoordinates(linearMagnitude, phaseInRadians);
                }
                else
                {
                    H[k] = new Complex(0, 0); // Fuera del rango, relleno con ceros
                }

            }



            //--- fin de ajustar magnitud

            Complex[] Hcompleto = new Complex[N];

            for (int k = 0; k < NClaveSimetriaFir; k++)
                Hcompleto[k] = H[k];

            // Bins N-1 down to N/2+1 get the conjugates of bins 1 to N/2-1, so the inverse
            // transform is real-valued.
            for (int k = 1; k < N / 2; k++)
                Hcompleto[N - k] = Complex.Conjugate(Hcompleto[k]);


            // Sets the midpoint bin N/2 and its partner N - N/2 (the same bin for an even N, the
            // next one for an odd N) to 1+0j after mirroring.
            Hcompleto[N / 2] = Hcompleto[N - N / 2] = new Complex(1, 0);

            Complex[] h = NaiveIDFTa(Hcompleto, N);


            //--- Paso 4: Reorganiza la respuesta al impulso (Fftshift)
            Complex[] h_shifted = new Complex[N];
            int halfN = N / 2;

            for (int i = 0; i < N; i++)
            {
                int newIdx = (i + halfN) % N;
                h_shifted[i] = h[newIdx];
            }


            // Aplicar ventana Blackman
            for (int k = 0; k < N; k++)
            {
                // Blackman weights are 0 at k=0 and k=N-1 (0.42-0.5+0.08) and reach 1 at the
                // centre k=(N-1)/2 (0.42+0.5+0.08).
                double window = 0.42 - 0.5 * Math.Cos(2 * Math.PI * k / (N - 1)) + 0.08 * Math.Cos(4 * Math.PI * k / (N - 1));
                h_shifted[k] *= window; // Aplicar la ventana Blackman
            }


            SaveFIRCoefficients2(h_shifted);

        }

        private void button28_Click(object sender, EventArgs e)
        {
            Config.TipoDeVentana = Config.FIR_BLACKMAN;
        }

        private void button30_Click(object sender, EventArgs e)
        {
            // Writes the current contents of the impulse field to a text file.
            Archivo.GuardarListaEnTxt(impulso);

        }

        private void button29_Click(object sender, EventArgs e)
        {

        }

        private void button31_Click(object sender, EventArgs e)
        {

            GenerarFiltroFIRDesdeRespuestaVENTANA_Kaiser2arbitraria_HPF(respuesta);
        }

        private void button32_Click(object sender, EventArgs e)
        {
            // Replaces the shared response with a generated 256-point parametric curve, then
            // repaints so the plot shows it.
            respuesta = FirUtils.GenerarRespuestaParametrico(256, LaFrecuenciaDeSampleo, 1000, -6, 2);

            pictureBoxRespuestas.Invalidate();
        }

        private void button33_Click(object sender, EventArgs e)
        {
            bool minimaFase = true;
            // Replaces the shared response with a generated high-pass curve that uses the tap
            // count, sample rate and the panel's frequency and dB/Oct slope. The minimum-phase
            // flag is on.
            respuesta = FirUtils.GenerarRespuestaLPF_HPFFir(numeroDeTapsGlobal, LaFrecuenciaDeSampleo, (double)numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.Value, (double)numericUpDownPendiente_hpf_PENDIENTE.Value, minimaFase);
            pictureBoxRespuestas.Invalidate();
        }

        private void numericUpDownNTAPS_ValueChanged(object sender, EventArgs e)
        {

        }

        private void button16_Click_1(object sender, EventArgs e)
        {

        }

        private void button34_Click(object sender, EventArgs e)
        {

            // Swaps the splash logo for the right-hand panel on the first import.
            this.pictureBoxIxvolixSaluda.Visible = false;

            this.panelDerecho.Visible = true;


            // Abre ventana para elegir archivo según el software de entrada
            int opcion = comboBoxSoftwareEntrada.SelectedIndex;

            // Index -1 (no selection) falls back to the SMAART reader. Indices 2 and 3 load
            // nothing, so the previous response is kept and only repainted.
            if (opcion == -1 || opcion == 0)
            {

                respuesta.Medicion = AbrirYLeerArchivoSmaart();
            }

            else if (opcion == 1)
            {
                // lo de abajo se abre el form del archivo rew
                MessageBox.Show("vamos al rew");

                respuesta.Medicion = AbrirYLeerArchivoRew();
            }
            pictureBoxRespuestas.Invalidate();
        }

        private void button3_Click_2(object sender, EventArgs e)
        {

            // Dispatches on the window chosen in comboBox5. A value that matches none of the four
            // constants exports nothing.
            if (Config.TipoDeVentana == Config.FIR_SIN_VENTANA)
            {
                Genera_Rectangular(respuesta);

            }
            else if (Config.TipoDeVentana == Config.FIR_BLACKMAN)
            {
                Genera_Blackman(respuesta);


            }
            else if (Config.TipoDeVentana == Config.FIR_KAISER)
            {
                Genera_Kaiser(respuesta);


            }
            else if (Config.TipoDeVentana == Config.FIR_HAMMING)
            {

                Genera_Hamming(respuesta);


            }

        }

        private void buttonBlackman_Click(object sender, EventArgs e)
        {

        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the item position (0 Hamming, 1 Blackman, 2 Kaiser, 3 Rectangular) directly.
            // Export picks a generator only when this number equals one of the Config constants.
            Config.TipoDeVentana = comboBox5.SelectedIndex;
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDownFS_ValueChanged(object sender, EventArgs e)
        {
            // Later interpolation and generation calls read this sample rate. Changing it does not
            // rebuild existing data.
            LaFrecuenciaDeSampleo = Convert.ToDouble(numericUpDownFS.Value);
        }

        private void TAPS_ValueChanged(object sender, EventArgs e)
        {
            // Integer division gives the half-length: 512 taps gives 256 coefficients, and 511
            // gives 255.
            numeroDeTapsGlobal = (int)TAPS.Value;

            numeroDeCoeficientes = (int)TAPS.Value / 2;

        }

        private void button19_Click_1(object sender, EventArgs e)
        {
            // Shows the About message box.
            MessageBox.Show(

                "a FIR mate is developed by Example Audio Labs partners:"

                + " Ana Pérez, Juan Gómez and Luis Díaz");
        }

        private void button16_Click_2(object sender, EventArgs e)
        {
            // Opens the site in the default browser with the platform's launcher: cmd start on
            // Windows, xdg-open on Linux, open on macOS. Other platforms do nothing, and launch
            // errors are reported in a message box.
            string url = "https://www.vendor.example/";

            try
            {
                if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("cmd", $"/c start {url}") { CreateNoWindow = true });
                else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
                    System.Diagnostics.Process.Start("xdg-open", url);
                else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
                    System.Diagnostics.Process.Start("open", url);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"No se pudo abrir el navegador: {ex.Message}");
            }
        }

        private void panel11_Paint(object sender, PaintEventArgs e)
        {

        }

        private void comboBoxTipoDeExportacion_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDownFreqMinima_ValueChanged(object sender, EventArgs e)
        {
            // activado blocks re-entry while this handler writes a corrected value back into the
            // control, which would raise ValueChanged again.
            if (activado == true)
            {

                FreqMinSeleccionada = (double)numericUpDownFreqMinima.Value;

                // Invalidate only queues a repaint, so the paint sees the values clamped below.
                pictureBoxRespuestas.Invalidate();



                // Frequencies below 20 Hz are raised to 20 Hz.
                if (FreqMinSeleccionada < 20)
                {
                    FreqMinSeleccionada = 20;
                    activado = false;
                    numericUpDownFreqMinima.Value = (decimal)FreqMinSeleccionada;
                    activado = true;
                }


                // Keeps the band at least 1000 Hz wide. With max at 16000, an entry of 15500
                // becomes 15000.
                if (FreqMinSeleccionada > FreqMaxSeleccionada - 1000)//que siempre exista al menos 1000hz de filtrado
                {
                    FreqMinSeleccionada = FreqMaxSeleccionada - 1000;
                    activado = false;
                    numericUpDownFreqMinima.Value = (decimal)FreqMinSeleccionada;
                    activado = true;

                }

            }
        }

        private void numericUpDownFreqMaxima_ValueChanged(object sender, EventArgs e)
        {


            // Uses the same activado guard as the minimum handler, so the write-backs below do not
            // recurse.
            if (activado == true)
            {

                FreqMaxSeleccionada = (double)numericUpDownFreqMaxima.Value;

                pictureBoxRespuestas.Invalidate();


                // The upper band edge is capped at 20000 Hz.
                if (FreqMaxSeleccionada > 20000)
                {
                    FreqMaxSeleccionada = 20000;
                    activado = false;
                    numericUpDownFreqMaxima.Value = (decimal)FreqMaxSeleccionada;
                    activado = true;
                }

                // With min at 30, any max below 1030 is raised to 1030.
                if (FreqMaxSeleccionada < FreqMinSeleccionada + 1000)
                {
                    FreqMaxSeleccionada = FreqMinSeleccionada + 1000;
                    activado = false;
                    numericUpDownFreqMaxima.Value = (decimal)FreqMaxSeleccionada;
                    activado = true;
                }



            }
        }
    }
}
