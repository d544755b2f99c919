/*
 * The three theme choices; System is the default zero value.
 */
namespace dalreBex.Services
{
    public enum AppTheme
    {
        System,
        Light,
        Dark
    }
}
