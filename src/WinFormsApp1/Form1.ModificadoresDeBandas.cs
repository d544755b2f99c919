/*
 * Loads frequency-response data from Smaart and REW text files through file dialogs, writes the
 * samples of a PIR file to a text file, and builds FIR impulse responses by editing a frequency
 * spectrum. Each spectrum routine fills a 256-bin half spectrum with 1+0i and overwrites a window
 * of bins around chosen frequencies with magnitude and phase taken from the form's numeric
 * controls. It then mirrors that half with complex conjugates into p = numeroDeTapsGlobal bins,
 * resets bin p/2 to 1+0i, runs NaiveIDFT, rotates the result by p/2 and passes it to
 * SaveFIRCoefficients. All these routines share numeroDeTapsGlobal, LaFrecuenciaDeSampleo and the
 * numericUpDown controls. Bands are applied in order, so a later band overwrites any bin an
 * earlier band already set. Only the combined magnitude-and-phase routine also refills the impulso
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http.Json;
using System.Text.Json;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Numerics;
using MathNet.Numerics.IntegralTransforms;
using WinFormsApp1;

namespace WinFormsApp1
{
    public partial class Form1 : Form
    {
        //
        // --------------- Métodos de E/S de archivos (Smaart, REW) ---------------
        //

        /// <summary>
        /// Invoca un cuadro de diálogo para elegir un archivo Smaart (.txt),
        /// lo lee y devuelve la lista de FreqMagPhase, o lista vacía si falla.
        /// </summary>
        public static List<FreqMagPhase> AbrirYLeerArchivoSmaart()
        {
            // The dialog is disposed when the using block ends. If the user cancels, nothing is
            // read and execution falls through to the empty list at the end of the method.
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Both filter entries lead to the same parser. The filter only limits which files
                // the dialog lists.
                dlg.Filter = "Archivos de texto (*.txt)|*.txt|Todos los archivos (*.*)|*.*";
                dlg.Title = "Selecciona archivo de respuesta frecuencial";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Parsing is left to CargarDesdeArchivoASCII_Smaart. Unlike the REW reader
                        // below, this one returns the magnitudes exactly as read, with no shift to
                        // 0 dB.
                        List<FreqMagPhase> datos = CargarDesdeArchivoASCII_Smaart(dlg.FileName);
                        return datos;
                    }
                    catch (Exception ex)
                    {
                        // Any exception from reading or parsing is shown to the user instead of
                        // being passed on, and the method then returns an empty list. Callers
                        // should check Count rather than catch exceptions.
                        MessageBox.Show("Error al leer el archivo:\n" + ex.Message,
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // This is reached on Cancel or after an error. Callers get an empty list here, never
            // null.
            return new List<FreqMagPhase>();
        }

        /// <summary>
        /// Invoca un cuadro de diálogo para elegir un archivo exportado por REW (.txt),
        /// lo lee y normaliza de tal forma que su cresta máxima quede en 0 dB.
        /// </summary>
        public static List<FreqMagPhase> AbrirYLeerArchivoRew()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Rew Text Impulse File (*.txt)|*.txt|Todos los archivos (*.*)|*.*";
                dlg.Title = "Select your format";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // After CargarDesdeArchivoASCII_rew2 parses the file, the list is shifted
                        // in place before it is returned.
                        List<FreqMagPhase> datosRew = CargarDesdeArchivoASCII_rew2(dlg.FileName);

                        // Normalizar para que el máximo quede en 0 dB
                        if (datosRew.Count > 0)
                        {
                            // The Count check protects Max, which throws InvalidOperationException
                            // on an empty sequence. Subtracting the peak moves every point by the
                            // same amount: a peak of -3 dB and a point at -10 dB end at 0 dB and
                            // -7 dB. The FreqMagPhase items themselves are changed, not copies.
                            double maxMagnitud = datosRew.Max(p => p.MagnitudDB);
                            foreach (FreqMagPhase item in datosRew)
                                item.MagnitudDB -= maxMagnitud;
                        }
                        return datosRew;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error al leer el archivo:\n" + ex.Message,
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // An error during reading or normalizing gives the caller an empty list
                        // instead of an exception.
                        return new List<FreqMagPhase>();
                    }
                }
            }
            // This is reached only when the dialog is not closed with OK.
            return new List<FreqMagPhase>();
        }

        //
        // --------------- Manejo del evento de un botón: leer PIR y escribir texto ---------------
        //

        private void button11_Click(object sender, EventArgs e)
        {
            // Primero leemos un PIR con OpenFileDialog
            PirFile pirFile = new PirFile();
            // The dialog is created before the using statement and then aliased as dlg, so the
            // using block disposes this same instance.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "PIR files (*.pir)|*.pir|All files (*.*)|*.*";
            openFileDialog.Title = "Seleccionar archivo PIR";

            using (OpenFileDialog dlg = openFileDialog)
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // ReadFromFile is not wrapped in try/catch here, so a failure to read the PIR
                    // file propagates out of the click handler.
                    pirFile = PirFile.ReadFromFile(dlg.FileName);
                    // The summary appears only after a successful read and shows the values that
                    // PirFile parsed.
                    MessageBox.Show(
                        $"Archivo leído: {dlg.FileName}\n" +
                        $"Muestras: {pirFile.Length}\n" +
                        $"Sample Rate: {pirFile.SampleRate} Hz\n" +
                        $"Texto usuario: {pirFile.InfoText}"
                    );
                }

                // Guardar las muestras del PIR en texto plano
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // The save dialog is shown whether or not a PIR file was opened. After a Cancel
                // above, it writes the samples of the PirFile constructed at the top of the
                // handler.
                saveFileDialog.Filter = "Archivo de texto (*.txt)|*.txt";
                saveFileDialog.Title = "Guardar muestras";
                saveFileDialog.FileName = "pirData.txt";

                using (SaveFileDialog save = saveFileDialog)
                {
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        // Each sample goes on its own line in G17 format. Seventeen significant
                        // digits are enough to turn a double into text and back without changing
                        // its value.
                        var lines = pirFile.PirData
                                           .Select(x => x.ToString("G17"))
                                           .ToArray();
                        // WriteAllLines replaces any existing file at the chosen path.
                        File.WriteAllLines(save.FileName, lines);
                        MessageBox.Show("Archivo guardado correctamente.");
                    }
                }
            }
        }

        //
        // --------------- Funciones para cálculo FIR y modificar frecuencias ---------------
        //

        /// <summary>
        /// Calcula el índice de la frecuencia targetFreq en la DFT de tamaño numTaps,
        /// asumiendo frecuencia de muestreo fs.
        /// </summary>
        private static int getIndiceDeFrecuencia(double targetFreq, double fs, int numTaps)
        {
            // This is the bin spacing of a DFT with numTaps points at rate fs. With fs = 48000 and
            // numTaps = 512 it is 93.75 Hz, so 1000 Hz gives 1000 / 93.75 = 10.67, which rounds to
            // bin 11.
            double freqStep = fs / numTaps;
            // Math.Round rounds halves to even by default, so an exact .5 goes to the even bin. No
            // lower bound is applied: a negative frequency gives a negative index, which the
            // callers' j >= 0 checks skip.
            int index = (int)Math.Round(targetFreq / freqStep);
            // The clamp keeps the index inside the full DFT, not inside the 256-bin half spectrum,
            // so callers still filter with j < fftSizeMedio.
            if (index >= numTaps) index = numTaps - 1;
            return index;
        }

        /// <summary>
        /// Retorna un complejo (Re+iIm) a partir de magnitude y fase en grados.
        /// </summary>
        public System.Numerics.Complex getComplexDesdeMagFase(double magnitud, double faseGrados)
        {
            // Degrees are converted to radians, then polar form to rectangular form. Magnitude 1
            // at 90 degrees gives about 0+1i; at -90 degrees it gives about 0-1i.
            double faseRadianes = faseGrados * Math.PI / 180.0;
            System.Numerics.Complex nuevo = Complex.FromPolarCoordinates(magnitud, faseRadianes);
            return nuevo;
        }

        /// <summary>
        /// Modifica cinco bandas (magnitud + fase) alrededor de 5 frecuencias,
        /// luego reconstruye espectro COMPLEJO con simetría hermítica y hace IDFT.
        /// </summary>
        private void GeneraModificacionDe5MagnitudesY5Fases()
        {
            // numeroDeTapsGlobal is both the divisor for bin spacing and the IDFT length p. The
            // copy step below writes bins 0 to 255 into an array of length p, so a p below 256
            // throws IndexOutOfRangeException.
            int numeroDeTaps = numeroDeTapsGlobal;
            // The half spectrum is fixed at 256 bins whatever p is. With p = 512, these bins plus
            // their mirror fill every bin of the full spectrum except 256.
            int fftSizeMedio = 256;
            // The sampling rate is read once, and all five bands map their frequencies to bins
            // with this value.
            double frecuenciaDeSampleo = LaFrecuenciaDeSampleo;

            // Espectro (0..255)
            System.Numerics.Complex[] espectroComplex = new System.Numerics.Complex[fftSizeMedio];

            // p is another name for numeroDeTaps. It is the length of the full spectrum, of the
            // IDFT result and of the rotated impulse.
            int p = numeroDeTaps;

            // Valor por defecto 1+0i en todas las frecuencias
            for (int i = 0; i < fftSizeMedio; i++)
            {
                // 1+0i is a flat, zero-phase response, so bins outside every band pass unchanged
                // at 0 dB and 0 degrees.
                espectroComplex[i] = new System.Numerics.Complex(1.0, 0.0);
            }

            int indiceCentralFrecuencia_x = 0;
            // numericUpDownSuavizado1 sets one window width for all five bands. Integer division
            // gives the half-width: 5 or 4 both give 2, so the window covers center-2 to center+2.
            // A value of 0 or 1 gives half-width 0, and only the center bin changes.
            int numM = (int)numericUpDownSuavizado1.Value; // Ancho total
            int numeroDeElementosADiferenciarEnTotal_N = numM / 2; // Mitad a cada lado

            //
            // 1) Modificamos la primera "banda"
            //
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia1.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 1 reads its gain in dB and its phase in degrees from the first pair of
            // controls.
            double magnitudEnDB_x = (double)numericUpDownMag1.Value;
            double faseEnGrados_x = (double)numericUpDownFase1.Value;

            // Bins outside 0 to 255 are skipped by the check below. A band near 0 Hz, or past the
            // half spectrum, is cut off rather than wrapped around.
            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N;
                 j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N;
                 j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    // This raised-cosine weight is 1 at the center and 0 at center±N; with N = 2,
                    // offset 1 gets 0.5. Math.Max(1, N) avoids a division by zero when N is 0,
                    // which leaves the single center bin at weight 1.
                    double windowHann = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));
                    // The dB gain is multiplied by the weight before it is converted to linear, so
                    // the window edges land at 0 dB (linear 1) and meet the default bins smoothly.
                    // For example, +6 dB at weight 0.5 becomes 3 dB, about 1.413.
                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHann / 20.0);
                    // The phase taper divides by the full width numM, not by N, so for an even
                    // numM the phase reaches 0 at center±N. With numM = 4, offset 1 gets phase ×
                    // 0.707. This routine keeps the control's sign; the phase-only routines negate
                    // it.
                    double fase = faseEnGrados_x *
                        Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));
                    // The bin is assigned, not multiplied, so a bin covered by two bands keeps
                    // only the value of the band processed later.
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }

            //
            // 2) Modificamos la segunda banda
            //
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia2.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 2 repeats band 1's formula with the second set of controls. Where its window
            // overlaps band 1, it replaces those bins.
            magnitudEnDB_x = (double)numericUpDownMag2.Value;
            faseEnGrados_x = (double)numericUpDownFase2.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N;
                 j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N;
                 j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double windowHann = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));
                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHann / 20.0);
                    double fase = faseEnGrados_x *
                        Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }

            //
            // 3) Tercera banda
            //
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia3.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 3 uses the third set of controls. Being processed after bands 1 and 2, it wins
            // any shared bins.
            magnitudEnDB_x = (double)numericUpDownMag3.Value;
            faseEnGrados_x = (double)numericUpDownFase3.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N;
                 j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N;
                 j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double windowHann = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));
                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHann / 20.0);
                    double fase = faseEnGrados_x *
                        Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }

            //
            // 4) Cuarta banda
            //
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia4.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 4 follows the same rule with the fourth set of controls.
            magnitudEnDB_x = (double)numericUpDownMag4.Value;
            faseEnGrados_x = (double)numericUpDownFase4.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N;
                 j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N;
                 j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double windowHann = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));
                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHann / 20.0);
                    double fase = faseEnGrados_x *
                        Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }

            //
            // 5) Quinta banda
            //
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia5.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 5 runs last, so its values take over wherever it overlaps any earlier band.
            magnitudEnDB_x = (double)numericUpDownMag5.Value;
            faseEnGrados_x = (double)numericUpDownFase5.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N;
                 j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N;
                 j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double windowHann = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));
                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHann / 20.0);
                    double fase = faseEnGrados_x *
                        Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }

            //
            // ------------------------------------------------------
            // Reconstruir espectro COMPLEJO simétrico de tamaño p
            // ------------------------------------------------------
            System.Numerics.Complex[] espectroCompleto = new System.Numerics.Complex[p];

            // Copiar los primeros fftSizeMedio (0..255)
            for (int i = 0; i < fftSizeMedio; i++)
            {
                // Bins 0 to 255 are copied unchanged, including bin 0. Bin 0 has no mirror
                // partner, so a phase that a band placed on it stays complex.
                espectroCompleto[i] = espectroComplex[i];
            }
            //
            // Completar la otra mitad con el conjugado:
            // espectroCompleto[p - i] = conj( espectroCompleto[i] )
            //
            for (int i = 1; i < p / 2; i++)
            {
                // Bin p-i receives the conjugate of bin i, so matching positive and negative
                // frequencies carry opposite phases. With p = 512, i = 1 fills bin 511 and i = 255
                // fills bin 257.
                int indexDestino = p - i;
                int indexOrigen = i;
                // Conjugado
                espectroCompleto[indexDestino] = System.Numerics.Complex.Conjugate(espectroCompleto[indexOrigen]);
            }
            //
            // Finalmente, la frecuencia de Nyquist (fftSizeMedio) se deja en 1+0i
            //
            espectroCompleto[p / 2] = espectroCompleto[p - p / 2] = new System.Numerics.Complex(1.0, 0.0);


            // -------------------------------------------------
            // IDFT "naive" del espectro complejo de tamaño p
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoComplex = NaiveIDFT(espectroCompleto, p);

            // -------------------------------------------------
            // Desplazar (fftshift) para centrar el impulso
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoCentrado = new System.Numerics.Complex[p];
            // This is a circular rotation by p/2: output[i] = input[(i + p/2) % p]. IDFT sample 0
            // therefore lands at index p - p/2, which is 256 for both p = 512 and p = 511, the
            // middle of the array.
            int centro = p / 2;
            for (int i = 0; i < p; i++)
            {
                int idx = (i + centro) % p;
                impulsoCentrado[i] = impulsoComplex[idx];
            }

            // Guardar la parte real en 'impulso'
            impulso.Clear();
            // impulso was just cleared, so it now holds only this run's real parts. The imaginary
            // parts are dropped here, but the complex array is still passed to
            // SaveFIRCoefficients.
            for (int i = 0; i < impulsoCentrado.Length; i++)
            {
                impulso.Add(impulsoCentrado[i].Real);
            }

            // Guardar coeficientes FIR
            SaveFIRCoefficients(impulsoCentrado);
        }


        /// <summary>
        /// Phase-only version of the five-band editor. Each edited bin keeps magnitude 1 and gets
        /// the negated control phase, tapered by a cosine over numM. Unlike the combined routine,
        /// it leaves impulso untouched.
        /// </summary>
        private void GeneraModificacionDe5Fases()
        {
            int numeroDeTaps = numeroDeTapsGlobal;
            int fftSizeMedio = 256;
            double frecuenciaDeSampleo = LaFrecuenciaDeSampleo;

            System.Numerics.Complex[] espectroComplex = new System.Numerics.Complex[fftSizeMedio];
            
            int p = numeroDeTaps; 
            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroComplex[i] = new System.Numerics.Complex(1.0, 0.0);
            }
            int indiceCentralFrecuencia_x = 0;
            // Despite its name, windowHann stays at 1 throughout this method and is used as the
            // linear magnitude of every edited bin, so these bands change phase only.
            double windowHann = 1;
            double fase = 0;
            double faseEnGrados_x = 0;
            // The same width control as the other routines sets how many bins around each center
            // receive a phase.
            int numM = (int)numericUpDownSuavizado1.Value; // ancho total
            int numeroDeElementosADiferenciarEnTotal_N = numM / 2; // mitad a cada lado

            // ----------------------------------------------------
            // Primera banda truncada manualmente (solo magnitud=1)
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia1.Value, frecuenciaDeSampleo, numeroDeTaps);
            faseEnGrados_x = (double)numericUpDownFase1.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    // The phase is the negated control value times cos(pi × offset / numM). With
                    // Fase1 = 90 and numM = 4, offsets 0, ±1 and ±2 give -90, about -63.6 and 0
                    // degrees.
                    fase = -faseEnGrados_x * Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));
                        
                    // Assignment replaces the bin, so an earlier band's phase on a shared bin is
                    // lost.
                    espectroComplex[j] = getComplexDesdeMagFase(windowHann, fase);
                }
            }
            // ----------------------------------------------------
            // Segunda banda truncada manualmente
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia2.Value, frecuenciaDeSampleo, numeroDeTaps);
            // Band 2 uses the same tapered, negated phase with its own frequency and phase
            // controls.
            faseEnGrados_x = (double)numericUpDownFase2.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            { 
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    fase = -faseEnGrados_x * Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));

                    espectroComplex[j] = getComplexDesdeMagFase(windowHann, fase);
                }
            }
            // ----------------------------------------------------
            // Tercera banda truncada manualmente
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia3.Value, frecuenciaDeSampleo, numeroDeTaps);
            // Band 3 follows the same rule with the third frequency and phase controls.
            faseEnGrados_x = (double)numericUpDownFase3.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    fase = -faseEnGrados_x * Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));

                    espectroComplex[j] = getComplexDesdeMagFase(windowHann, fase);
                }
            }
            // ----------------------------------------------------
            // Cuarta banda truncada manualmente
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia4.Value, frecuenciaDeSampleo, numeroDeTaps);
            // Band 4 follows the same rule with the fourth frequency and phase controls.
            faseEnGrados_x = (double)numericUpDownFase4.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    fase = -faseEnGrados_x * Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));

                    espectroComplex[j] = getComplexDesdeMagFase(windowHann, fase);
                }
            }
            // ----------------------------------------------------
            // Quinta banda truncada manualmente
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia5.Value, frecuenciaDeSampleo, numeroDeTaps);
            // Band 5 is applied last, so its phases win wherever windows overlap.
            faseEnGrados_x = (double)numericUpDownFase5.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    fase = -faseEnGrados_x * Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM));

                    espectroComplex[j] = getComplexDesdeMagFase(windowHann, fase);
                }
            }

            // -------------------------------------------------
            // Reconstruir espectro COMPLEJO simétrico de tamaño p
            // -------------------------------------------------
            System.Numerics.Complex[] espectroCompleto = new System.Numerics.Complex[p];

            // Copiar los primeros fftSizeMedio (0..255)
            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroCompleto[i] = espectroComplex[i];
            }

            // Completar la mitad (257..511) con el conjugado
            for (int i = 1; i < p / 2; i++)
            {
                int indexDestino = p - i;
                int indexOrigen = i;
                // Conjugado
                espectroCompleto[indexDestino] = System.Numerics.Complex.Conjugate(espectroCompleto[indexOrigen]);
            }
            // En k=p/2 (Nyquist) lo dejamos 1+0i
            espectroCompleto[p / 2] = espectroCompleto[p - p / 2] = new System.Numerics.Complex(1.0, 0.0);

            // -------------------------------------------------
            // IDFT "naive" de todo el espectro p-largo
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoComplex = NaiveIDFT(espectroCompleto, p);

            // -------------------------------------------------
            // Desplazar (fftshift) para centrar el impulso
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoCentrado = new System.Numerics.Complex[p];
            // This is the same p/2 rotation as in the combined routine. Here the result goes only
            // to SaveFIRCoefficients and is not copied into impulso.
            int centro = p / 2;
            for (int i = 0; i < p; i++)
            {
                int idx = (i + centro) % p;
                impulsoCentrado[i] = impulsoComplex[idx];
            }

            // ----------------------------------------------------
            // Guardar coeficientes FIR
            // ----------------------------------------------------
            SaveFIRCoefficients(impulsoCentrado);
        }



        /// <summary>
        /// Magnitude-only version of the five-band editor. Each edited bin gets the Hann-weighted
        /// dB gain with phase 0, so every bin of the half spectrum is a positive real number.
        /// </summary>
        private void GeneraModificacionDe5Magnitudes()
        {
            int numeroDeTaps = numeroDeTapsGlobal;
            int fftSizeMedio = 256;
            double frecuenciaDeSampleo = LaFrecuenciaDeSampleo;

            // Mitad del espectro
            System.Numerics.Complex[] espectroComplex = new System.Numerics.Complex[fftSizeMedio];

            int p = numeroDeTaps;

            // Valor por defecto 1+0i
            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroComplex[i] = new System.Numerics.Complex(1.0, 0.0);
            }

            int indiceCentralFrecuencia_x = 0;
            // numM has the same meaning as in the other routines, but here it only sets the Hann
            // width, since no phase is computed.
            int numM = (int)numericUpDownSuavizado1.Value; 
            int numeroDeElementosADiferenciarEnTotal_N = numM / 2; 

            // Banda 1
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia1.Value, frecuenciaDeSampleo, numeroDeTaps);
            double magnitudEnDB_x = (double)numericUpDownMag1.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    // With N = 2 and -12 dB, offsets 0, ±1 and ±2 get weights 1, 0.5 and 0. That
                    // gives -12, -6 and 0 dB, about 0.251, 0.501 and 1 in linear terms.
                    double windowHannCenter = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));

                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHannCenter  / 20.0);

                    // Zero phase keeps the bin real, so mirroring later gives NaiveIDFT a real
                    // spectrum in which bin p-i equals bin i.
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, 0);
                }
            }

            // Banda 2
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia2.Value, frecuenciaDeSampleo, numeroDeTaps);
            // Band 2 reads the second gain control and replaces any overlapping bins from band 1.
            magnitudEnDB_x = (double)numericUpDownMag2.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double windowHannCenter = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));

                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHannCenter / 20.0);
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, 0);
                }
            }

            // Banda 3
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia3.Value, frecuenciaDeSampleo, numeroDeTaps);
            // Band 3 reads the third gain control and is applied after bands 1 and 2.
            magnitudEnDB_x = (double)numericUpDownMag3.Value;
            
            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double windowHannCenter = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));

                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHannCenter / 20.0);
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, 0);
                }
            }

            // Banda 4
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia4.Value, frecuenciaDeSampleo, numeroDeTaps);
            // Band 4 reads the fourth gain control and follows the same weighting.
            magnitudEnDB_x = (double)numericUpDownMag4.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double windowHannCenter = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));

                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHannCenter / 20.0);
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, 0);
                }
            }

            // Banda 5
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia((double)numericUpDownFrecuencia5.Value, frecuenciaDeSampleo, numeroDeTaps);
            magnitudEnDB_x = (double)numericUpDownMag5.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double windowHannCenter = 0.5 * (1 + Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numeroDeElementosADiferenciarEnTotal_N)));

                    double magnitud = Math.Pow(10, magnitudEnDB_x * windowHannCenter / 20.0);
                    // Band 5 is written last and wins on any overlap.
                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, 0);
                }
            }
            // -------------------------------------------------
            // Reconstruir espectro COMPLEJO simétrico
            // -------------------------------------------------
            System.Numerics.Complex[] espectroCompleto = new System.Numerics.Complex[p];
            // Reconstruction matches the other routines. Because the half spectrum is real here,
            // the conjugates below leave the values unchanged.
            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroCompleto[i] = espectroComplex[i];
            }

            for (int i = 1; i < p / 2; i++)
            {
                int indexDestino = p - i;
                int indexOrigen = i;

                espectroCompleto[indexDestino] = System.Numerics.Complex.Conjugate(espectroCompleto[indexOrigen]);
            }

            // Bin p/2 is reset to 1, giving 0 dB at that bin.
            espectroCompleto[p / 2] = espectroCompleto[p - p / 2] = new System.Numerics.Complex(1.0, 0.0);

            // -------------------------------------------------
            // IDFT naive
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoComplex = NaiveIDFT(espectroCompleto, p);

            // -------------------------------------------------
            // fftshift
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoCentrado = new System.Numerics.Complex[p];
            // The rotation puts IDFT sample 0 at index p - p/2, the middle of the array.
            int centro = p / 2;
            for (int i = 0; i < p; i++)
            {
                int idx = (i + centro) % p;
                impulsoCentrado[i] = impulsoComplex[idx];
            }

            // Guardar coeficientes FIR
            SaveFIRCoefficients(impulsoCentrado);
        }

        /// <summary>
        /// Botón para modificar la fase de las cinco bandas.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            // This button runs the phase-only routine. It reads the same five frequency and phase
            // controls as ModificadorDe5Fases.
            GeneraModificacionDe5Fases();
        }

        /// <summary>
        /// Modifica la fase (magnitud=1) alrededor de las 5 frecuencias elegidas
        /// y guarda el FIR resultante.
        /// </summary>
        private void ModificadorDe5Fases(object sender, EventArgs e)
        {
            // This has an event-handler signature, but the body ignores sender and e. Its result
            // matches GeneraModificacionDe5Fases, with magnitude 1 set inside each loop instead of
            // through a shared variable.
            int numeroDeTaps = numeroDeTapsGlobal;
            int fftSizeMedio = 256;
            double frecuenciaDeSampleo = LaFrecuenciaDeSampleo;
            Complex[] espectroComplex = new Complex[fftSizeMedio];

            int p = numeroDeTaps;
            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroComplex[i] = new Complex(1.0, 0.0);
            }
            int indiceCentralFrecuencia_x = 0;
            double faseEnGrados_x = 0;
            // The width control applies to all five bands here as well.
            int numM = (int)numericUpDownSuavizado1.Value;
            int numeroDeElementosADiferenciarEnTotal_N = numM / 2;
            
            // ----------------------------------------------------
            // Primera banda truncada manualmente (solo magnitud=1)
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia1.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            faseEnGrados_x = (double)numericUpDownFase1.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double magnitud = 1;
                    // The phase is tapered and negated as in the other phase-only routine. For
                    // example, Fase1 = -45 with numM = 2 gives +45 at the center and 0 at offsets
                    // ±1.
                    double fase = -faseEnGrados_x * (Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM)));

                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }
            // ----------------------------------------------------
            // Segunda banda truncada manualmente
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia2.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 2 repeats the rule with the second frequency and phase controls.
            faseEnGrados_x = (double)numericUpDownFase2.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double magnitud = 1;
                    double fase = -faseEnGrados_x * (Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM)));

                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }
            // ----------------------------------------------------
            // Tercera banda truncada manualmente
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia3.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 3 repeats the rule with the third frequency and phase controls.
            faseEnGrados_x = (double)numericUpDownFase3.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double magnitud = 1;
                    double fase = -faseEnGrados_x * (Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM)));

                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }
            // ----------------------------------------------------
            // Cuarta banda truncada manualmente
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia4.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 4 repeats the rule with the fourth frequency and phase controls.
            faseEnGrados_x = (double)numericUpDownFase4.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double magnitud = 1;
                    double fase = -faseEnGrados_x * (Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM)));

                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }
            // ----------------------------------------------------
            // Quinta banda truncada manualmente
            // ----------------------------------------------------
            indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia5.Value, frecuenciaDeSampleo, numeroDeTaps
            );
            // Band 5 is applied last, so its phases win on overlap.
            faseEnGrados_x = (double)numericUpDownFase5.Value;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    double magnitud = 1;
                    double fase = -faseEnGrados_x * (Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM)));

                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }

            // ----------------------------------------------------
            // Reconstruir espectro COMPLEJO de tamaño p
            // ----------------------------------------------------
            System.Numerics.Complex[] espectroCompleto = new System.Numerics.Complex[p];
            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroCompleto[i] = espectroComplex[i];
            }

            // Conjugate mirror into bins p-1 down to p - p/2 + 1.
            for (int i = 1; i < p / 2; i++)
            {
                int indexDestino = p - i;
                int indexOrigen = i;
                espectroCompleto[indexDestino] = Complex.Conjugate(espectroCompleto[indexOrigen]);
            }
            // Bin p/2 (and p - p/2 when p is odd) is forced back to 1+0i.
            espectroCompleto[p / 2] = espectroCompleto[p - p / 2] = new System.Numerics.Complex(1.0, 0.0);

            // ----------------------------------------------------
            // IDFT naive de todo el espectro p-largo
            // ----------------------------------------------------
            System.Numerics.Complex[] impulsoComplex = NaiveIDFT(espectroCompleto, p);

            // ----------------------------------------------------
            // Desplazar (fftshift) para centrar el impulso
            // ----------------------------------------------------
            System.Numerics.Complex[] impulsoCentrado = new System.Numerics.Complex[p];
            // Rotate by p/2 before the coefficients are passed on.
            int centro = p / 2;
            for (int i = 0; i < p; i++)
            {
                int idx = (i + centro) % p;
                impulsoCentrado[i] = impulsoComplex[idx];
            }

            // ----------------------------------------------------
            // Guardar coeficientes FIR
            // ----------------------------------------------------
            SaveFIRCoefficients(impulsoCentrado);
            
        } // end ModificadorDe5Fases


        /// <summary>
        /// Modifica fase en la banda de 1000 a 5000 Hz, dejando mag=1 en cada bin.
        /// </summary>
        private void ModificadorDeTodasLasFases()
        {

            // The comment's 512 matches the hard-coded 256 half size below.
            int numeroDeTaps = numeroDeTapsGlobal;  // p, por ejemplo 512
            // The half size stays 256 here too, so edits only reach bins 0 to 255 whatever p is.
            int fftSizeMedio = 256;
            double frecuenciaDeSampleo = LaFrecuenciaDeSampleo;

            System.Numerics.Complex[] espectroComplex = new System.Numerics.Complex[fftSizeMedio];

            int p = numeroDeTaps;

            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroComplex[i] = new System.Numerics.Complex(1.0, 0.0);
            }

            int indiceCentralFrecuencia_x = 0;
            double faseEnGrados_x = 0.0;
            // Only the window width comes from numericUpDownSuavizado1. The frequency range is
            // fixed below, and the phase comes from numericUpDownFase1 alone.
            int numM = (int)numericUpDownSuavizado1.Value;
            int numeroDeElementosADiferenciarEnTotal_N = numM / 2;

            // Aquí, de forma similar, definimos fases en toda la banda:
            int frecuenciaInicio = 1000;
            // The 1000 and 5000 Hz limits are turned into positions in respuesta.Medicion, not
            // into DFT bins.
            int frecuenciaFinal = 5000;
            // The loop treats the position for 5000 Hz as exclusive. If the start position is not
            // below it, no bin is edited and the spectrum stays flat.
            int indiceInicioEnListaRespuestaNormalizada = respuesta.GetIndiceMasCercano(frecuenciaInicio);
            int indiceFinalEnListaRespuestaNormalizada = respuesta.GetIndiceMasCercano(frecuenciaFinal);
            for ( int i =indiceInicioEnListaRespuestaNormalizada; i < indiceFinalEnListaRespuestaNormalizada; i++)
            {
                // Each measurement point in range is mapped to a DFT bin. Neighbouring points can
                // share a bin and their windows overlap, so each bin ends with the value computed
                // for the last point whose window covers it.
                indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                respuesta.Medicion[i].Frecuencia, frecuenciaDeSampleo, numeroDeTaps
                );
                // The same Fase1 value is read again for every point, so all points share one
                // target phase.
                faseEnGrados_x = (double)numericUpDownFase1.Value;
                for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
                {
                    if ((j >= 0) && (j < fftSizeMedio))
                    {
                        double windowHannCenter = 1;
                        // The phase tapers with distance from the current point's bin. A bin's
                        // final phase therefore depends on its distance to the last center that
                        // covered it, not on the band edges.
                        double fase2 = -faseEnGrados_x * (Math.Cos(Math.PI * (j - indiceCentralFrecuencia_x) / Math.Max(1, numM)));

                        espectroComplex[j] = getComplexDesdeMagFase(windowHannCenter, fase2);
                    }
                }
            }

            // -------------------------------------------------
            // Reconstruir espectro COMPLEJO de tamaño p
            // -------------------------------------------------
            System.Numerics.Complex[] espectroCompleto = new System.Numerics.Complex[p];

            // Copy the edited half spectrum into the first 256 bins.
            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroCompleto[i] = espectroComplex[i];
            }

            for (int i = 1; i < p / 2; i++)
            {
                int indexDestino = p - i;
                int indexOrigen = i;
                espectroCompleto[indexDestino] = System.Numerics.Complex.Conjugate(espectroCompleto[indexOrigen]);
            }
            // Bin p/2 is set to 1+0i, as in the other routines.
            espectroCompleto[p / 2] = espectroCompleto[p - p / 2] = new System.Numerics.Complex(1.0, 0.0);

            // -------------------------------------------------
            // IDFT naive
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoComplex = NaiveIDFT(espectroCompleto, p);

            // -------------------------------------------------
            // fftshift
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoCentrado = new System.Numerics.Complex[p];
            // The same p/2 rotation centers the impulse before it is saved.
            int centro = p / 2;
            for (int i = 0; i < p; i++)
            {
                int idx = (i + centro) % p;
                impulsoCentrado[i] = impulsoComplex[idx];
            }

            // ----------------------------------------------------
            // Guardar coeficientes FIR
            // ----------------------------------------------------
            SaveFIRCoefficients(impulsoCentrado);


        }

        /// <summary>
        /// Copia de respaldo: modifica la fase en ±3 bins alrededor de la primera
        /// frecuencia, hace IDFT y guarda los coeficientes FIR.
        /// </summary>
        private void RespaldoModificaFaseBanda1()
        {
            int numeroDeTaps = numeroDeTapsGlobal;
            int fftSizeMedio = 256;
            double frecuenciaDeSampleo = LaFrecuenciaDeSampleo;

            Complex[] espectroComplex = new Complex[fftSizeMedio];

            int p = numeroDeTaps;

            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroComplex[i] = new Complex(1.0, 0.0);
            }

            // Only the first frequency control is used. The width is fixed at ±3 bins, and
            // numericUpDownSuavizado1 is not read.
            int indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                (double)numericUpDownFrecuencia1.Value, frecuenciaDeSampleo, numeroDeTaps
            );

            double faseEnGrados_x = (double)numericUpDownFase1.Value;

            for (int j = indiceCentralFrecuencia_x - 3; j <= indiceCentralFrecuencia_x + 3; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    // The variable named windowHann holds the phase in degrees: the negated Fase1
                    // times cos(pi × offset / 6). Offsets 0, ±1, ±2 and ±3 give factors 1, 0.866,
                    // 0.5 and 0, so Fase1 = 90 gives -90, about -77.9, -45 and 0 degrees.
                    double windowHann = -faseEnGrados_x * (Math.Cos(
                        Math.PI * (j - indiceCentralFrecuencia_x) / 6));

                    // Magnitude stays 1, so only the phase around this frequency changes.
                    double magnitud = 1;
                    double fase = windowHann;

                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }

            // -------------------------------------------------
            // Reconstruir espectro COMPLEJO de tamaño p
            // -------------------------------------------------
            Complex[] espectroCompleto = new Complex[p];

            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroCompleto[i] = espectroComplex[i];
            }

            // Conjugate mirror into the upper half of the p-bin array.
            for (int i = 1; i < p / 2; i++)
            {
                int indexDestino = p - i;
                int indexOrigen = i;
                espectroCompleto[indexDestino] = Complex.Conjugate(espectroCompleto[indexOrigen]);
            }
            // Bin p/2 is reset to 1+0i.
            espectroCompleto[p / 2] = espectroCompleto[p - p / 2] = new Complex(1.0, 0.0);

            // -------------------------------------------------
            // IDFT naive
            // -------------------------------------------------
            System.Numerics.Complex[] impulsoComplex = NaiveIDFT(espectroCompleto, p);

            // -------------------------------------------------
            // fftshift
            // -------------------------------------------------
            Complex[] impulsoCentrado = new Complex[p];
            // Rotate by p/2 so IDFT sample 0 sits at the middle index.
            int centro = p / 2;
            for (int i = 0; i < p; i++)
            {
                int idx = (i + centro) % p;
                impulsoCentrado[i] = impulsoComplex[idx];
            }

            // Guardar coeficientes FIR
            SaveFIRCoefficients(impulsoCentrado);
        }

        /// <summary>
        /// This variant uses fixed values: 1000 Hz, ±5 bins and -90°. It reads no controls except
        /// through numeroDeTapsGlobal and LaFrecuenciaDeSampleo.
        /// </summary>
        private void ModificaFaseEn1000Hz()
        {
            int numeroDeTaps = numeroDeTapsGlobal;
            int fftSizeMedio = 256;
            double frecuenciaDeSampleo = LaFrecuenciaDeSampleo;

            Complex[] espectroComplex = new Complex[fftSizeMedio];

            int p = numeroDeTaps;

            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroComplex[i] = new Complex(1.0, 0.0);
            }

            // The 1000 Hz target goes through getIndiceDeFrecuencia; at 48 kHz with 512 taps this
            // is bin 11.
            int indiceCentralFrecuencia_x = getIndiceDeFrecuencia(
                1000, frecuenciaDeSampleo, numeroDeTaps
            );

            // The half-width 5 works with the divisor 6 below. The cosine crosses zero at offset
            // 3, so offsets 4 and 5 get a phase of opposite sign.
            int numeroDeElementosADiferenciarEnTotal_N = 5;

            for (int j = indiceCentralFrecuencia_x - numeroDeElementosADiferenciarEnTotal_N; j <= indiceCentralFrecuencia_x + numeroDeElementosADiferenciarEnTotal_N; j++)
            {
                if ((j >= 0) && (j < fftSizeMedio))
                {
                    // Offsets 0 to 5 give -90 × cos(k × pi / 6): -90, about -77.9, -45, 0, +45 and
                    // about +77.9 degrees.
                    double windowHann = -90 * (Math.Cos(
                        Math.PI * (j - indiceCentralFrecuencia_x) / 6));

                    double magnitud = 1;
                    double fase = windowHann;

                    espectroComplex[j] = getComplexDesdeMagFase(magnitud, fase);
                }
            }

            // -------------------------------------------------
            // Reconstruir espectro COMPLEJO de tamaño p
            // -------------------------------------------------
            Complex[] espectroCompleto = new Complex[p];

            // Copy the 256 edited bins into the start of the full spectrum.
            for (int i = 0; i < fftSizeMedio; i++)
            {
                espectroCompleto[i] = espectroComplex[i];
            }

            // Conjugate mirror, the same as in the other routines.
            for (int i = 1; i < p / 2; i++)
            {
                int indexDestino = p - i;
                int indexOrigen = i;
                espectroCompleto[indexDestino] = Complex.Conjugate(espectroCompleto[indexOrigen]);
            }
            // Bin p/2 is forced to 1+0i.
            espectroCompleto[p / 2] = espectroCompleto[p - p / 2] = new Complex(1.0, 0.0);

            // -------------------------------------------------
            // IDFT naive
            // -------------------------------------------------
            Complex[] impulsoComplex = NaiveIDFT(espectroCompleto, p);

            // -------------------------------------------------
            // fftshift
            // -------------------------------------------------
            Complex[] impulsoCentrado = new Complex[p];
            // Rotate by p/2 before SaveFIRCoefficients receives the complex impulse.
            int centro = p / 2;
            for (int i = 0; i < p; i++)
            {
                int idx = (i + centro) % p;
                impulsoCentrado[i] = impulsoComplex[idx];
            }

            // Guardar coeficientes FIR
            SaveFIRCoefficients(impulsoCentrado);

        }
    } // end class Form1
} // end namespace WinFormsApp1
