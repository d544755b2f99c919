using System;
using System.Numerics;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;
using MathNet.Numerics.LinearAlgebra;
using dalreBex.Models;

namespace dalreBex.Services
{
    /// <summary>
    /// Builds FIR taps by sampling a target response on a linear frequency grid, inverting it with
    /// an FFT and then windowing the taps.
    /// </summary>
    public class FirProcessingService : IFirProcessingService
    {
        /// <summary>
        /// Samples the target at pointCount evenly spaced frequencies from 0 Hz up to Nyquist, both
        /// ends included. At least two points are needed so that the spacing divides by a nonzero
        /// count.
        /// </summary>
        public Respuesta GenerateFrequencyResponse(Respuesta targetResponse, int pointCount, double sampleRate)
        {
            if (targetResponse == null || pointCount < 2)
                throw new ArgumentException("La respuesta objetivo no puede ser nula y el número de puntos debe ser mayor a 1.");

            Respuesta resultResponse = new Respuesta();
            resultResponse.Medicion.Clear();

            // For example, 48000 Hz and 1025 points give 23.4375 Hz steps, and the last point
            // lands exactly on 24000 Hz.
            double delta = (sampleRate / 2.0) / (pointCount - 1);
            for (int i = 0; i < pointCount; i++)
            {
                double frecuencia = i * delta;
                double nivel = targetResponse.GetNivelEn(frecuencia);
                double fase = targetResponse.GetFaseEn(frecuencia);
                resultResponse.AgregarPunto(frecuencia, nivel, fase);
            }

            return resultResponse;
        }

        /// <summary>
        /// Levels are read as dB and phases as degrees. If the response is empty, the sample rate
        /// comes out as 0 and every bin is looked up at 0 Hz.
        /// </summary>
        public double[] GenerateImpulseResponse(Respuesta frequencyResponse, int tapCount)
        {
            if (frequencyResponse == null || tapCount <= 0)
                throw new ArgumentException("La respuesta en frecuencia no puede ser nula y el número de taps debe ser mayor a 0.");

            // Determinar tamaño óptimo para FFT (potencia de 2)
            int fftSize = FindOptimalFFTSize(tapCount);
            
            // Crear el espectro de frecuencia bidireccional para la IFFT (Fourier.Inverse)
            Complex[] spectrum = new Complex[fftSize];
            
            // La respuesta en frecuencia llega hasta Nyquist (GenerateFrequencyResponse), así que su
            // última frecuencia es la mitad de la frecuencia de muestreo en hercios.
            double sampleRate = 2 * frequencyResponse.Medicion.LastOrDefault()?.Frecuencia ?? 0;

            // Llenar la primera mitad del espectro (DC hasta Nyquist)
            for (int i = 0; i < fftSize/2; i++)
            {
                // Bin i sits at i/fftSize of the sample rate. With 48000 Hz and an fftSize of 256,
                // the bins are 187.5 Hz apart.
                double freq = i * (1.0 / fftSize);
                double magnitude = frequencyResponse.GetNivelEn(freq * sampleRate);
                double phase = frequencyResponse.GetFaseEn(freq * sampleRate);
                
                // Convertir magnitud de dB a lineal para la FFT
                double linearMagnitude = Math.Pow(10.0, magnitude / 20.0);
                
                // Crear número complejo con magnitud y fase
                spectrum[i] = Complex.FromPolarCoordinates(linearMagnitude, phase * Math.PI / 180.0);
                
                // Crear simetría conjugada para la segunda mitad
                if (i > 0 && i < fftSize/2)
                {
                    // Storing each bin's conjugate at the mirrored index makes the spectrum
                    // Hermitian, so the inverse is real apart from rounding. Bin 0 has no mirror.
                    spectrum[fftSize - i] = Complex.Conjugate(spectrum[i]);
                }
            }
            
            // Aplicar IFFT para obtener respuesta al impulso
            Fourier.Inverse(spectrum, FourierOptions.Matlab);
            
            // Extraer los primeros 'tapCount' coeficientes reales
            double[] impulseResponse = new double[tapCount];
            // The Matlab option divides the inverse by fftSize, so a flat 0 dB, zero-phase
            // spectrum becomes a unit impulse at index 0. fftSize is at least twice tapCount, so
            // these indexes are always in range.
            for (int i = 0; i < tapCount; i++)
            {
                impulseResponse[i] = spectrum[i].Real;
            }

            return impulseResponse;
        }

