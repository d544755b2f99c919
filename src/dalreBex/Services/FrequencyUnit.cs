/*
 * The two frequency units; Hz is the default zero value.
 */
namespace dalreBex.Services
{
    public enum FrequencyUnit
    {
        Hz,
        kHz
    }
}
