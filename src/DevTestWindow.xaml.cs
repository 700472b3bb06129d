using DalvaLio.Controls;
using Microsoft.Win32;
using PlatformServices;
using System;
using System.CodeDom;
using System.Dynamic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Path = System.IO.Path;

namespace DalvaLio
{
    public partial class DevTestWindow : Window
    {
        public DevTestWindow()
        {
            // InitializeComponent must run first, because it creates the named elements from the
            // XAML, including LANVENO_Logo, which is used just below.
            InitializeComponent();
            
            // Never null. A missing logo resource gives a warning box and an empty Grid.
            System.Windows.Controls.Grid logo = PlatformServices.LANVENO.CreateGridFromXamlResource("lanveno_logo");

            // The loaded Grid becomes a child of the LANVENO_Logo panel. A WPF element has one
            // logical parent, so this Grid instance cannot be added anywhere else unless it is
            // removed first.
            LANVENO_Logo.Children.Add(logo);
        }

        System.Windows.Controls.Grid LoadGridFromXaml(string xamlFilePath)
        {
            using (var stream = new System.IO.FileStream(xamlFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                return (System.Windows.Controls.Grid)XamlReader.Load(stream);
            }
        }

        private void CloseButton_Clicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void LoadPatternButton_Clicked(object sender, RoutedEventArgs e)
        {
            TestUrlImg.Url = LANVENO_Url.Empty << ("prfres://layout/lanveno_logo_dot_pattern.lanveno_xml_c");
        }
    }

    /// <summary>
    /// Resolves a resource URL to a file path and loads the resource immediately in the
    /// constructor. Each scheme block rewrites the extensions .xml, .xaml, .png and .css to their
    /// .lanveno_*_c forms.
    /// </summary>
    public class PLTURL
    {
        /// <summary>
        /// Only a matching scheme block sets these two fields. The file path is their plain
        /// concatenation, with no separator added, so each base directory ends with a slash.
        /// </summary>
        string _basedirectory = "";
        string _basefilename = "";
        /// <summary>
        /// _filename is set only after the existence check passes.
        /// </summary>
        string _filename       = null;
        string _givenurltext = null;
        /// <summary>
        /// Holds a string for the text kinds and a BitmapImage for the texture and .png kinds,
        /// depending on which extension branch ran.
        /// </summary>
        object _resourceitself = null;
        
