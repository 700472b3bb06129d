/*
 * Displays a single image. src, ResourceName, Url and Texture each load it from a different kind
 * of reference and write MainTCImage.Source directly, so whichever ran last wins.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Interaction logic for TextureControl.xaml
    /// </summary>
    public partial class TextureControl : UserControl
    {
        private PLTURL _PLTURL;
        private string _TextureName = "<none>";

        public string src
        {
            set
            {
                // Assigning a string here compiles only through a conversion from string to
                // PLTURL. The resulting resource must not be a string and must be a BitmapImage,
                // or the cast below throws.
                this._PLTURL = value;
                if (_PLTURL.Resource is string) throw new System.ArgumentException("URL must point to texture resource!");
                MainTCImage.Source = (BitmapImage)_PLTURL.Resource;
            }
        }

        public Stretch TextureStretch
        {
            get { return MainTCImage.Stretch; }
            set { MainTCImage.Stretch = value; }
        }

        public TextureControl()
        {
            InitializeComponent();
        }

        public string ResourceName
        {
            set
            {
                try
                {
                    // Any failure while reading the resource clears the image instead of
                    // propagating.
                    MainTCImage.Source = PlatformServices.LANVENO.ReadTextureResource(value);
                }
                catch { MainTCImage.Source = null;  }
            }
        }

        public LANVENO_Url Url
        {
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Url must not be null!");

                // Only the Layout and BinaryLayout resource types pass, and the file must also
                // report valid before its Texture is used.
                if((value.ResourceType!= LANVENOResourceType.Layout)&&(value.ResourceType != LANVENOResourceType.BinaryLayout))
                    throw new ArgumentException("Url must point to markup resource!");
                
                if(!value.IsFileValid)
                    throw new Exception("File, which url points to must be valid!");
                
                MainTCImage.Source = value.Texture;
            }
        }

        public string Texture
        {
            get { return _TextureName; }
            set
            {
                _TextureName = value;

                if ((_TextureName == null)||(_TextureName=="")) { _TextureName = "<none>"; }
                if (_TextureName != "<none>") { MainTCImage.Source = LANVENO_UI.GetTexture(_TextureName); }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
