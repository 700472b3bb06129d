/*
 * A captioned panel whose background can be switched between a light and a dark translucent brush.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Description for Panel.
    /// </summary>
    public partial class Panel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Both brushes are created once per panel and reused on each toggle: white with alpha 4 of
        /// 255, nearly invisible, and black with alpha 136.
        /// </summary>
        System.Windows.Media.Brush _bLightMode = new SolidColorBrush(Color.FromArgb(4, 255, 255, 255));
        System.Windows.Media.Brush _bDarkMode = new SolidColorBrush(Color.FromArgb(136, 0, 0, 0));

        public Panel()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Write-only; until it is first set, MainBG keeps whatever background it already had.
        /// </summary>
        public bool DarkMode
        {
            set 
            {
                if(value == true)
                    MainBG.Background = _bDarkMode;
                else
                    MainBG.Background = _bLightMode;
            }
        }

        public string PanelCaption
        {
            get
            {
                return MainPanelCaption.Text;
            }
            set
            {
                MainPanelCaption.Text = value;
            }
        }
    }
}
