/*
 * Holds one measured response as a list of points, seeded with 31 nominal third-octave frequencies
 * from 20 Hz to 20 kHz at 0 dB and 0°. AgregarPunto keeps the list sorted by frequency. GetNivelEn
 * and GetFaseEn rely on that order to find the bracketing pair for interpolation.
 */
namespace WinFormsApp1
{
    public class Respuesta
    {
        /// <summary>
        /// A list assigned here replaces the seeded points and must already be sorted by frequency
        /// for the lookups to work.
        /// </summary>
        public List<FreqMagPhase> Medicion { get; set; }

        public Respuesta()
        {
            Medicion = new List<FreqMagPhase>();

            double[] octFrequencies = {
                20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160,
                200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600,
                2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000
            };
            foreach (var freq in octFrequencies)
            {
                Medicion.Add(new FreqMagPhase(freq,0,0));
            }
        }

        public int GetIndiceMasCercano(double frecuencia)
        {
            if (Medicion.Count == 0) return -1;
            // Linear scan; the strict < keeps the first of equally near points, so 22.5 Hz,
            // halfway between 20 and 25, returns index 0.
            double minDiff = double.MaxValue;
            int indiceCercano = -1;
            for (int i = 0; i < Medicion.Count; i++)
            {
                double diff = Math.Abs(Medicion[i].Frecuencia - frecuencia);
                if (diff < minDiff)
                {
                    minDiff = diff;
                    indiceCercano = i;
                }
            }
            return indiceCercano;
        }
        /// <summary>
        /// Inserts after the last point at or below the new frequency, so a duplicate goes after
        /// the existing point. A frequency below all points goes to index 0, since FindLastIndex
        /// returns -1.
        /// </summary>
        public void AgregarPunto(double frecuencia, double magnitudDB, double faseGrados) {
            // Se inserta en su lugar, así la lista sigue ordenada por frecuencia.
            Medicion.Insert(Medicion.FindLastIndex(p => p.Frecuencia <= frecuencia) + 1, new FreqMagPhase(frecuencia, magnitudDB, faseGrados));
        }
        // Método para interpolar linealmente la magnitud en la frecuencia freq
        public double GetNivelEn(double freq)
        {
            if (Medicion.Count == 0) return 0;
            // Frequencies outside the list are clamped to the end values, not extrapolated.
            if (freq <= Medicion[0].Frecuencia) return Medicion[0].MagnitudDB;
            if (freq >= Medicion[Medicion.Count - 1].Frecuencia) return Medicion[Medicion.Count - 1].MagnitudDB;

            for (int i = 0; i < Medicion.Count - 1; i++)
            {
                double f1 = Medicion[i].Frecuencia;
                double f2 = Medicion[i + 1].Frecuencia;
                if (freq == f1) return Medicion[i].MagnitudDB;
                if (freq > f1 && freq < f2)
                {
                    double m1 = Medicion[i].MagnitudDB;
                    double m2 = Medicion[i + 1].MagnitudDB;
                    // Linear in frequency, not log frequency: 1100 Hz between 1000 Hz at 0 dB and
                    // 1250 Hz at 5 dB gives t = 0.4 and 2 dB.
                    double t = (freq - f1) / (f2 - f1);
                    double result = m1 + (m2 - m1) * t;
                    return result;
                }
            }
            // Reached only when no pair brackets freq, which a list not sorted by frequency can
            // cause.
            return 0;
        }
        /// <summary>
        /// Same clamping and linear interpolation as GetNivelEn, applied to FaseGrados.
        /// </summary>
        public double GetFaseEn(double freq)
        {
            if (Medicion.Count == 0) return 0;
            if (freq <= Medicion[0].Frecuencia) return Medicion[0].FaseGrados;
            if (freq >= Medicion[Medicion.Count - 1].Frecuencia) return Medicion[Medicion.Count - 1].FaseGrados;

            for (int i = 0; i < Medicion.Count - 1; i++)
            {
                double f1 = Medicion[i].Frecuencia;
                double f2 = Medicion[i + 1].Frecuencia;
                if (freq == f1) return Medicion[i].FaseGrados;
                if (freq > f1 && freq < f2)
                {
                    double m1 = Medicion[i].FaseGrados;
                    double m2 = Medicion[i + 1].FaseGrados;
                    double t = (freq - f1) / (f2 - f1);
                    double result = m1 + (m2 - m1) * t;
                    return result;
                }
            }
            return 0;
        }
    }

}
