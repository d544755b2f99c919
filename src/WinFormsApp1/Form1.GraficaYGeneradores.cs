using MathNet.Numerics.IntegralTransforms;

namespace WinFormsApp1
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Plots magnitude (left axis, ±18 dB) and phase (right axis, ±180°) on a log-frequency
        /// axis from 20 Hz to 20 kHz. The margins and limits must match
        /// pictureBoxRespuestas_MouseMove, or the cursor readout drifts away from the curve.
        /// </summary>
        private void pictureBoxRespuestas_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            var mediciones = respuesta.Medicion;

            g.Clear(Color.Black);

            int leftLegend = 50;
            int rightLegend = 60;
            int topLegend = 20;
            int bottomLegend = 40;

            int width = pictureBoxRespuestas.Width - leftLegend - rightLegend;
            int height = pictureBoxRespuestas.Height - topLegend - bottomLegend;

            // === Ejes con leyendas ===
            Pen axisPen = new Pen(Color.White, 1);

            // Eje Y Magnitud (izquierda)
            g.DrawLine(axisPen, leftLegend, topLegend, leftLegend,
                pictureBoxRespuestas.Height - bottomLegend);

            // Eje X Magnitud (abajo)
            g.DrawLine(axisPen, leftLegend, pictureBoxRespuestas.Height - bottomLegend,
                leftLegend + width, pictureBoxRespuestas.Height - bottomLegend);

            // Eje Y Fase (derecha)
            int rightX = leftLegend + width + 20; // separación para Fase
            // The phase axis sits 20 px to the right of the plot area, inside the 60 px right
            // margin that holds its labels.
            g.DrawLine(axisPen, rightX, topLegend, rightX,
                pictureBoxRespuestas.Height - bottomLegend);

            // === Escalado ===
            double fMin = 20;
            double fMax = 20_000;
            double magMin = -18;
            double magMax = 18;
            double phaseMin = -180;
            double phaseMax = 180;

            // === Dibujo de Magnitud ===
            Pen pen = new Pen(Color.Lime, 2);
            for (int i = 0; i < mediciones.Count - 1; i++)
            {
                // A segment is drawn only when both of its endpoints are inside 20 Hz to 20 kHz.
                // This also keeps Math.Log10 away from zero or negative frequencies.
                if (mediciones[i].Frecuencia < fMin || mediciones[i].Frecuencia > fMax)
                    continue;
                if (mediciones[i + 1].Frecuencia < fMin || mediciones[i + 1].Frecuencia > fMax)
                    continue;

                // X position = log10(f/20) / log10(1000) × width. For example, 632 Hz gives
                // log10(31.6) ≈ 1.5, which is half of 3, so the point lands at mid-width.
                double x1 = leftLegend + Math.Log10(mediciones[i].Frecuencia / fMin) / Math.Log10(fMax / fMin) * width;
                // Magnitude is mapped linearly with +18 dB at the top. 0 dB falls at half height.
                // Values beyond ±18 dB are drawn outside the plot area without clipping.
                double y1 = topLegend + (magMax - mediciones[i].MagnitudDB) / (magMax - magMin) * height;

                double x2 = leftLegend + Math.Log10(mediciones[i + 1].Frecuencia / fMin) / Math.Log10(fMax / fMin) * width;
                double y2 = topLegend + (magMax - mediciones[i + 1].MagnitudDB) / (magMax - magMin) * height;

                // Skips segments whose endpoints are NaN, which comes from NaN readings in the
                // measurement data.
                if (!double.IsNaN(x1) && !double.IsNaN(y1) && !double.IsNaN(x2) && !double.IsNaN(y2))
                    g.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
            }

            // === Dibujo de Fase ===
            Pen penFase = new Pen(Color.Orange, 2);
            for (int i = 0; i < mediciones.Count - 1; i++)
            {
                if (mediciones[i].Frecuencia < fMin || mediciones[i].Frecuencia > fMax)
                    continue;
                if (mediciones[i + 1].Frecuencia < fMin || mediciones[i + 1].Frecuencia > fMax)
                    continue;

                double x1 = leftLegend + Math.Log10(mediciones[i].Frecuencia / fMin) / Math.Log10(fMax / fMin) * width;
                double y1 = topLegend + (phaseMax - mediciones[i].FaseGrados) / (phaseMax - phaseMin) * height;

                double x2 = leftLegend + Math.Log10(mediciones[i + 1].Frecuencia / fMin) / Math.Log10(fMax / fMin) * width;
                double y2 = topLegend + (phaseMax - mediciones[i + 1].FaseGrados) / (phaseMax - phaseMin) * height;

                if (!double.IsNaN(x1) && !double.IsNaN(y1) && !double.IsNaN(x2) && !double.IsNaN(y2))
                    g.DrawLine(penFase, (float)x1, (float)y1, (float)x2, (float)y2);
            }

            // === Leyendas y marcas ===
            double[] freqTicks = { 25, 50, 100, 200, 500, 1000, 2000, 5000, 10000 };
            Font font = new Font("Arial", 8);
            Brush textBrush = Brushes.White;
            Pen tickPen = new Pen(Color.Gray, 1);
            Pen gridPen = new Pen(Color.FromArgb(80, 255, 255, 255), 1);

            foreach (var tf in freqTicks)
            {
                if (tf < fMin || tf > fMax) continue;
                double xTick = leftLegend + Math.Log10(tf / fMin) / Math.Log10(fMax / fMin) * width;
                g.DrawLine(tickPen, (float)xTick, pictureBoxRespuestas.Height - bottomLegend,
                    (float)xTick, pictureBoxRespuestas.Height - bottomLegend + 5);

                // Values of 1000 Hz and above are shown in kHz. For example, 2000 becomes "2k" and
                // 10000 becomes "10k".
                string label = tf >= 1000 ? $"{tf / 1000:0.#}k" : $"{tf:0}";
                SizeF size = g.MeasureString(label, font);
                g.DrawString(label, font, textBrush, (float)(xTick - size.Width / 2),
                    pictureBoxRespuestas.Height - bottomLegend + 5);
            }

            double[] magTicks = { -12, -6, 0, 6, 12 };
            foreach (var t in magTicks)
            {
                double yTick = topLegend + (magMax - t) / (magMax - magMin) * height;
                g.DrawLine(tickPen, leftLegend - 5, (float)yTick, leftLegend, (float)yTick);
                string label = $"{t:0}";
                SizeF size = g.MeasureString(label, font);
                g.DrawString(label, font, textBrush, (float)(leftLegend - 5 - size.Width - 2),
                    (float)(yTick - size.Height / 2));
                g.DrawLine(gridPen, leftLegend, (float)yTick, leftLegend + width, (float)yTick);
            }

            double[] phaseTicks = { -180, -90, 0, 90, 180 };
            foreach (var t in phaseTicks)
            {
                double yTick = topLegend + (phaseMax - t) / (phaseMax - phaseMin) * height;
                g.DrawLine(tickPen, rightX, (float)yTick, rightX + 5, (float)yTick);
                string label = $"{t:0}°";
                SizeF size = g.MeasureString(label, font);
                g.DrawString(label, font, Brushes.Orange, rightX + 7,
                    (float)(yTick - size.Height / 2));
                g.DrawLine(gridPen, leftLegend, (float)yTick, leftLegend + width, (float)yTick);
            }

            // === Títulos de ejes ===
            g.DrawString("Magnitud (dB)", font, textBrush, 5, 5);
            g.DrawString("Fase (°)", font, Brushes.Orange, rightX, 5);


            // rango seleccionado
            Pen vpen = new Pen(Color.DeepSkyBlue, 2) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };

            // The selected-range markers are drawn only when the selection lies inside the plotted
            // 20 Hz to 20 kHz span.
            if (this.FreqMinSeleccionada >= fMin && this.FreqMinSeleccionada <= fMax)
            {
                double xMin = leftLegend + Math.Log10(FreqMinSeleccionada / fMin) / Math.Log10(fMax / fMin) * width;
                g.DrawLine(vpen, (float)xMin, topLegend, (float)xMin, pictureBoxRespuestas.Height - bottomLegend);
            }

            if (this.FreqMaxSeleccionada >= fMin && this.FreqMaxSeleccionada <= fMax)
            {
                double xMax = leftLegend + Math.Log10(FreqMaxSeleccionada / fMin) / Math.Log10(fMax / fMin) * width;
                g.DrawLine(vpen, (float)xMax, topLegend, (float)xMax, pictureBoxRespuestas.Height - bottomLegend);
            }

        }

        private void Form1_Load(object sender, EventArgs e)
        {
            programaYaHaPartido = true;
            this.Text = Config.version;

            activado = true;

        }

        private void button19_Click(object sender, EventArgs e)
        {
            Config.TipoDeVentana = Config.FIR_SIN_VENTANA;
        }

        public void Genera_Hamming(Respuesta r)
        {
            // Lee el índice seleccionado en el combo box,
            // -1=sin seleccion, 0=lowp, 1=highp, 2=bandp
            int tipoExportacion = comboBoxTipoDeExportacion.SelectedIndex;


            // Ahora llama a la función que devuelve las N+1 muestras interpoladas:
            // The interpolated response is requested with N/2 points at the current sample rate.
            // Each entry k then lines up with DFT bin k of an N-point transform.
            Respuesta rInterp = FirUtils.GenerarRespuestaInterpolada(r, this.numeroDeTapsGlobal / 2, this.LaFrecuenciaDeSampleo);

            int N = numeroDeTapsGlobal;
            int M = N / 2;

            // Creamos el arreglo H con M puntos
            System.Numerics.Complex[] H = new System.Numerics.Complex[M];


            double magMax = (double)this.nMaxMag.Value;
            double magMin = (double)this.nMinMag.Value;
            double phaseMax = (double)this.nMaxPhase.Value;
            double phaseMin = (double)this.nMinFase.Value;


            // Only the first M bins, DC up to just below Nyquist, are designed here. The upper
            // half of the spectrum is rebuilt by conjugate symmetry so that the IDFT comes out
            // real.
            for (int k = 0; k < M; k++)
            {
                if (k < rInterp.Medicion.Count)
                {
                    // DC is forced to 0 dB before clamping and inversion. Inside the selected band
                    // the inversion leaves it at 0 dB, giving unity gain, 10^0 = 1, at 0 Hz. This
                    // write changes the entry stored in rInterp.
                    if (k == 0)
                        rInterp.Medicion[k].MagnitudDB = 0;
                    double mag = rInterp.Medicion[k].MagnitudDB;
                    double fase = rInterp.Medicion[k].FaseGrados;
                    double frecuencia = rInterp.Medicion[k].Frecuencia;


                    // Clamping to the user's magnitude and phase limits happens before inversion.
                    // This bounds the correction. For example, a +20 dB peak with magMax = 12
                    // becomes -12 dB of correction, not -20 dB.
                    if (mag > magMax)
                        mag = magMax;
                    if (mag < magMin)
                        mag = magMin;

                    if (fase > phaseMax)
                        fase = phaseMax;
                    if (fase < phaseMin)
                        fase = phaseMin;

                    // Both range limits are exclusive, so a bin exactly at FreqMinSeleccionada or
                    // FreqMaxSeleccionada falls into the else branch and stays at unity gain.
                    if (this.FreqMinSeleccionada < frecuencia && frecuencia < this.FreqMaxSeleccionada)
                    {
                        // Index -1 or 2 inverts both magnitude and phase. Index 0 inverts
                        // magnitude only, with zero phase. Index 1 inverts phase only, with unity
                        // gain. Any other index matches no branch, so the clamped measured values
                        // are used without inversion.
                        if (tipoExportacion == -1 || tipoExportacion == 2)
                        {
                            mag = -mag;
                            fase = -fase;
                        }
                        else
                        if (tipoExportacion == 0)
                        {
                            mag = -mag;
                            fase = 0;
                        }
                        else
                        if (tipoExportacion == 1)
                        {
                            mag = 0;
                            fase = -fase;
                        }
                    }
                    else
                    {
                        // Outside the selected band the bin becomes 0 dB and 0°, which is 1 + 0j.
                        // Those frequencies pass through unchanged.
                        mag = 0; fase = 0;
                    }


                        // 1) Convertir el valor del eje Y (en dB) a una ganancia lineal (magnitud)
                        double magnitudLinear = Math.Pow(10.0, mag / 20.0);

                    // 2) Convertir la fase de grados a radianes
                    double faseEnRad = fase * Math.PI / 180.0;

                    // 3) Construir un número complejo en forma polar con esa magnitud y fase

                    H[k] = System.Numerics.Complex.FromPolarCoordinates(magnitudLinear, faseEnRad);

                  
                }
                else
                {
                    // Si no hay data, completar con 0
                    H[k] = new System.Numerics.Complex(0, 0);
                }
            }

            // Se arma el arreglo H de N puntos (hermitiano)
            System.Numerics.Complex[] Hfull = new System.Numerics.Complex[N];
            // 1) Las primeras M muestras (frecuencias positivas)
            for (int k = 0; k < M; k++)
                Hfull[k] = H[k];

            // 2) Simetría para las frecuencias negativas (reflejo del espectro)


                // H(N - m) = conj(H(m)) para m=1..(M-1)
                // e.g. Hfull[301] = conj(Hfull[299]), etc.
                for (int m = 1; m < N / 2; m++)
            {
                // Espectro simétrico por reflejo
                Hfull[N - m] = System.Numerics.Complex.Conjugate(Hfull[m]);
            }
            // Bin M (Nyquist for an even N) and its partner N - M (bin M + 1 for an odd N) are
            // forced to 1 + 0j after the mirror loop, which writes neither. Without this line they
            // would keep their default value, 0 + 0j.
            Hfull[M] = Hfull[N - M] = new System.Numerics.Complex(1.0, 0.0);


            // 3) Nyquist:
            // Para un espectro real, H(k=M) = 1 + 0j
            // Evita la discontinuidad del valor 0 + 0i.  Simetrica


            System.Numerics.Complex[] h = NaiveIDFTa(Hfull, N);






            // 4) Ventaneo de Hamming
            //   Se recorta el arreglo para 'desplazar' la parte real al centro
            System.Numerics.Complex[] hCentrado = new System.Numerics.Complex[N];
            // This is a circular rotation by N/2, so time zero of the IDFT output moves to the
            // middle of the array. For example, with N = 8, hCentrado[0] = h[4] and hCentrado[4] =
            // h[0].
            int desplazamiento = N / 2;

            for (int n = 0; n < N; n++)
            {
                int srcIndex = (n + desplazamiento) % N;
                // y[n] = x[n - N/2]
                hCentrado[n] = h[srcIndex];
            }

            // Desventanear (aplicar Hamming) directamente sobre los coeficientes reales

                    for (int k = 0; k < N; k++)
                    {
                        // The Hamming window runs from 0.08 at both ends to 1.0 at k = (N - 1)/2.
                        // The N - 1 denominator needs N > 1. For example, with N = 513, k = 256
                        // gives 0.54 + 0.46 = 1.0.
                        double window = 0.54 - 0.46 * Math.Cos(2 * Math.PI * k / (N - 1));
                        hCentrado[k] *= (window);
                    }
             
            // para solo filtro
            SaveFIRCoefficients2(hCentrado);
        }

        public void Genera_Rectangular(Respuesta r)
        {
            // Lee el índice seleccionado en el combo box,
            // -1=sin seleccion, 0=lowp, 1=highp, 2=bandp
            int tipoExportacion = comboBoxTipoDeExportacion.SelectedIndex;

            // Ahora llama a la función que devuelve las N+1 muestras interpoladas:
            Respuesta rInterp = FirUtils.GenerarRespuestaInterpolada(r, this.numeroDeTapsGlobal / 2, this.LaFrecuenciaDeSampleo);


            int N = numeroDeTapsGlobal;
            int M = N / 2;

            // Creamos el arreglo H con M puntos
            System.Numerics.Complex[] H = new System.Numerics.Complex[M];

            double magMax = (double)this.nMaxMag.Value;
            double magMin = (double)this.nMinMag.Value;
            double phaseMax = (double)this.nMaxPhase.Value;
            double phaseMin = (double)this.nMinFase.Value;
          

                // Same bin-by-bin construction as the Hamming variant: clamp, invert inside the
                // band, and use unity gain outside it.
                for (int k = 0; k < M; k++)
            {
                if (k < rInterp.Medicion.Count)
                {
                    // DC is fixed at 0 dB before inversion, so the DC bin keeps a gain of 1.
                    if (k == 0)
                    {
                        rInterp.Medicion[k].MagnitudDB = 0;
                    }

                    double mag = rInterp.Medicion[k].MagnitudDB;
                    double fase = rInterp.Medicion[k].FaseGrados;
                    double frecuencia = rInterp.Medicion[k].Frecuencia;
                    
                    if (mag > magMax)
                    {
                        mag = magMax;
                    }
                    if (mag < magMin)
                    {
                        mag = magMin;
                    }
                    if (fase > phaseMax)
                    {
                        fase = phaseMax;
                    }
                    if (fase < phaseMin)
                    {
                        fase = phaseMin;
                    }

                    // The band test is strict on both ends, so the boundary frequencies are left
                    // at unity gain.
                    if (this.FreqMinSeleccionada < frecuencia && frecuencia < this.FreqMaxSeleccionada)
                    {
                        // Index -1 or 2 inverts magnitude and phase, 0 inverts magnitude only, and
                        // 1 inverts phase only. Any other index leaves the clamped measurement as
                        // it is.
                        if (tipoExportacion == -1 || tipoExportacion == 2)
                        {
                            mag = -mag;
                            fase = -fase;
                        }
                        else
                        if (tipoExportacion == 0)
                        {
                            mag = -mag;
                            fase = 0;
                        }
                        else
                        if (tipoExportacion == 1)
                        {
                            mag = 0;
                            fase = -fase;
                        }
                    }
                    else
                    {
                        mag = 0; fase = 0;
                    }
                        // For example, a measured +6 dB inverted to -6 dB gives a linear gain of
                        // 10^(-0.3) ≈ 0.501.
                        double magnitudLinear = Math.Pow(10.0, mag / 20.0);

                            // 2) Convertir la fase de grados a radianes
                            double faseEnRad = fase * Math.PI / 180.0;

                            // 3) Construir un número complejo en forma polar con esa magnitud y fase

                         H[k] = System.Numerics.Complex.FromPolarCoordinates(magnitudLinear, faseEnRad);

                    
                }
                else
                {
                    // Si no hay data, completar con 0
                    H[k] = new System.Numerics.Complex(0, 0);
                }
            }

            // Se arma el arreglo H de N puntos (hermitiano)
            System.Numerics.Complex[] Hfull = new System.Numerics.Complex[N];
            // 1) Las primeras M muestras (frecuencias positivas)
            for (int k = 0; k < M; k++)
                Hfull[k] = H[k];

            // 2) Simetría para las frecuencias negativas (reflejo del espectro)
         

                // H(N - m) = conj(H(m)) para m=1..(M-1)
                // e.g. Hfull[301] = conj(Hfull[299]), etc.
                for (int m = 1; m < N / 2; m++)
            {
                // Espectro simétrico por reflejo
                Hfull[N - m] = System.Numerics.Complex.Conjugate(Hfull[m]);
               
            }
            // Bin M (Nyquist for an even N) and its partner N - M (bin M + 1 for an odd N) are
            // forced to 1 + 0j after the mirror loop, which writes neither.
            Hfull[M] = Hfull[N - M] = new System.Numerics.Complex(1.0, 0.0);
                // 3) Nyquist:
                // Para un espectro real, H(k=M) = 1 + 0j
                // Evita la discontinuidad del valor 0 + 0i.  Simetrica



                System.Numerics.Complex[] h = NaiveIDFTa(Hfull, N);






            // 4) Ventaneo rectangular
            //   Se recorta el arreglo para 'desplazar' la parte real al centro
            System.Numerics.Complex[] hCentrado = new System.Numerics.Complex[N];
            // Circular shift by N/2 to center the impulse. Multiplying by no window at all is the
            // rectangular window: the IDFT length alone truncates the response.
            int desplazamiento = N / 2;

            for (int n = 0; n < N; n++)
            {
                int srcIndex = (n + desplazamiento) % N;
                // y[n] = x[n - N/2]
                hCentrado[n] = h[srcIndex];
            }

            // solo filtro
            SaveFIRCoefficients2(hCentrado);

        }
        /// <summary>
        /// Designs coefficients straight from the raw measurement, with no clamping, no inversion,
        /// no frequency selection and no window. Entry k of r.Medicion is used as bin k directly.
        /// </summary>
        public void GenerarFiltroFIRDesdeRespuesta(Respuesta r)
        {
            //CREO H DE numTaps / 2
            int numTaps = numeroDeTapsGlobal;

            int numPuntos = numTaps / 2;

            System.Numerics.Complex[] H = new System.Numerics.Complex[numPuntos];

            for (int k = 0; k < numPuntos; k++)
            {
                // Bins past the end of the measurement are zero, so those frequencies get no
                // output.
                if (k < r.Medicion.Count)
                {
                    // 1) Tomamos magnitud y fase
                    double mag = r.Medicion[k].MagnitudDB;
                    double fase = r.Medicion[k].FaseGrados;

                    // 3) Convertir la ganancia en dB a un valor lineal:
                    //    magLinear = 10 ^ (mag/20)
                    double magLinear = Math.Pow(10.0, mag / 20.0);

                    // 4) Convertir la fase de grados a radianes:
                    double faseEnRad = fase * Math.PI / 180.0;

                    H[k] = System.Numerics.Complex.FromPolarCoordinates(magLinear, faseEnRad);
                }
                else
                {
                    // Si por algún motivo no hay suficiente data, completas con 0
                    H[k] = new System.Numerics.Complex(0, 0);
                }
            }
            // DC (bin 0) is overwritten with unity gain and zero phase.
            H[0] = new System.Numerics.Complex(1, 0);

            //CREO H CON SIMETRIA

            // 2) Clonamos H en un espectro de N puntos (hermitiano)
            System.Numerics.Complex[] Hfull = new System.Numerics.Complex[numTaps];
            // 2a) Copiamos la primera mitad
            for (int k = 0; k < numPuntos; k++)
            {
                Hfull[k] = H[k];
            }

            // 2b) Aplicamos la simetría para la segunda mitad

            for (int k = 1; k < numTaps / 2; k++)
            {
                // Espejo del espectro
                Hfull[numTaps - k] = System.Numerics.Complex.Conjugate(Hfull[k]);
            }

            // Haciendo el espejo necesito colocar a el espejo un 1 real positivo (y a su pareja,
            // la siguiente con numTaps impar)
            Hfull[numPuntos] = Hfull[numTaps - numPuntos] = new System.Numerics.Complex(1, 0);



            //IDFT sobre los numTaps puntos
            System.Numerics.Complex[] h = NaiveIDFTa(Hfull, numTaps);

            //Rotacion en el tiempo
            System.Numerics.Complex[] rotado = new System.Numerics.Complex[numTaps];

            int desplazamiento = numTaps / 2;

            for (int i = 0; i < numTaps; i++)
            {
                // Same N/2 circular rotation as in the other designers, which moves time zero to
                // the center.
                int indiceFuente = (i + desplazamiento) % numTaps;
                rotado[i] = h[indiceFuente];
            }

            // Guardar los coeficientes FIR en un archivo .txt
            SaveFIRCoefficients2(rotado);
        }
        /// <summary>
        /// Writes only the real part of each coefficient, one per line. If the dialog is cancelled,
        /// nothing is written.
        /// </summary>
        public void SaveFIRCoefficients2(System.Numerics.Complex[] h)
        {
            // Open a save file dialog
            SaveFileDialog saveFileDialog = new()
            {
                Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*",
                Title = "Guardar coeficientes FIR"
            };

            // Show the dialog and check if the user selected a file
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter writer = new(saveFileDialog.OpenFile()))
                    {
                        foreach (var coef in h)
                        {
                            // Guardar solo los coeficientes reales
                            writer.WriteLine(coef.Real.ToString("R", System.Globalization.CultureInfo.InvariantCulture));  // "R" asegura precisión completa
                        }
                    }

                    Console.WriteLine("Coeficientes FIR guardados exitosamente.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al guardar el archivo: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Inverse DFT done directly, with N² complex multiply-adds, so any N works, not only
        /// powers of two. The positive exponent and the division by N make it the inverse of the
        /// usual forward DFT. For example, N = 512 costs about 262,000 terms.
        /// </summary>
        public System.Numerics.Complex[] NaiveIDFTa(System.Numerics.Complex[] X, int N)
        {
            // Real or imaginary parts smaller than 1e-10 in absolute value are set to exactly
            // zero. This cleans up rounding residue, so a Hermitian input gives coefficients with
            // an imaginary part of exactly 0 where the residue stays below this tolerance.
            double epsilon = 1e-10; // tolerancia para considerar "cero"
            System.Numerics.Complex[] x = new System.Numerics.Complex[N];

            for (int n = 0; n < N; n++)
            {
                System.Numerics.Complex sum = new System.Numerics.Complex(0, 0);
                for (int k = 0; k < N; k++)
                {
                    double angle = 2.0 * Math.PI * k * n / N;
                    System.Numerics.Complex term = new System.Numerics.Complex(Math.Cos(angle), Math.Sin(angle));
                    sum += X[k] * term;
                }
                // Dividing by N makes an all-ones spectrum give a unit impulse, x[0] = 1, instead
                // of N.
                x[n] = sum / N;

                // Aplicar filtro de ruido numérico
                if (Math.Abs(x[n].Real) < epsilon) x[n] = new System.Numerics.Complex(0, x[n].Imaginary);
                if (Math.Abs(x[n].Imaginary) < epsilon) x[n] = new System.Numerics.Complex(x[n].Real, 0);
            }

            return x;
        }


        private void button20_Click(object sender, EventArgs e)
        {
            double frecuenciaInput = (double)this.numericUpDownFrecuencia1.Value;
            double magnInput = respuesta.GetNivelEn(frecuenciaInput);
          
        }

        /// <summary>
        /// Dado un valor x que está entre x0 y x1, devuelve el correspondiente
        /// valor interpolado entre y0 y y1.
        /// </summary>
        /// <param name="x"> Ej: frecuenciaEjeX</param>
        /// <param name="x0"> Ej frecuenciaBajo</param>
        /// <param name="x1"> Ej frecuenciaAlto</param>
        /// <param name="y0"> Ej valorBajo</param>
        /// <param name="y1"> Ej valorAlto</param>
        /// <returns>El valor interpolado</returns>
        public double InterpolarLineal(double x, double x0, double x1, double y0, double y1)
        {
            // Si X está fuera del rango [x0..x1], devolvés el extremo correspondiente
            if (x <= x0) return y0;
            // Whenever x0 == x1, one of the two range checks above always returns first, so the
            // division below never sees a zero width.
            if (x >= x1) return y1;
            // Caso general: interpolación lineal
            return y0 + (y1 - y0) * (x - x0) / (x1 - x0);
        }

        /// <summary>
        /// Inverts the Paint mapping to read frequency, level and phase under the cursor. The
        /// margins and limits here must stay equal to those in pictureBoxRespuestas_Paint.
        /// </summary>
        private void pictureBoxRespuestas_MouseMove(object sender, MouseEventArgs e)
        {
            // === Márgenes (deben coincidir con tu paint) ===
            int leftMargin = 50;
            int rightMargin = 60;
            int topMargin = 20;
            int bottomMargin = 40;

            // === Tamaño del área de dibujo ===
            int width = pictureBoxRespuestas.Width - leftMargin - rightMargin;
            int height = pictureBoxRespuestas.Height - topMargin - bottomMargin;

            // === Límites (mismos que en Paint) ===
            double fMin = 20;      // Hz
            double fMax = 20_000;  // Hz
            double magMin = -18;   // dB
            double magMax = 18;    // dB
            double phaseMin = -180; // grados
            double phaseMax = 180;  // grados

         

            // === Coordenadas del mouse ===
            int mouseX = e.X;
            int mouseY = e.Y;

            // Verificar si está dentro del área válida
            if (mouseX < leftMargin || mouseX > leftMargin + width ||
                mouseY < topMargin || mouseY > topMargin + height)
            {
                // Outside the plot area the stored values are zeroed, but the text boxes keep
                // their last readout.
                frecuenciaMove = nivelMove = faseMove = 0;
                return;
            }

            // === Invertir escalado logarítmico para frecuencia ===
            double xNorm = (double)(mouseX - leftMargin) / width; // 0 → 1
            // Inverse of the log mapping: f = 20 × 1000^xNorm. For example, xNorm = 0.5 gives
            // about 632 Hz.
            frecuenciaMove = fMin * Math.Pow(fMax / fMin, xNorm);

            // === Invertir escalado lineal para magnitud ===
            double yNorm = (double)(mouseY - topMargin) / height; // 0 → 1
            // The same vertical fraction serves both scales. For example, yNorm = 0.25 gives +9 dB
            // and +90°.
            nivelMove = magMax - yNorm * (magMax - magMin);

            // === Invertir escalado lineal para fase ===
            faseMove = phaseMax - yNorm * (phaseMax - phaseMin);



            textBoxFreq2.Text = (Math.Round(frecuenciaMove * 10.0) / 10.0).ToString();


            // The text boxes show the measured response at the cursor frequency, not the cursor's
            // Y position.
            double valor = respuesta.GetNivelEn(frecuenciaMove);
            textBoxmag2.Text = (Math.Round(valor * 10.0) / 10.0).ToString();
            valor = respuesta.GetFaseEn(frecuenciaMove);
            textboxfase2.Text = (Math.Round(valor * 10.0) / 10.0).ToString();
        }

        private void button18_Click(object sender, EventArgs e)
        {
            GeneraModificacionDe5Magnitudes();
        }

        private void button17_Click(object sender, EventArgs e)
        {
            GeneraModificacionDe5MagnitudesY5Fases();
        }

        private void actualizaXImpulso()
        {
        }

        /// <summary>
        /// Clears the surface once, then draws magnitude first and phase second, so the phase curve
        /// is painted on top.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            
            Graphics g = e.Graphics;
          
            g.Clear(Color.Black);

            g= DibujarMagnitud(g);
            g=DibujarFase(g);
        }

        /// <summary>
        /// Draws with pictureBoxRespuestas dimensions even when g belongs to a different control.
        /// Both controls need the same size for the plot to fit.
        /// </summary>
        private Graphics DibujarMagnitud(Graphics g)
        {
            var mediciones = respuesta.Medicion;
            // === Márgenes para las leyendas ===
            int leftLegend = 50;
            int rightLegend = 60;
            int topLegend = 20;
            int bottomLegend = 40;

            int width = pictureBoxRespuestas.Width - leftLegend - rightLegend;
            int height = pictureBoxRespuestas.Height - topLegend - bottomLegend;

            // === Ejes ===
            Pen axisPen = new Pen(Color.White, 1);
            g.DrawLine(axisPen, leftLegend, topLegend, leftLegend, pictureBoxRespuestas.Height - bottomLegend); // Eje Y
            g.DrawLine(axisPen, leftLegend, pictureBoxRespuestas.Height - bottomLegend,
                leftLegend + width, pictureBoxRespuestas.Height - bottomLegend); // Eje X

            // === Escalado ===
            double fMin = 20;
            double fMax = 20_000;
            double magMin = -18;
            double magMax = 18;

            Pen pen = new Pen(Color.Lime, 1);

            // === Dibujar líneas entre mediciones consecutivas ===
            for (int i = 0; i < mediciones.Count - 1; i++)
            {
                double freq = mediciones[i].Frecuencia;
                double mag = mediciones[i].MagnitudDB;

                // Saltar puntos fuera del rango
                if (freq < fMin || freq > fMax) continue;

                // Calcular posición X,Y de este punto
                double xPos = leftLegend + Math.Log10(freq / fMin) /
                              Math.Log10(fMax / fMin) * width;
                double yPos = topLegend + (magMax - mag) /
                              (magMax - magMin) * height;

                // Saltar si es NaN
                if (double.IsNaN(xPos) || double.IsNaN(yPos)) continue;


                // Siguiente punto, si también está dentro del rango
                double freqNext = mediciones[i + 1].Frecuencia;
                double magNext = mediciones[i + 1].MagnitudDB;
                // This segment check runs after the current point, so both ends must be inside 20
                // Hz to 20 kHz before a line is drawn.
                if (freqNext < fMin || freqNext > fMax) continue;

                double xNext = leftLegend +
                               Math.Log10(freqNext / fMin) /
                               Math.Log10(fMax / fMin) * width;
                double yNext = topLegend + (magMax - magNext) / (magMax - magMin) * height;

                // Saltar si es NaN
                if (double.IsNaN(xNext) || double.IsNaN(yNext)) continue;

                // Dibujar línea entre los dos puntos
                g.DrawLine(pen, (float)xPos, (float)yPos, (float)xNext, (float)yNext);
            }

            // === Marcas en los ejes ===
            double[] freqTicks = { 25, 50, 100, 200, 500, 1000, 2000, 5000, 10000 };
            double[] magTicks = { -12, -6, 0, 6, 12 };

            Font font = new Font("Arial", 8);
            Brush textBrush = Brushes.White;
            Pen tickPen = new Pen(Color.Gray, 1);
            Pen gridPen = new Pen(Color.FromArgb(80, 255, 255, 255), 1);

            // Eje X
            foreach (var tf in freqTicks)
            {
                if (tf < fMin || tf > fMax) continue;
                double xTick = leftLegend + Math.Log10(tf / fMin) / Math.Log10(fMax / fMin) * width;
                g.DrawLine(tickPen, (float)xTick, pictureBoxRespuestas.Height - bottomLegend, (float)xTick, pictureBoxRespuestas.Height - bottomLegend + 5);
                string label = tf >= 1000 ? $"{tf / 1000:0.#}k" : $"{tf:0}";
                SizeF size = g.MeasureString(label, font);
                g.DrawString(label, font, textBrush, (float)(xTick - size.Width / 2), pictureBoxRespuestas.Height - bottomLegend + 5);
            }

            // Eje Y
            foreach (var t in magTicks)
            {
                double yTick = topLegend + (magMax - t) / (magMax - magMin) * height;
                g.DrawLine(tickPen, leftLegend - 5, (float)yTick, leftLegend, (float)yTick);
                string label = $"{t:0}";
                SizeF size = g.MeasureString(label, font);
                g.DrawString(label, font, textBrush, (float)(leftLegend - 5 - size.Width - 2), (float)(yTick - size.Height / 2));
                g.DrawLine(gridPen, leftLegend, (float)yTick, leftLegend + width, (float)yTick); // línea horizontal difusa
            }

            g.DrawString("Magnitud (dB)", font, textBrush, 5, 5);


            return g;
        }

        private Graphics DibujarFase(Graphics g)
        {
            var mediciones = respuesta.Medicion;
            // === Márgenes para las leyendas ===
            int leftLegend = 50;
            int rightLegend = 60;
            int topLegend = 20;
            int bottomLegend = 40;

            int width = pictureBoxRespuestas.Width - leftLegend - rightLegend;
            int height = pictureBoxRespuestas.Height - topLegend - bottomLegend;

            // The phase axis x-position, 20 px right of the plot area, must match the one used in
            // DibujarMagnitud's layout for the labels to line up.
            int rightX = leftLegend + width + 20; // separación para Fase

            // === Escalado ===

            double fMin = 20;
            double fMax = 20_000;
           
            double phaseMin = -180;
            double phaseMax = 180;

            // === Ejes ===
            Pen axisPen = new Pen(Color.White, 1);


            g.DrawLine(axisPen, rightX, topLegend, rightX, pictureBoxRespuestas.Height - bottomLegend);

            Pen pen = new Pen(Color.Orange, 1);

            // === Dibujar líneas entre mediciones consecutivas ===
            for (int i = 0; i < mediciones.Count - 1; i++)
            {
                double freq = mediciones[i].Frecuencia;
                double phase = mediciones[i].FaseGrados;

                // Saltar puntos fuera del rango
                if (freq < fMin || freq > fMax) continue;

                // Calcular posición X,Y de este punto
                double xPos = leftLegend + Math.Log10(freq / fMin) /
                              Math.Log10(fMax / fMin) * width;
                double yPos = topLegend + (phaseMax - phase) /
                              (phaseMax - phaseMin) * height;

                // Saltar si es NaN
                if (double.IsNaN(xPos) || double.IsNaN(yPos)) continue;


                // Siguiente punto, si también está dentro del rango
                double freqNext = mediciones[i + 1].Frecuencia;
                double phaseNext = mediciones[i + 1].FaseGrados;
                if (freqNext < fMin || freqNext > fMax) continue;

                double xNext = leftLegend +
                               Math.Log10(freqNext / fMin) /
                               Math.Log10(fMax / fMin) * width;
                double yNext = topLegend + (phaseMax - phaseNext) / (phaseMax - phaseMin) * height;

                // Saltar si es NaN
                if (double.IsNaN(xNext) || double.IsNaN(yNext)) continue;

                // Dibujar línea entre los dos puntos
                g.DrawLine(pen, (float)xPos, (float)yPos, (float)xNext, (float)yNext);
            }

            // === Marcas en los ejes ===
            double[] phaseTicks = { -180, -90, 0, 90, 180 };

            Font font = new Font("Arial", 8);
            Pen tickPen = new Pen(Color.Gray, 1);
            Pen gridPen = new Pen(Color.FromArgb(80, 255, 255, 255), 1);

          

            // Eje Y (fase a la derecha)
            foreach (var t in phaseTicks)
            {
                double yTick = topLegend + (phaseMax - t) / (phaseMax - phaseMin) * height;
                g.DrawLine(tickPen, rightX, (float)yTick, rightX + 5, (float)yTick);

                string label = $"{t:0}°";
                SizeF size = g.MeasureString(label, font);
                g.DrawString(label, font, Brushes.Orange, rightX + 7, (float)(yTick - size.Height / 2));
                g.DrawLine(gridPen, leftLegend, (float)yTick, leftLegend + width, (float)yTick);
            }

          
            g.DrawString("Fase (°)", font, Brushes.Orange, rightX, 5);
            return g;
        }

        private void button20_Click_1(object sender, EventArgs e)
        {
            DFTdelImpulso3(LaFrecuenciaDeSampleo);
        }

        private void muestraRespuestasFlotantes()
        {
           
        }

        private void pictureBoxRespuestas_Click(object sender, EventArgs e)
        {
            // Copies the last hover readout. If the last move was outside the plot, the values are
            // zeros.
            frecuenciaClick = frecuenciaMove;
            faseClick = faseMove;
            nivelClick = nivelMove;
            this.textBoxFrecuencia3.Text = this.textBoxFreq2.Text;
            this.textBoxMagMemoria.Text = this.textBoxmag2.Text;
            this.textBoxFaseMemoria.Text = this.textboxfase2.Text;
          
        }
        private void button22_Click(object sender, EventArgs e)
        {
            // decimal.Parse throws on empty or non-numeric text. It also uses the current culture,
            // which matches the ToString used to fill these boxes. Setting Value outside a
            // control's Minimum or Maximum throws as well.
            this.numericUpDownFrecuencia1.Value = decimal.Parse(textBoxFrecuencia3.Text);
            this.numericUpDownMag1.Value = decimal.Parse(textBoxMagMemoria.Text);
            this.numericUpDownFase1.Value = decimal.Parse(textBoxFaseMemoria.Text);
        }

        private void button3_Click_1(object sender, EventArgs e)
        {
            Config.TipoDeVentana = Config.FIR_HAMMING;
        }

        public void Genera_Kaiser(Respuesta r)
        {
            // Lee el índice seleccionado en el combo box,
            // -1=sin seleccion, 0=lowp, 1=highp, 2=bandp
            int tipoExportacion = comboBoxTipoDeExportacion.SelectedIndex;

            // Ahora llama a la función que devuelve las N+1 muestras interpoladas:
            // The interpolated response has N/2 points, so each index k matches FFT bin k for this
            // sample rate.
            Respuesta rInterp = FirUtils.GenerarRespuestaInterpolada(r, this.numeroDeTapsGlobal / 2, this.LaFrecuenciaDeSampleo);

            int N = numeroDeTapsGlobal;
            int M = N / 2;

            // Creamos el arreglo H con M puntos
            System.Numerics.Complex[] H = new System.Numerics.Complex[M];


            double magMax = (double)this.nMaxMag.Value;
            double magMin = (double)this.nMinMag.Value;
            double phaseMax = (double)this.nMaxPhase.Value;
            double phaseMin = (double)this.nMinFase.Value;


            for (int k = 0; k < M; k++)
            {
                if (k < rInterp.Medicion.Count)
                {
                    // DC is set to 0 dB so the correction keeps unity gain at 0 Hz inside the
                    // band.
                    if (k == 0)
                        rInterp.Medicion[k].MagnitudDB = 0;
                    double mag = rInterp.Medicion[k].MagnitudDB;
                    double fase = rInterp.Medicion[k].FaseGrados;
                    double frecuencia = rInterp.Medicion[k].Frecuencia;


                    if (mag > magMax)
                        mag = magMax;
                    if (mag < magMin)
                        mag = magMin;

                    if (fase > phaseMax)
                        fase = phaseMax;
                    if (fase < phaseMin)
                        fase = phaseMin;

                    // Boundary frequencies fail this strict test and stay at 1 + 0j.
                    if (this.FreqMinSeleccionada < frecuencia && frecuencia < this.FreqMaxSeleccionada)
                    {
                        // Index -1 or 2 inverts both magnitude and phase, 0 inverts magnitude
                        // only, and 1 inverts phase only. Other indices keep the clamped
                        // measurement.
                        if (tipoExportacion == -1 || tipoExportacion == 2)
                        {
                            mag = -mag;
                            fase = -fase;
                        }
                        else
                        if (tipoExportacion == 0)
                        {
                            mag = -mag;
                            fase = 0;
                        }
                        else
                        if (tipoExportacion == 1)
                        {
                            mag = 0;
                            fase = -fase;
                        }
                    }
                    else
                    {
                        mag = 0; fase = 0;
                    }


                    // 1) Convertir el valor del eje Y (en dB) a una ganancia lineal (magnitud)
                    double magnitudLinear = Math.Pow(10.0, mag / 20.0);

                    // 2) Convertir la fase de grados a radianes
                    double faseEnRad = fase * Math.PI / 180.0;

                    // 3) Construir un número complejo en forma polar con esa magnitud y fase

                    H[k] = System.Numerics.Complex.FromPolarCoordinates(magnitudLinear, faseEnRad);


                }
                else
                {
                    // Si no hay data, completar con 0
                    H[k] = new System.Numerics.Complex(0, 0);
                }
            }

            // Se arma el arreglo H de N puntos (hermitiano)
            System.Numerics.Complex[] Hfull = new System.Numerics.Complex[N];
            // 1) Las primeras M muestras (frecuencias positivas)
            for (int k = 0; k < M; k++)
                Hfull[k] = H[k];

            // 2) Simetría para las frecuencias negativas (reflejo del espectro)


            // H(N - m) = conj(H(m)) para m=1..(M-1)
            // e.g. Hfull[301] = conj(Hfull[299]), etc.
            for (int m = 1; m < N / 2; m++)
            {
                // Espectro simétrico por reflejo
                Hfull[N - m] = System.Numerics.Complex.Conjugate(Hfull[m]);
                // This assignment to bin M (Nyquist for an even N) and its partner N - M (bin
                // M + 1 for an odd N) runs on every pass of the mirror loop. Only the final write
                // matters, and it leaves both at 1 + 0j before the IDFT.
                Hfull[M] = Hfull[N - M] = new System.Numerics.Complex(1.0, 0.0);
            }


            // 3) Nyquist:
            // Para un espectro real, H(k=M) = 1 + 0j
            // Evita la discontinuidad del valor 0 + 0i.  Simetrica


            System.Numerics.Complex[] h = NaiveIDFTa(Hfull, N);






            // 4) Centrado antes del ventaneo Kaiser
            //   Se recorta el arreglo para 'desplazar' la parte real al centro
            System.Numerics.Complex[] hCentrado = new System.Numerics.Complex[N];
            // Circular shift by N/2 so the main peak sits in the middle, where the window is
            // largest.
            int desplazamiento = N / 2;

            for (int n = 0; n < N; n++)
            {
                int srcIndex = (n + desplazamiento) % N;
                // y[n] = x[n - N/2]
                hCentrado[n] = h[srcIndex];
            }

            // Desventanear (aplicar Kaiser) directamente sobre los coeficientes reales
            double beta = 5.0; // Parámetro de Kaiser
            // Kaiser window with beta = 5. A larger beta lowers the sidelobes and widens the main
            // lobe.
            for (int k = 0; k < N; k++)
            {
                double window = KaiserWindow(k, N, beta);
                hCentrado[k] *= window; // Aplicar ventana
            }
            SaveFIRCoefficients2(hCentrado);
        }
    }
}
