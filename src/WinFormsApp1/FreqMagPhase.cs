/*
 * Holds one point of a response: frequency in Hz, magnitude in dB and phase in degrees.
 */
namespace WinFormsApp1
{
    public class FreqMagPhase
    {
        public double Frecuencia { get; set; }
        public double MagnitudDB { get; set; }
        public double FaseGrados { get; set; }

        public FreqMagPhase(double frecuencia, double magnitudDB, double faseGrados)
        {
            Frecuencia = frecuencia;
            MagnitudDB = magnitudDB;
            FaseGrados = faseGrados;
        }
        public FreqMagPhase(){
            Frecuencia = 0;
            MagnitudDB = 0;
            FaseGrados = 0;
        }

        /// <summary>
        /// Two decimals each, e.g. "f = 1000.00 Hz | Mag = -3.00 dB | Fase = 45.00°"; the decimal
        /// separator follows the current culture.
        /// </summary>
        public override string ToString()
        {
            return $"f = {Frecuencia:F2} Hz | Mag = {MagnitudDB:F2} dB | Fase = {FaseGrados:F2}°";
        }
    }

}
