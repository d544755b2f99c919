// Stand-in for SkiaSharp.Views.iOS and SkiaSharp.Views.Maui, which are not served here. The
// canvas view draws for real: SetNeedsDisplay renders into an offscreen SkiaSharp surface of the
// view's frame size, raising PaintSurface as iOS does when the view is redrawn, and keeps the
// result as what the screen would show.
using CoreGraphics;
using UIKit;

namespace SkiaSharp.Views.iOS
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }
        public SKImageInfo Info { get; }
    }

    public class SKCanvasView
    {
        public SKCanvasView(CGRect frame) => Frame = frame;

        /// <summary>The view's place on screen, set by the layout of the device.</summary>
        public CGRect Frame { get; set; }
        public UIColor? BackgroundColor { get; set; }
        public bool Opaque { get; set; }

        /// <summary>What the view last showed.</summary>
        public SKImage? Snapshot { get; private set; }

        public event EventHandler<SKPaintSurfaceEventArgs>? PaintSurface;

        public void SetNeedsDisplay()
        {
            var info = new SKImageInfo((int)Frame.Width, (int)Frame.Height, SKColorType.Rgba8888, SKAlphaType.Premul);
            if (info.Width <= 0 || info.Height <= 0)
                return;
            using var surface = SKSurface.Create(info);
            PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
            Snapshot = surface.Snapshot();
        }
    }
}

namespace SkiaSharp.Views.Maui
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info, SKImageInfo rawInfo)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }
        public SKImageInfo Info { get; }
    }
}
