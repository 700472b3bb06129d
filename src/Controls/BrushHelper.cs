/*
 * Builds a tiling image brush from a texture resource, with each tile shrunk by an integer
 * divisor.
 */
using System.Windows;
using System.Windows.Media;

namespace DalvaLio.Controls
{
    public static class BrushHelper
    {
        public static Brush CreateTiledBrush(string imagePath, int multiplier)
        {
            var b = new ImageBrush();
            var image = PlatformServices.LANVENO.ReadTextureResource(imagePath);
            b.ImageSource = image;
            b.TileMode = TileMode.Tile;
            // Tile size is the image size divided by multiplier, in absolute units. For example, a
            // 64x32 image with multiplier 2 repeats every 32x16.
            b.Viewport = new Rect(0, 0, image.Width / multiplier, image.Height / multiplier);
            b.ViewportUnits = BrushMappingMode.Absolute;
            b.Stretch = Stretch.Fill;

            return b;
        }
    }
}
