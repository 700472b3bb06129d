/*
 * Maps resource URLs to files and turns layout files into images. The constructor fixes a file
 * path once, ResourceType and IsFileValid read that path's extension and existence, and Texture
 * picks a loader by extension, lays out the resulting Grid and renders it to a bitmap. The <<
 * operator ignores its left operand and builds a fresh URL from the right one, so Empty << text
 * just parses text.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DalvaLio
{
    public enum LANVENOResourceType
    {
        Text,
        Layout,
        BinaryLayout
    }

    /// <summary>
    /// A "prfres://" URL names a file under the platform's resources\lanveno\ folder, so that
    /// "prfres://layout/x.lanveno_xml_c" is resources\lanveno\layout\x.lanveno_xml_c. Any other
    /// text names no file. Nothing is loaded before Texture is read.
    /// </summary>
    public class LANVENO_Url
    {
        /// <summary>
        /// Stays empty for text without the prefix, so IsFileValid is false because File.Exists
        /// returns false for an empty path, and ResourceType is Text.
        /// </summary>
        string _filename = "";

        public LANVENO_Url(string UrlText)
        {
            if (UrlText.StartsWith("prfres://"))
            {
                // Replace strips every occurrence of the prefix, not only the leading one.
                _filename = @"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + UrlText.Replace("prfres://", "").Replace("/", @"\");
            }
        }

        public static LANVENO_Url Empty
        {
            get
            {
                return new LANVENO_Url("");
            }
        }

        public static LANVENO_Url operator <<(LANVENO_Url url, string str)
        {
            return new LANVENO_Url(str);
        }

        public LANVENOResourceType ResourceType
        {
            get
            {
                // EndsWith is case-sensitive here, so a name ending in .LANVENO_XAML counts as
                // Text.
                if (_filename.EndsWith(".lanveno_xaml_b")) { return LANVENOResourceType.BinaryLayout; }
                if (_filename.EndsWith(".lanveno_xml_c") || _filename.EndsWith(".lanveno_xaml_c") || _filename.EndsWith(".lanveno_xaml")) { return LANVENOResourceType.Layout; }
                return LANVENOResourceType.Text;
            }
        }

        public bool IsFileValid
        {
            get
            {
                return File.Exists(_filename);
            }
        }

        /// <summary>
        /// Loads the layout in the file, lays it out at its own size and renders it to an image.
        /// </summary>
        public ImageSource Texture
        {
            get
            {
                Grid grid;

                // Binary layouts are looked up by file name without extension, so the folder part
                // of the URL plays no part in this branch.
                if (_filename.EndsWith(".lanveno_xaml_b")) { grid = PlatformServices.LANVENO.CreateGridFromBamlResource(Path.GetFileNameWithoutExtension(_filename)); }
                else if (_filename.EndsWith(".lanveno_xml_c")) { grid = PlatformServices.LANVENO.GenerateGridFromMarkup(PlatformServices.LANVENO.XMLC.DecompileXmlC(File.ReadAllBytes(_filename))); }
                else if (_filename.EndsWith(".lanveno_xaml_c")) { grid = PlatformServices.LANVENO.GenerateGridFromMarkup(PlatformServices.LANVENO.ReadTextFromZip(_filename, "main.xaml")); }
                else { grid = PlatformServices.LANVENO.GenerateGridFromMarkup(File.ReadAllText(_filename)); }

                // An infinite available size lets the grid take its natural desired size, and
                // arranging it at that size sets ActualWidth and ActualHeight, which the bitmap
                // size below is taken from.
                grid.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                grid.Arrange(new Rect(grid.DesiredSize));

                // Sizes are rounded up and kept at least 1 pixel, so 120.3 by 0 becomes 121 by 1;
                // at 96 DPI one pixel equals one layout unit.
                RenderTargetBitmap bitmap = new RenderTargetBitmap(Math.Max(1, (int)Math.Ceiling(grid.ActualWidth)), Math.Max(1, (int)Math.Ceiling(grid.ActualHeight)), 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(grid);
                return bitmap;
            }
        }
    }
}
