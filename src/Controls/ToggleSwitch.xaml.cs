/*
 * A two-state switch that flips on left-button release while active and then raises Clicked. All
 * visual changes go through UpdateState. It paints the caption and face light grey when active and
 * darker grey when not, shows the hover face only while active, and starts the on or off
 * storyboard. The _IsAnimComplete flag makes each click or IsChecked assignment start that
 * storyboard once; hover and IsActive changes leave it set and replay nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Interaction logic for ToggleSwitch.xaml
    /// </summary>
    public partial class ToggleSwitch : UserControl
    {
        #region Event handlers

        public event RoutedEventHandler Clicked;

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            this._IsMouseOver = true;
            UpdateState();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            this._IsMouseOver = false;
            UpdateState();
        }

        /// <summary>
        /// Clicks while inactive are ignored. Otherwise the state flips and the animation flag is
        /// cleared so UpdateState plays the matching storyboard; only then is Clicked raised with
        /// the mouse arguments.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this._IsActive == true)
            {
                if (this._IsChecked) { this._IsChecked = false; this._IsAnimComplete = false; }
                else { this._IsChecked = true; this._IsAnimComplete = false; }
                UpdateState();
                this.Clicked?.Invoke(this, e);
            }
        }
        #endregion

        //Local vars
        private bool _IsActive = true;
        private bool _IsAnimComplete = true;
        private bool _IsChecked;
        private bool _IsMouseOver;

        public ToggleSwitch()
        {
            InitializeComponent();
        }

        public string ButtonCaption
        {
            get { return MainRBCaption.Text; }
            set { this.MainRBCaption.Text = value; }
        }

        public bool IsActive
        {
            get { return this._IsActive; }
            set
            { this._IsActive = value; this.UpdateState(); }
        }

        public bool IsChecked
        {
            get { return this._IsChecked; }
            // Assigning the current value still clears the flag, so the storyboard replays even
            // when nothing changed.
            set { this._IsAnimComplete = false; this._IsChecked = value; this.UpdateState(); }
        }

        public void UpdateState()
        {
            if (IsActive)
            {
                MainRBCaption.Foreground = new SolidColorBrush(Color.FromRgb(195, 195, 195));
                MainSWFace.Fill = new SolidColorBrush(Color.FromRgb(195, 195, 195));
                if (this._IsMouseOver)
                {
                    this.OverFace.Visibility = Visibility.Visible;
                }
                else
                {
                    this.OverFace.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // The hover face is not touched here, so it keeps whatever visibility it had when
                // the switch was deactivated.
                MainRBCaption.Foreground = new SolidColorBrush(Color.FromRgb(136, 136, 136));
                MainSWFace.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
            }

            if (this.IsChecked)
            {
                var storyboard = (Storyboard) this.FindResource("TurnOnAnimation");
                if (!this._IsAnimComplete) { storyboard.Begin(this.MainSwitch); this._IsAnimComplete = true; }
            }
            else
            {
                var storyboard = (Storyboard)this.FindResource("TurnOffAnimation");
                if (!this._IsAnimComplete) { storyboard.Begin(this.MainSwitch); this._IsAnimComplete = true; }
            }
        }
    }
}
