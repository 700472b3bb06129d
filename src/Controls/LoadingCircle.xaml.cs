/*
 * A spinner whose constructor starts the LoadAnim storyboard on the rotating element, so it
 * animates from creation; BarColor exposes the segment stroke.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Description for LoadingCircle.
    /// </summary>
    public partial class LoadingCircle : System.Windows.Controls.UserControl
    {
        public LoadingCircle()
        {
            this.InitializeComponent();

            #region Begin Animation
            (this.FindResource("LoadAnim") as Storyboard).Begin(MainStuffToRotate);
            #endregion
        }

        #region Public Members

        /// <summary>
        /// Reads and writes Segm.Stroke directly, with no backing field.
        /// </summary>
        public Brush BarColor
        {
            get { return this.Segm.Stroke; }
            set { this.Segm.Stroke = value; }
        }

        #endregion
    }
}
