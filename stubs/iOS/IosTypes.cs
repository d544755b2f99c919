// Stand-in for the few iOS binding types the phone app names (Foundation, CoreGraphics, UIKit,
// ObjCRuntime). There is no iOS here: these hold only what the app's own code calls.
namespace Foundation
{
    /// <summary>On iOS, exports a class to the Objective-C runtime under a name; nothing reads it here.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { }
    }
}

namespace CoreGraphics
{
    /// <summary>A rectangle in points, as a view's frame.</summary>
    public readonly struct CGRect
    {
        public static readonly CGRect Empty = default;

        public CGRect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; }
        public double Y { get; }
        public double Width { get; }
        public double Height { get; }
    }
}

namespace UIKit
{
    public sealed class UIColor
    {
        public static readonly UIColor Clear = new();
    }
}

namespace ObjCRuntime
{
    /// <summary>The app names this namespace; nothing in it is called.</summary>
    public static class Runtime
    {
    }
}
