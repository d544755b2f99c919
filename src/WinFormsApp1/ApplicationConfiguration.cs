/*
 * Enables visual styles and GDI text rendering; call before creating any window.
 */
namespace WinFormsApp1;

static class ApplicationConfiguration
{
  public static void Initialize()
  {
    Application.EnableVisualStyles();
    Application.SetCompatibleTextRenderingDefault(false);
  }
}
