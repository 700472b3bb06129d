/*
 * A clickable user control that shows a caption and swaps overlay faces to show whether it is
 * active and whether the pointer is over it. Mouse enter and leave record the hover flag, and
 * every visual change goes through UpdateState, which recolours the caption and toggles the hover
 * and inactive faces. A left-button release raises Clicked only while the control is active.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Description for Button.
    /// </summary>
    public partial class Button : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Starts true, so a new button accepts clicks and is drawn as active on load.
        /// </summary>
        bool _IsActive = true;
        bool _IsMouseEnter;
        /// <summary>
        /// Raised on left-button release, not on press, and passes the mouse event args through.
        /// </summary>
        public event RoutedEventHandler Clicked;

        public Button()
        {
            this.InitializeComponent();
        }

        //Caption

        public Object ButtonCaption
        {
            get { return MainButtonCaption.Content; }
            set { MainButtonCaption.Content = value; }
        }

        //Active property

        public bool IsActive
        {
            get { return _IsActive; }
            // Setting this does not repaint, so call UpdateState afterwards or the faces keep
            // showing the old state; clicks are blocked or allowed at once, though.
            set { _IsActive = value; }
        }

        #region EventHandlers

        // Private Event Handlers

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateState();
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_IsActive == false) return;

            //Fire event
            if(Clicked != null)
                Clicked(this, e);
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            _IsMouseEnter = true;
            UpdateState();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            _IsMouseEnter = false;
            UpdateState();
        }
        #endregion

        #region State Logic

        /// <summary>
        /// When active, the hover face follows the pointer flag and the inactive face is hidden;
        /// when inactive, the caption gets a dimmer grey and the hover face stays hidden even while
        /// the pointer is over it.
        /// </summary>
        public void UpdateState()

        {
            

            if (_IsActive == true)
            {
                MainButtonCaption.Foreground = new SolidColorBrush(Color.FromRgb(195, 195, 195));

                InactiveFace.Visibility = Visibility.Hidden;

                if (_IsMouseEnter == true)
                    OverFace.Visibility = Visibility.Visible;
                else
                    OverFace.Visibility = Visibility.Hidden;
            }
            else
            {
                MainButtonCaption.Foreground = new SolidColorBrush(Color.FromRgb(102, 102, 102));
                OverFace.Visibility = Visibility.Hidden;
                InactiveFace.Visibility = Visibility.Visible;
            }

           



        }

        #endregion
    }
}
