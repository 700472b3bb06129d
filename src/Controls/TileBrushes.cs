/*
 * XAML markup extensions that each hand back a tiled image brush from
 * BrushHelper.CreateTiledBrush. The six classes are identical except for the fixed divisor they
 * pass (1, 2, 3, 4, 6 or 8), which sets how small each tile is relative to the image. The image
 * path comes in as the constructor argument, so XAML supplies it positionally. It is read again
 * every time a value is requested.
 */
using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace DalvaLio.Controls
{
    public class TileBrush : MarkupExtension
    {
        public string Image { get; set; }
        
        public TileBrush(string imagePath)
        {
            this.Image = imagePath;
        }

        /// <summary>
        /// Runs each time XAML evaluates the extension and builds a new brush from the current
        /// Image rather than caching one.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return BrushHelper.CreateTiledBrush(Image, 1);
        }
    }

    public class TileBrush_2 : MarkupExtension
    {
        public string Image { get; set; }

        public TileBrush_2(string imagePath)
        {
            this.Image = imagePath;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return BrushHelper.CreateTiledBrush(Image, 2);
        }
    }

    public class TileBrush_3 : MarkupExtension
    {
        public string Image { get; set; }

        public TileBrush_3(string imagePath)
        {
            this.Image = imagePath;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return BrushHelper.CreateTiledBrush(Image, 3);
        }
    }

    public class TileBrush_4 : MarkupExtension
    {
        public string Image { get; set; }

        public TileBrush_4(string imagePath)
        {
            this.Image = imagePath;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // A 128x128 texture here repeats in 32x32 tiles.
            return BrushHelper.CreateTiledBrush(Image, 4);
        }
    }
    
    public class TileBrush_6 : MarkupExtension
    {
        public string Image { get; set; }

        public TileBrush_6(string imagePath)
        {
            this.Image = imagePath;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return BrushHelper.CreateTiledBrush(Image, 6);
        }
    }

    public class TileBrush_8 : MarkupExtension
    {
        public string Image { get; set; }

        public TileBrush_8(string imagePath)
        {
            this.Image = imagePath;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // This is the largest divisor: the same 128x128 texture becomes 16x16 tiles.
            return BrushHelper.CreateTiledBrush(Image, 8);
        }
    }
}
