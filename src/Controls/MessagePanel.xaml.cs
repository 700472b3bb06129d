/*
 * A content control that shows a caption and a background image, which it looks up by texture name
 * when the control loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Description for MessagePanel.
    /// </summary>
    public partial class MessagePanel : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// Read only by UpdateState, so changing it after load has no visible effect until
        /// UpdateState is called again.
        /// </summary>
        public string BackgroundTexture { get; set; } = "cp1";

        public MessagePanel()
        {
            this.InitializeComponent();
        }

        
        //message caption
        public Object PanelCaption
        {
            get { return Main_wMsg_Caption.Content; }
            set { Main_wMsg_Caption.Content = value; }
        }
        #region eventhandlers

        // Private Event Handlers


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateState();
        }

        #endregion

        #region State Logic

        public void UpdateState()
        {

            // The name is passed unchanged to LANVENO_UI.GetTexture, and the result becomes the
            // image source.
            Main_wMsg_BG.Source = LANVENO_UI.GetTexture(BackgroundTexture);
        }

        #endregion
    }
}
