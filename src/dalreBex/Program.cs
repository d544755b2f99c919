/*
 * Starts the iOS app by handing control to UIKit, with AppDelegate as the app delegate.
 */
namespace dalreBex;

public class Program
{
    static void Main(string[] args)
    {
        // A null principal class name makes UIKit use the default UIApplication class.
        UIKit.UIApplication.Main(args, null, typeof(AppDelegate));
    }
}
