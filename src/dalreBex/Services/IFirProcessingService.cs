using dalreBex.Models;

namespace dalreBex.Services
{
    /// <summary>
    /// Contract for the design pipeline: target curve to frequency response, then to impulse
    /// response, then windowed into filter coefficients.
    /// </summary>
    public interface IFirProcessingService
    {
        /// <summary>
        /// Generate frequency response from target points
        /// </summary>
        Respuesta GenerateFrequencyResponse(Respuesta targetResponse, int pointCount, double sampleRate);

        /// <summary>
        /// Convert frequency response to impulse response
        /// </summary>
        double[] GenerateImpulseResponse(Respuesta frequencyResponse, int tapCount);

        /// <summary>
        /// Apply window function to impulse response
        /// </summary>
        double[] ApplyWindow(double[] impulseResponse, WindowType windowType, double beta = 0.5);
    }
}
