/*
 * The four export formats; Text is the default zero value.
 */
namespace dalreBex.Services
{
    public enum ExportFormat
    {
        Text,
        CSV,
        Matlab,
        Python
    }
}
