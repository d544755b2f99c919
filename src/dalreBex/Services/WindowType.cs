/*
 * The window choices that ApplyWindow takes; Hanning is the default zero value.
 */
namespace dalreBex.Services
{
    public enum WindowType
    {
        Hanning,
        Hamming,
        Blackman,
        Kaiser,
        Rectangular
    }
}
