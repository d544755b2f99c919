using MathNet.Numerics.IntegralTransforms;
using dalreBex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace dalreBex.Utils
{
    public static class FirUtils
    {
        /// <summary>
        /// Uses the same grid as GenerateFrequencyResponse: numCoeficientes points from 0 Hz to
        /// fs/2 inclusive. For example, 48000 Hz and 1025 points give 23.4375 Hz steps.
        /// </summary>
        public static Respuesta GenerarRespuestaInterpolada(Respuesta respuestaOriginal, int numCoeficientes, double fs)
        {
            Respuesta respuestaNueva = new Respuesta();
            respuestaNueva.Medicion.Clear();

            double deltaFrecuencia = (fs / 2) / (numCoeficientes - 1);
            for (int i = 0; i < numCoeficientes; i++)
            {
                double frecuencia = i * deltaFrecuencia;
                double nivelInterpolado = respuestaOriginal.GetNivelEn(frecuencia);
                double faseInterpolada = respuestaOriginal.GetFaseEn(frecuencia);

                respuestaNueva.AgregarPunto(frecuencia, nivelInterpolado, faseInterpolada);
            }

            return respuestaNueva;
        }


        /// <summary>
        /// Returns numTaps flat, zero-phase bins: numTaps/2 + 1 from DC to Nyquist, then numTaps/2
        /// - 1 mirrored. For example, a numTaps of 8 gives 5 + 3 = 8 entries, whose inverse is a
        /// unit impulse at index 0.
        /// </summary>
        public static List<Complex> GenerarEspectroDeFrecuencia(int numTaps, double sampleRate)
        {
            if (numTaps < 2 || numTaps % 2 != 0)
                throw new ArgumentException("El número de taps debe ser par y mayor a 2.");

            // Calcular Δf según el número de taps
            double deltaF = (sampleRate / 2.0) / (numTaps / 2);

            // Crear la lista para el espectro de frecuencias
            List<Complex> espectro = new List<Complex>();

            // Llenar la parte positiva
            for (int i = 0; i <= numTaps / 2; i++)
            {
                espectro.Add(new Complex(1.0, 0.0)); // Todos los valores son 1 en la parte positiva
            }

            // Llenar la parte negativa simétrica (sin incluir el 0 ni el Nyquist repetidos)
            for (int i = (numTaps / 2) - 1; i >= 1; i--)
            {
                espectro.Add(new Complex(1.0, 0.0));
            }

            return espectro;
        }


        /// <summary>
        /// Builds a zero-phase LPF or HPF magnitude with a straight dB-per-octave slope beyond fc.
        /// The list holds numTaps rounded down to an even count, so 9 gives 8 entries.
        /// </summary>
        public static List<Complex> CrearLPFoHPF(int numTaps, double sampleRate, double fc, double pendienteDBPorOct, bool esLPF)
        {
            // For an even numTaps the bin spacing is sampleRate/numTaps. For example, 48000 Hz and
            // 512 taps give 93.75 Hz.
            double deltaF = (sampleRate / 2.0) / (numTaps / 2);
            List<Complex> espectro = new List<Complex>();

            // Convertir pendiente de dB/octava a dB por unidad de logaritmo natural de la frecuencia
            double slope = pendienteDBPorOct / Math.Log(2);

            // Crear la parte positiva del espectro
            for (int i = 0; i <= numTaps / 2; i++)
            {
                double frecuencia = i * deltaF;
                double gananciaDB = 0;

                if (esLPF)
                {
                    // Dividing by ln 2 makes the loss equal the given slope per doubling. For
                    // example, 12 dB/oct gives -12 dB at 2·fc and -24 dB at 4·fc.
                    gananciaDB = frecuencia <= fc ? 0 : -slope * Math.Log(frecuencia / fc);
                }
                else
                {
                    // At 0 Hz, fc/frecuencia is infinite, so the DC bin of an HPF goes to minus
                    // infinity dB and is then clamped to -100 dB.
                    gananciaDB = frecuencia >= fc ? 0 : -slope * Math.Log(fc / frecuencia);
                }

                // Limitar la atenuación máxima a -100 dB y convertir dB a magnitud lineal
                gananciaDB = Math.Max(gananciaDB, -100);
                // A gain of -100 dB is a linear gain of 1e-5.
                double gananciaLineal = Math.Pow(10.0, gananciaDB / 20.0);
                espectro.Add(new Complex(gananciaLineal, 0));
            }

            // Crear la parte negativa (simetría conjugada sin incluir el término 0 ni Nyquist repetido)
            for (int i = (numTaps / 2) - 1; i >= 1; i--)
            {
                // All bins are real, so copying espectro[i] is the same as taking its conjugate.
                // Counting i downward puts the mirror of bin i at index numTaps - i.
                espectro.Add(espectro[i]);
            }

            return espectro;
        }

        /// <summary>
        /// Names are matched case-insensitively. An unrecognised name leaves every tap at 1.0, the
        /// same as a rectangular window. tipoVentana must not be null.
        /// </summary>
        public static List<double> AplicarVentana(List<double> impulso, string tipoVentana)
        {
            int N = impulso.Count;
            List<double> ventana = new List<double>(N);
            List<double> resultado = new List<double>(N);

            for (int n = 0; n < N; n++)
            {
                double w = 1.0; // Valor por defecto si no se reconoce la ventana

                switch (tipoVentana.ToLower())
                {
                    case "hann":
                        w = 0.5 * (1 - Math.Cos(2 * Math.PI * n / (N - 1)));
                        break;
                    case "hamming":
                        w = 0.54 - 0.46 * Math.Cos(2 * Math.PI * n / (N - 1));
                        break;
                    case "blackman":
                        w = 0.42 - 0.5 * Math.Cos(2 * Math.PI * n / (N - 1)) + 0.08 * Math.Cos(4 * Math.PI * n / (N - 1));
                        break;
                }

                ventana.Add(w);
            }

            for (int i = 0; i < N; i++)
            {
                resultado.Add(impulso[i] * ventana[i]);
            }

            return resultado;
        }

        /// <summary>
        /// Copies into an array because Fourier.Inverse works in place, so the caller's list stays
        /// unchanged. Only real parts are kept, so the spectrum should be conjugate-symmetric, as
        /// the builders above produce. The Matlab option divides by N.
        /// </summary>
        public static List<double> CalcularRespuestaImpulso(List<Complex> espectroFrecuencia)
        {
            int N = espectroFrecuencia.Count;
            Complex[] espectroArray = new Complex[N];

            for (int i = 0; i < N; i++)
            {
                espectroArray[i] = espectroFrecuencia[i];
            }

            // Aplicar transformada inversa
            Fourier.Inverse(espectroArray, FourierOptions.Matlab);

            // Tomar solo la parte real y convertirla en lista
            List<double> impulso = new List<double>();
            for (int i = 0; i < N; i++)
            {
                impulso.Add(espectroArray[i].Real);
            }

            return impulso;
        }
    }
}
