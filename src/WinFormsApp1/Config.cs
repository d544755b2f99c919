/*
 * Holds app-wide mutable settings: a licence flag, a version label and FIR window codes.
 */
namespace WinFormsApp1;


public static class Config
{
    public static bool RevisarLicencia = true;
    public static string version = "a FIR mate 0.55";

    public static int FIR_HAMMING=0;
    public static int FIR_BLACKMAN = 1;
    public static int FIR_KAISER = 2;
    public static int FIR_SIN_VENTANA = 3;

    public static int TipoDeVentana = FIR_HAMMING;
}
