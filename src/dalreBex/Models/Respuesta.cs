/*
 * Holds a frequency response as a list of frequency, magnitude and phase points, prefilled with 31
 * points at 0 dB and 0 degrees. It answers lookups either by nearest point or by linear
 * interpolation between neighbours. The interpolating getters assume Medicion is sorted by
 * ascending frequency. AgregarPunto only appends, so points must be added in that order for
 * lookups to stay meaningful.
 */
using System;

namespace dalreBex.Models
{
    public class Respuesta
    {
        public List<FreqMagPhase> Medicion { get; set; }

        public Respuesta()
        {
            Medicion = new List<FreqMagPhase>();

            // Pre-poblamos con puntos en 1/3 de octava estándar
            double[] frecuenciasEstandar = new double[]
            {
            20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000,
            1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000
            };
            foreach (var frecuencia in frecuenciasEstandar)
            {
                Medicion.Add(new FreqMagPhase(frecuencia, 0.0, 0.0));
            }
        }

        /// <summary>
        /// Linear scan for the point with the smallest absolute frequency distance. Ties keep the
        /// earlier index because the comparison is strict. An empty list gives -1, and a NaN
        /// frequency also gives -1 because no comparison with NaN succeeds.
        /// </summary>
        public int GetIndiceMasCercano(double frecuencia)
        {
            if (Medicion.Count == 0)
                return -1;

            double diferenciaMinima = double.MaxValue;
            int indiceMasCercano = -1;

            for (int i = 0; i < Medicion.Count; i++)
            {
                double diferencia = Math.Abs(Medicion[i].Frecuencia - frecuencia);
                if (diferencia < diferenciaMinima)
                {
                    diferenciaMinima = diferencia;
                    indiceMasCercano = i;
                }
            }

            return indiceMasCercano;
        }


        /// <summary>
        /// Añade un nuevo punto
        /// </summary>
        public void AgregarPunto(double frecuencia, double magnitudDB, double faseGrados)
        {
            Medicion.Add(new FreqMagPhase(frecuencia, magnitudDB, faseGrados));
        }

        /// <summary>
        /// Interpolación lineal de la ganancia
        /// </summary>
        public double GetNivelEn(double freq)
        {
            // Outside the measured span the end magnitudes are held rather than extrapolated.
            if (Medicion.Count == 0) return 0.0;
            if (freq <= Medicion[0].Frecuencia) return Medicion[0].MagnitudDB;
            if (freq >= Medicion[Medicion.Count - 1].Frecuencia) return Medicion[Medicion.Count - 1].MagnitudDB;

            for (int i = 0; i < Medicion.Count - 1; i++)
            {
                var f0 = Medicion[i].Frecuencia;
                var f1 = Medicion[i + 1].Frecuencia;
                if (freq == f0) return Medicion[i].MagnitudDB;
                if (freq > f0 && freq < f1)
                {
                    double m0 = Medicion[i].MagnitudDB;
                    double m1 = Medicion[i + 1].MagnitudDB;
                    // t is the fractional position inside the interval: between 1000 Hz at -3 dB
                    // and 1250 Hz at 2 dB, 1100 Hz gives t = 0.4 and -3 + 5 × 0.4 = -1 dB.
                    double t = (freq - f0) / (f1 - f0);
                    return m0 + (m1 - m0) * t;
                }
            }
            // Reached only when no interval brackets freq, for example with a NaN frequency or a
            // list that is not in ascending order.
            return 0.0;
        }

        public double GetFaseEn(double freq)
        {
            if (Medicion.Count == 0) return 0.0;
            if (freq <= Medicion[0].Frecuencia) return Medicion[0].FaseGrados;
            if (freq >= Medicion[Medicion.Count - 1].Frecuencia)
                return Medicion[Medicion.Count - 1].FaseGrados;

            for (int i = 0; i < Medicion.Count - 1; i++)
            {
                double f0 = Medicion[i].Frecuencia;
                double f1 = Medicion[i + 1].Frecuencia;

                if (freq == f0)
                    return Medicion[i].FaseGrados;
                if (freq > f0 && freq < f1)
                {
                    double ph0 = Medicion[i].FaseGrados;
                    double ph1 = Medicion[i + 1].FaseGrados;

                    // Ajuste de la diferencia angular para que salte de -180..180 sin tirones
                    double diff = ph1 - ph0;
                    // Example: 170° to -170° gives diff = -340, which is wrapped to +20, so the
                    // midpoint is 170 + 10 = 180° instead of 0°. The result is not wrapped back,
                    // so it can leave the -180..180 range.
                    if (diff > 180) diff -= 360;
                    if (diff < -180) diff += 360;

                    // Normalizar a ángulo continuo
                    // Cuando se calcule la diferencia, se ajusta para mantenerla en el rango de -180 a +180 
                    //para evitar discontinuidades y se devuelve el valor interpolado. 
                    double t = (freq - f0) / (f1 - f0);
                    return ph0 + diff * t;
                }
            }
            return 0.0;
        }
    }
}
