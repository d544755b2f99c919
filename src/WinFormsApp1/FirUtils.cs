/*
 * Builds frequency-domain FIR designs in two forms. The first is complex spectra of numTaps bins,
 * laid out from DC up to Nyquist followed by a mirrored tail. The second is Respuesta point lists
 * in dB, for display. The LPF/HPF and parametric builders produce magnitude-only curves with zero
 * phase. CombinarEspectros multiplies several same-length spectra bin by bin so the sections
 * cascade. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using WinFormsApp1;

namespace WinFormsApp1
{
    public static class FirUtils
    {
        /// <summary>
        /// Samples the original at numCoeficientes evenly spaced frequencies, including 0 and fs/2.
        /// For example, fs=48000 with 5 coefficients gives 6000 Hz steps: 0, 6000, and so on up to
        /// 24000. Level and phase at each point come from the original's GetNivelEn and GetFaseEn.
        /// </summary>
        public static Respuesta GenerarRespuestaInterpolada(Respuesta respuestaOriginal, int numCoeficientes, double fs)
        {
            Respuesta nuevaRespuesta = new Respuesta();
            nuevaRespuesta.Medicion.Clear();

            double maxFrecuencia = fs / 2.0;
            double paso = maxFrecuencia / (numCoeficientes - 1);

            for (int i = 0; i < numCoeficientes; i++)
            {
                double frecuencia = i * paso;
                double nivel = respuestaOriginal.GetNivelEn(frecuencia);
                double fase = respuestaOriginal.GetFaseEn(frecuencia);
                nuevaRespuesta.AgregarPunto(frecuencia, nivel, fase);
            }

            return nuevaRespuesta;
        }

        /// <summary>
        /// Returns a flat, unity-gain spectrum and rejects odd tap counts.
        /// </summary>
        public static List<Complex> GenerarEspectroDeFrecuencia(int numTaps, double sampleRate)
        {
            if (numTaps < 2 || numTaps % 2 != 0)
                throw new ArgumentException("El número de taps debe ser par y mayor a 2.");

            double maxFrecuencia = sampleRate / 2;
            double pasoFrecuencia = maxFrecuencia / (numTaps / 2);

            List<Complex> espectro = new List<Complex>();


            for (int i = 0; i <= numTaps / 2; i++)
            {
                espectro.Add(new Complex(1.0, 0));
            }

            // Adds numTaps/2-1 more bins after the DC-to-Nyquist run, so numTaps=8 gives 5+3=8
            // entries.
            for (int i = (numTaps / 2) - 1; i >= 1; i--)
            {
                espectro.Add(new Complex(1.0, 0));
            }

            return espectro;
        }

        public static List<Complex> CrearLPFoHPF(int numTaps, double sampleRate, double fc, double pendienteDBPorOct, bool esLPF)
        {
            double maxFrecuencia = sampleRate / 2;
            // Bins are spaced at Nyquist divided by numTaps/2, so bin numTaps/2 falls exactly on
            // Nyquist. For example, 48000 Hz with 64 taps gives 750 Hz bins.
            double pasoFrecuencia = maxFrecuencia / (numTaps / 2);

            List<Complex> espectro = new List<Complex>();

            // The slope per octave divided by ln 2 is the slope per unit of natural log, so the
            // attenuation grows per octave away from fc.
            double pendienteDB = pendienteDBPorOct / Math.Log(2);

            for (int i = 0; i <= numTaps / 2; i++)
            {
                double frecuencia = i * pasoFrecuencia;
                double nivelDB = 0.0;

                if (esLPF)
                {
                    // Attenuation equals pendienteDBPorOct times the number of octaves past fc.
                    // With fc=1000 and a slope of 12, the bin at 2000 Hz gets -12 dB, a magnitude
                    // of about 0.251.
                    nivelDB = frecuencia <= fc ? 0.0 : -pendienteDB * Math.Log(frecuencia / fc);
                }
                else
                {
                    // At bin 0, fc/0 is infinite, so the level comes out as negative infinity
                    // until the floor below raises it to -100 dB.
                    nivelDB = frecuencia >= fc ? 0.0 : -pendienteDB * Math.Log(fc / frecuencia);
                }

                // The -100 dB floor keeps every magnitude at 1e-5 or above.
                nivelDB = Math.Max(nivelDB, -100);
                double magnitud = Math.Pow(10.0, nivelDB / 20.0);

                espectro.Add(new Complex(magnitud, 0));
            }

            // Mirrors bins numTaps/2-1 down to 1 after Nyquist, the bin order of a DFT of a real
            // signal. Each mirrored value is read from the part of the list that is already
            // filled.
            for (int i = (numTaps / 2) - 1; i >= 1; i--)
                espectro.Add(espectro[i]);

            return espectro;
        }

        public static List<Complex> CrearFiltroParametrico(int numTaps, double sampleRate, double f0, double gananciaDB, double Q)
        {
            double maxFrecuencia = sampleRate / 2;
            double pasoFrecuencia = maxFrecuencia / (numTaps / 2);

            List<Complex> espectro = new List<Complex>();

            // Dividing by 20 gives K as the linear gain, so the peak magnitude is 10^(dB/20).
            double K = Math.Pow(10.0, gananciaDB / 20.0);

            // Frequencies are scaled so that Nyquist is 1, so the bump width set by Q is relative
            // to Nyquist, not to f0.
            double normalizedF0 = f0 / maxFrecuencia;

            for (int i = 0; i <= numTaps / 2; i++)
            {
                double frecuencia = i * pasoFrecuencia;
                double normalizedFrecuencia = frecuencia / maxFrecuencia;

                double deltaF = normalizedFrecuencia - normalizedF0;
                // This Gaussian term is 1 at f0 and falls off as exp(-πQΔ²), so a higher Q narrows
                // the bump.
                double respuesta = Math.Exp(-(deltaF * deltaF) * Math.PI * Q);

                // Blends from unity far from f0 to K at f0. A negative gain makes K less than 1
                // and gives a dip; 6 dB gives a peak near 1.995.
                double magnitud = 1.0 + (K - 1.0) * respuesta;

                espectro.Add(new Complex(magnitud, 0));
            }

            for (int i = (numTaps / 2) - 1; i >= 1; i--)
                espectro.Add(espectro[i]);

            return espectro;
        }

        public static Respuesta GenerarRespuestaLPF_HPFFir(int numPuntos, double sampleRate, double fc, double pendienteDBPorOct, bool esLPF)
        {
            Respuesta respuesta = new Respuesta();
            respuesta.Medicion.Clear();

            double fNyquist = sampleRate / 2.0;
            // The numPuntos points span 0 to Nyquist inclusive, so the last point sits exactly at
            // sampleRate/2.
            double paso = fNyquist / (numPuntos - 1);
            double pendienteDB = pendienteDBPorOct / Math.Log(2.0);

            for (int i = 0; i < numPuntos; i++)
            {
                double frecuencia = i * paso;
                double nivelDB = 0.0;

                if (esLPF)
                {
                    if (frecuencia <= fc)
                        nivelDB = 0.0;
                    else
                    {
                        // Log base 2 counts octaves: 4000 Hz over an fc of 1000 is 2 octaves, so a
                        // slope of 12 gives -24 dB.
                        double octavasPorEncimaDeFc = Math.Log(frecuencia / fc, 2);
                        nivelDB = -pendienteDBPorOct * octavasPorEncimaDeFc;
                    }
                }
                else
                {
                    if (frecuencia >= fc)
                        nivelDB = 0.0;
                    else
                    {
                        double octavasPorDebajoDeFc = Math.Log(fc / frecuencia, 2);
                        nivelDB = -pendienteDBPorOct * octavasPorDebajoDeFc;
                    }
                }

                // Limitar en -100 dB para evitar valores extremos (corte total)
                if (nivelDB < -100) nivelDB = -100;

                // Fase 0 para simplificar
                respuesta.AgregarPunto(frecuencia, nivelDB, 0.0);
            }

            return respuesta;
        }

        public static Respuesta GenerarRespuestaParametrico(int numPuntos, double sampleRate, double f0, double gananciaDB, double Q)
        {
            Respuesta respuesta = new Respuesta();
            respuesta.Medicion.Clear();

            double fNyquist = sampleRate / 2.0;
            double paso = fNyquist / (numPuntos - 1);
            double K = Math.Pow(10.0, gananciaDB / 20.0);
            // Chooses sigma so the Gaussian's full width at half maximum, 2√(2 ln 2)σ, equals
            // f0/Q. For example, f0=1000 and Q=1 give a sigma of about 424.7 Hz.
            double sigma = f0 / (2 * Q * Math.Sqrt(2 * Math.Log(2)));

            for (int i = 0; i < numPuntos; i++)
            {
                double frecuencia = i * paso;

                double gaussiana = Math.Exp(-0.5 * Math.Pow((frecuencia - f0) / sigma, 2));
                double magnitud = 1.0 + (K - 1.0) * gaussiana;

                // After conversion to dB, the point at f0 reads gananciaDB and points far from f0
                // approach 0 dB.
                double nivelDB = 20 * Math.Log10(magnitud);

                respuesta.AgregarPunto(frecuencia, nivelDB, 0.0);
            }

            return respuesta;
        }

        public static List<Complex> CombinarEspectros(int numTaps, List<List<Complex>> espectros)
        {
            // A null or empty list throws before any work is done.
            if (espectros == null || espectros.Count == 0)

                throw new ArgumentException("Debe proporcionar al menos un espectro.");

            List<Complex> espectroFinal = new List<Complex>();

            for (int i = 0; i < numTaps; i++)
            {
                Complex producto = new Complex(1, 0);

                foreach (var espectro in espectros)
                {
                    // Every spectrum's length is checked on the first bin, so a mismatch throws
                    // there. With numTaps 0 an empty list is returned without any check.
                    if (espectro.Count != numTaps)
                        throw new ArgumentException("Todos los espectros deben tener el mismo número de taps.");
                    // Multiplying bin by bin cascades the filters: magnitudes multiply, so their
                    // dB gains add.
                    producto *= espectro[i];
                }

                espectroFinal.Add(producto);
            }

            return espectroFinal;
        }





    }
}
