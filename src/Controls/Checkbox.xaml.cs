/*
 * A toggle control with a text caption whose check mark, outline and hover face are driven by
 * three private flags. Setting IsChecked or IsActive stores the flag and calls UpdateState at
 * once, so callers never repaint by hand. A left-button release on an active box flips IsChecked
 * through the property and then raises Clicked, so handlers read the new value. Hover enter and
 * leave only change the hover flag and repaint.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Description for Checkbox.
    /// </summary>
    public partial class CheckBox : System.Windows.Controls.UserControl
    {
        bool _IsChecked = false;
        bool _IsActive = true;
        bool _MouseOver = false;

        public event RoutedEventHandler Clicked;

        public CheckBox()
        {
            this.InitializeComponent();
        }

        //Property Definitions:

        public string ButtonCaption
        {
            get 
            {
                return MainRBCaption.Text;
            }
            set
            {
                MainRBCaption.Text = value;
            }
        }

        public bool IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                _IsChecked = value;
                UpdateState();
            }
        }

        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
                UpdateState();
            }
            
        }
        #region Event Handling
        
        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            _MouseOver = true;
            UpdateState();
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Both branches flip the value and then raise Clicked; an inactive box falls through
            // with no change and no event. Example: an active, unchecked box becomes checked, and
            // Clicked fires with IsChecked already true.
            if (_IsActive == true && _IsChecked == false)
            {
                this.IsChecked = true;
                //Fire event
                if (Clicked != null)
                    Clicked(this, e);
            }

            else if (_IsActive == true && _IsChecked == true)
            {
                this.IsChecked = false;
                //Fire event
                if (Clicked != null)
                    Clicked(this, e);
            }

            return;
        }

        //state logic
        public void UpdateState()
        {
            // The active branch gives the outline, mark and caption one shared grey and shows the
            // hover face only while the pointer is over the box; the inactive branch uses a darker
            // shared grey and hides the hover face.
            if (this._IsActive == true)
            {
                RB_Outline.BorderBrush = new SolidColorBrush(Color.FromRgb(195, 195, 195));
                CheckedFace.Background = new SolidColorBrush(Color.FromRgb(195, 195, 195));
                MainRBCaption.Foreground = new SolidColorBrush(Color.FromRgb(195, 195, 195));
                if (_MouseOver == true)
                {
                    OverFace.Visibility = Visibility.Visible;
                }
                else
                {
                    OverFace.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                InactiveFace.Visibility = Visibility.Hidden;
                OverFace.Visibility = Visibility.Hidden;
                RB_Outline.BorderBrush = new SolidColorBrush(Color.FromRgb(136, 136, 136));
                CheckedFace.Background = new SolidColorBrush(Color.FromRgb(136, 136, 136));
                MainRBCaption.Foreground = new SolidColorBrush(Color.FromRgb(136, 136, 136));
            }

            // Runs after the colour branch in every case, so a disabled box still shows or hides
            // its mark according to IsChecked.
            if (this.IsChecked == true)
            {
                CheckedFace.Visibility = Visibility.Visible;

            }

            else
            {
                    CheckedFace.Visibility = Visibility.Hidden;
                
            }
            return;
        }

        #endregion

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            _MouseOver = false;
            UpdateState();
        }
    }
}