        /// <summary>
        /// Returns a new array and leaves the input untouched. Null input and single-tap input come
        /// back as the same instance.
        /// </summary>
        public double[] ApplyWindow(double[] impulseResponse, WindowType windowType, double beta = 0.5)
        {
            // Una ventana de un solo punto vale 1, así que un único tap queda igual.
            if (impulseResponse == null || impulseResponse.Length <= 1)
                return impulseResponse;

            int n = impulseResponse.Length;
            double[] window = new double[n];
            double[] result = new double[n];

            // Crear la ventana según el tipo
            switch (windowType)
            {
                case WindowType.Rectangular:
                    for (int i = 0; i < n; i++)
                        window[i] = 1.0;
                    break;

                // Hanning and Blackman are 0 at both ends and Hamming is 0.08. All three peak at 1
                // in the centre when n is odd.
                case WindowType.Hanning:
                    for (int i = 0; i < n; i++)
                        window[i] = 0.5 * (1 - Math.Cos(2 * Math.PI * i / (n - 1)));
                    break;

                case WindowType.Hamming:
                    for (int i = 0; i < n; i++)
                        window[i] = 0.54 - 0.46 * Math.Cos(2 * Math.PI * i / (n - 1));
                    break;

                case WindowType.Blackman:
                    for (int i = 0; i < n; i++)
                        window[i] = 0.42 - 0.5 * Math.Cos(2 * Math.PI * i / (n - 1)) + 0.08 * Math.Cos(4 * Math.PI * i / (n - 1));
                    break;

                case WindowType.Kaiser:
                    // Implementación de ventana Kaiser con parámetro beta
                    double alpha = beta * Math.PI;
                    // Dividing by I0(alpha) sets the centre tap to 1 and the end taps to
                    // 1/I0(alpha), so the ends fall lower as beta grows. The default beta of 0.5
                    // gives alpha of about 1.571.
                    double denominator = BesselI0(alpha);
                    for (int i = 0; i < n; i++)
                    {
                        // tmp runs from -1 at the first tap to 1 at the last, so the square root
                        // is 0 at the ends and 1 in the centre.
                        double tmp = 2.0 * i / (n - 1) - 1;
                        window[i] = BesselI0(alpha * Math.Sqrt(1 - tmp * tmp)) / denominator;
                    }
                    break;
            }

            // Aplicar la ventana a la respuesta impulsiva
            for (int i = 0; i < n; i++)
            {
                // An enum value with no case above leaves the window at zero, so every output tap
                // becomes 0.
                result[i] = impulseResponse[i] * window[i];
            }

            return result;
        }

        // Método auxiliar para encontrar un tamaño óptimo de FFT (potencia de 2 más cercana y superior)
        private int FindOptimalFFTSize(int n)
        {
            // Encontrar la potencia de 2 más cercana desde abajo
            int power = 1;
            // Finds the smallest power of two not below n and then doubles it. For example, 100
            // gives 128 and then 256, and an n of 1 or less gives 2.
            while (power < n)
                power *= 2;
            
            // Aseguramos un tamaño mayor para evitar problemas de fase
            return power * 2;
        }

        // Implementación de la función Bessel I0 modificada para ventana Kaiser
        private double BesselI0(double x)
        {
            // Two-branch polynomial approximation of I0, with the branches meeting at |x| = 3.75.
            // I0 is even, so the first branch squares x directly and the second uses |x|. An x of
            // 0 returns exactly 1.
            double ax = Math.Abs(x);
            
            if (ax < 3.75)
            {
                double y = x / 3.75;
                y *= y;
                return 1.0 + y * (3.5156229 + y * (3.0899424 + y * (1.2067492 +
                    y * (0.2659732 + y * (0.0360768 + y * 0.0045813)))));
            }
            else
            {
                double y = 3.75 / ax;
                return (Math.Exp(ax) / Math.Sqrt(ax)) * (0.39894228 + y * (0.01328592 +
                    y * (0.00225319 + y * (-0.00157565 + y * (0.00916281 +
                    y * (-0.02057706 + y * (0.02635537 + y * (-0.01647633 + y * 0.00392377))))))));
            }
        }
    }
}
