/*
 * Three filter design methods; Window is the default zero value.
 */
namespace dalreBex.Services
{
    public enum DesignMethod
    {
        Window,
        FrequencySampling,
        ParksMcClellan,
    }
}
