/*
 * A radio-style control with a text caption that clears its sibling buttons when it is clicked. A
 * left-button release on an active, unchecked button sets IsChecked to false on every RadioButton
 * child of its parent Grid or StackPanel, then checks itself and raises Clicked. The IsChecked and
 * IsActive setters repaint at once through UpdateState, which colours the outline, dot and caption
 * and shows the hover face from the pointer flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Description for RadioButton.
    /// </summary>
    public partial class RadioButton : System.Windows.Controls.UserControl
    {
        bool _IsChecked = false;
        bool _IsActive = true;
        bool _MouseOver = false;

        public event RoutedEventHandler Clicked;

        public RadioButton()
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

        /// <summary>
        /// Setting this from code repaints only this button; unlike a click, it does not clear any
        /// siblings.
        /// </summary>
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
            // Clicking a button that is already checked does nothing, so a group cannot be emptied
            // by clicking, and inactive buttons ignore clicks entirely.
            if(_IsActive == true && _IsChecked == false)
            {
                // Only direct children of a Grid or StackPanel parent are cleared; under any other
                // parent, or when nested deeper, other buttons keep their state. The loop also
                // clears this button and any inactive siblings, since the IsChecked setter ignores
                // IsActive.
                if(this.Parent is Grid)
                {
                    foreach(UIElement ui_e in (this.Parent as Grid).Children)
                    {
                        if(ui_e is RadioButton)
                        {
                            (ui_e as RadioButton).IsChecked = false;
                        }
                    }
                }
                else if(this.Parent is StackPanel)
                {
                    foreach (UIElement ui_e in (this.Parent as StackPanel).Children)
                    {
                        if (ui_e is RadioButton)
                        {
                            (ui_e as RadioButton).IsChecked = false;
                        }
                    }
                }

                // Set after the sweep so that this button ends up checked even though the loop
                // just cleared it; Clicked then sees IsChecked as true.
                this.IsChecked = true;

                //Fire event
                if (Clicked != null)
                    Clicked(this, e);
            }
        }

        //state logic
        public void UpdateState()

        {
            // Same colour scheme as the checkbox: one shared grey when active, and a darker grey
            // when inactive with the hover face hidden.
            if (this._IsActive == true)
            {
                RB_Outline.Stroke = new SolidColorBrush(Color.FromRgb(195, 195, 195));
                CheckedFace.Fill = new SolidColorBrush(Color.FromRgb(195, 195, 195));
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
                RB_Outline.Stroke = new SolidColorBrush(Color.FromRgb(136, 136, 136));
                CheckedFace.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
                MainRBCaption.Foreground = new SolidColorBrush(Color.FromRgb(136, 136, 136));
            }

            // Dot visibility follows IsChecked in both branches, so a disabled button still shows
            // its selection.
            if(this.IsChecked == true)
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
