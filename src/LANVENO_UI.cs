/*
 * Static helpers that show a warning message box with one OK button and fetch a named texture
 * image from the platform's LANVENO services.
 */
using System.Windows;
using System.Windows.Media.Imaging;

namespace DalvaLio
{
    public static class LANVENO_UI
    {
        public static void ShowMessage(string caption, string text)
        {
            // MessageBox.Show takes the text before the caption, so the parameters swap places
            // here.
            MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static BitmapImage GetTexture(string name)
        {
            return PlatformServices.LANVENO.ReadTextureResource(name);
        }
    }
}