        public PLTURL(string UrlText)
        {
            _givenurltext = UrlText;

            if (UrlText.StartsWith("file://"))
            {
                _basedirectory = @"C:/RENVIMEX/PLATFORM/";
                _basefilename = UrlText.Replace("file://", "");
                // Replace rewrites every occurrence, not just the suffix. For example, a.css.xaml
                // becomes a.css.lanveno_xaml_c after the .xaml step and then
                // a.lanveno_css_c.lanveno_xaml_c after the .css step, so it still takes the zipped
                // XAML branch.
                _basefilename = _basefilename.Replace(".xml", ".lanveno_xml_c");
                _basefilename = _basefilename.Replace(".xaml", ".lanveno_xaml_c");
                _basefilename = _basefilename.Replace(".png", ".lanveno_tex_c");
                _basefilename = _basefilename.Replace(".css", ".lanveno_css_c");
            }
            
            // EndsWith tests the original URL text, so only images URLs ending in .png or .xml are
            // redirected. An images URL with any other extension keeps the general block's result,
            // with {images}/ left in the file name.
            if (UrlText.StartsWith("file://{images}/") && UrlText.EndsWith(".png"))
            {
                _basedirectory = @"C:/RENVIMEX/PLATFORM/profiler-lanveno/resources/lanveno/images/";
                _basefilename = UrlText.Replace("file://{images}/", "");
                _basefilename = _basefilename.Replace(".xml", ".lanveno_xml_c");
                _basefilename = _basefilename.Replace(".xaml", ".lanveno_xaml_c");
                _basefilename = _basefilename.Replace(".png", ".lanveno_tex_c");
                _basefilename = _basefilename.Replace(".css", ".lanveno_css_c");
            }

            // An .xml URL under {images} goes to the layout images folder instead of the images
            // folder.
            if (UrlText.StartsWith("file://{images}/") && UrlText.EndsWith(".xml"))
            {
                _basedirectory = @"C:/RENVIMEX/PLATFORM/profiler-lanveno/resources/lanveno/layout/images/";
                _basefilename = UrlText.Replace("file://{images}/", "");
                _basefilename = _basefilename.Replace(".xml", ".lanveno_xml_c");
                _basefilename = _basefilename.Replace(".xaml", ".lanveno_xaml_c");
                _basefilename = _basefilename.Replace(".png", ".lanveno_tex_c");
                _basefilename = _basefilename.Replace(".css", ".lanveno_css_c");
            }
           
            if (UrlText.StartsWith("file://{layout}/"))
            {
                _basedirectory = @"C:/RENVIMEX/PLATFORM/profiler-lanveno/resources/lanveno/layout/";
                _basefilename = UrlText.Replace("file://{layout}/", "");
                _basefilename = _basefilename.Replace(".xml", ".lanveno_xml_c");
                _basefilename = _basefilename.Replace(".xaml", ".lanveno_xaml_c");
                _basefilename = _basefilename.Replace(".png", ".lanveno_tex_c");
                _basefilename = _basefilename.Replace(".css", ".lanveno_css_c");
            }

            if (UrlText.StartsWith("file://{styles}/"))
            {
                _basedirectory = @"C:/RENVIMEX/PLATFORM/profiler-lanveno/resources/lanveno/styles/";
                _basefilename = UrlText.Replace("file://{styles}/", "");
                _basefilename = _basefilename.Replace(".xml", ".lanveno_xml_c");
                _basefilename = _basefilename.Replace(".xaml", ".lanveno_xaml_c");
                _basefilename = _basefilename.Replace(".png", ".lanveno_tex_c");
                _basefilename = _basefilename.Replace(".css", ".lanveno_css_c");
            }

            if (UrlText.StartsWith("file://{resources}/"))
            {
                _basedirectory = @"C:/RENVIMEX/PLATFORM/profiler-lanveno/resources/lanveno/";
                _basefilename = UrlText.Replace("file://{resources}/", "");
                _basefilename = _basefilename.Replace(".xml", ".lanveno_xml_c");
                _basefilename = _basefilename.Replace(".xaml", ".lanveno_xaml_c");
                _basefilename = _basefilename.Replace(".png", ".lanveno_tex_c");
                _basefilename = _basefilename.Replace(".css", ".lanveno_css_c");
            }

            if (UrlText.StartsWith("file:///"))
            {
                _basedirectory = "";
                _basefilename = UrlText.Replace("file:///", "");
                _basefilename = _basefilename.Replace(".xml", ".lanveno_xml_c"); 
                _basefilename = _basefilename.Replace(".xaml", ".lanveno_xaml_c");
                _basefilename = _basefilename.Replace(".png", ".lanveno_tex_c");
                _basefilename = _basefilename.Replace(".css", ".lanveno_css_c");
            }

            // raw-resource skips the extension rewrite and keeps the name as it is. A .png here
            // reaches the plain BitmapImage branch, and other extensions fall through to
            // ReadAllText.
            if (UrlText.StartsWith("file://{raw-resource}/"))
            {
                _basedirectory = "";
                _basefilename = UrlText.Replace("file://{raw-resource}/", "");
            }

            if (UrlText.StartsWith("pfr://"))
            {
                _basedirectory = @"C:/RENVIMEX/PLATFORM/profiler-lanveno/resources/";
                _basefilename = UrlText.Replace("pfr://", "");
                _basefilename = _basefilename + "_c";
            }

            if (_basefilename == "") { throw new ArgumentException("Url is invalid!"); }
            
            // File.Exists returns false rather than throwing for a bad path. A missing file
            // therefore surfaces as the same ArgumentException as an unknown scheme.
            try
            {
                if (File.Exists(_basedirectory + _basefilename) == false) { throw new Exception(); }
            }
            
            catch
            {
                throw new ArgumentException("Url is invalid!");
            }

            _filename = _basedirectory + _basefilename;

            // The branches are tested against the rewritten name in this order, and the first
            // match returns. Any other name, such as a .txt under raw-resource, is read as text.
            if (_basefilename.EndsWith(".lanveno_xml_c")) { _resourceitself = PlatformServices.LANVENO.XMLC.DecompileXmlC(File.ReadAllBytes(_filename)); return; }
            if (_basefilename.EndsWith(".lanveno_xaml_c")) { _resourceitself = PlatformServices.LANVENO.ReadTextFromZip(_filename, "main.xaml"); return; }
            if (_basefilename.EndsWith(".lanveno_css_c")) { _resourceitself = PlatformServices.LANVENO.ReadTextFromZip(_filename, "main.css"); return; }
            if (_basefilename.EndsWith(".lanveno_tex_c")) { _resourceitself = PlatformServices.LANVENO.CreateBitmapImageFromZip(_filename, "main.png"); return; }
            // A .png ending survives only on raw-resource URLs. RelativeOrAbsolute lets a relative
            // path through as a relative Uri.
            if (_basefilename.EndsWith(".png")) { _resourceitself = new BitmapImage(new Uri(_filename, UriKind.RelativeOrAbsolute)); return; }
            _resourceitself = File.ReadAllText(_filename);
        }

        public string OriginalURLText
        {
            get
            {
                return _givenurltext;
            }
        }

        public object Resource
        {
            get
            {
                return _resourceitself;
            }
        }

        public static implicit operator PLTURL(string str)
        {
            return new PLTURL(str);
        }

        /// <summary>
        /// The left operand is not read. The result is a new PLTURL for the right-hand string,
        /// loaded exactly as in the constructor.
        /// </summary>
        public static PLTURL operator <<(PLTURL url, string str)
        {
            return new PLTURL(str);
        }

        /// <summary>
        /// A string resource is returned only for Text, and a non-string resource only for any
        /// other type; a mismatch gives null. For example, a BitmapImage requested as Text yields
        /// null. A null url throws inside the try, and the catch turns that into null as well.
        /// </summary>
        public static object operator >> (PLTURL url, LANVENOResourceType t)
        {
            try
            {
                object resource = url.Resource;

                if (resource == null) { return resource; }

                if ((resource is string) && (t == LANVENOResourceType.Text))        { return resource; }
                if ((!(resource is string)) && (t != LANVENOResourceType.Text))     { return resource; }

                return null;
            }

            catch
            {
                return null;
            }
        }
    }
}
