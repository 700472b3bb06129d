/*
 * A seven-segment display that paints a background shape and seven segment shapes from a
 * SevenSegmentData value and three brushes. The constructor loads default brushes from resources
 * but does not repaint, so the shapes keep their initial fills until a property is set. Every
 * setter stores its value and calls UpdateState, which fills the background and gives each segment
 * the active brush when its flag is true and the disabled brush otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DalvaLio.Controls
{
    /// <summary>
    /// Description for SevenSegmentIndicator.
    /// </summary>
    public partial class SevenSegmentIndicator : System.Windows.Controls.UserControl
    {
        System.Windows.Media.Brush _b_Bg;
        System.Windows.Media.Brush _b_Ac;
        System.Windows.Media.Brush _b_Ds;

        /// <summary>
        /// Starts with all seven flags false, so the first repaint draws every segment with the
        /// disabled brush.
        /// </summary>
        SevenSegmentData _ssd = new SevenSegmentData(false, false, false, false, false, false, false);

        char _display_num;

        public SevenSegmentIndicator()
        {
            this.InitializeComponent();
            // FindResource throws if a key is not found, and the as cast leaves the field null
            // when the resource is not a Brush.
            _b_Bg = this.FindResource("COL_BKG") as Brush;
            _b_Ac = this.FindResource("COL_ACTIVE") as Brush;
            _b_Ds = this.FindResource("COL_DISABLED") as Brush;
        }



        public Brush IndicatorBackground
        {
            get { return _b_Bg; }
            set { _b_Bg = value; UpdateState(); }
        }
        public Brush IndicatorActiveBrush
        {
            get { return _b_Ac; }
            set { _b_Ac = value; UpdateState(); }
        }
        public Brush IndicatorInactiveBrush
        {
            get { return _b_Ds; }
            set { _b_Ds = value; UpdateState(); }
        }


        public SevenSegmentData SegmentData
        {
            get { return _ssd; }
            // Replaces the flags without touching _display_num, so Symbol can then report a
            // character that no longer matches the segments shown.
            set { _ssd = value; UpdateState(); }
        }

        public char Symbol
        {
            get { return _display_num; }
            set 
            {
                // The character goes to SetNumber on the current data before it is stored and
                // drawn.
                _ssd.SetNumber(value);
                _display_num = value;
                UpdateState(); 
            }
        }

        public void UpdateState()
        {
            #region Update Background

            BkGFace.Fill = _b_Bg;

            #endregion

            #region Segment 1

            if (_ssd.Segment_1 == true)
                SG_1.Fill = _b_Ac;
            else
                SG_1.Fill = _b_Ds;

            #endregion

            #region Segment 2

            if (_ssd.Segment_2 == true)
                SG_2.Fill = _b_Ac;
            else
                SG_2.Fill = _b_Ds;

            #endregion

            #region Segment 3

            if (_ssd.Segment_3 == true)
                SG_3.Fill = _b_Ac;
            else
                SG_3.Fill = _b_Ds;

            #endregion

            #region Segment 4

            if (_ssd.Segment_4 == true)
                SG_4.Fill = _b_Ac;
            else
                SG_4.Fill = _b_Ds;

            #endregion

            #region Segment 5

            if (_ssd.Segment_5 == true)
                SG_5.Fill = _b_Ac;
            else
                SG_5.Fill = _b_Ds;

            #endregion

            #region Segment 6

            if (_ssd.Segment_6 == true)
                SG_6.Fill = _b_Ac;
            else
                SG_6.Fill = _b_Ds;

            #endregion

            #region Segment 7

            if (_ssd.Segment_7 == true)
                SG_7.Fill = _b_Ac;
            else
                SG_7.Fill = _b_Ds;

            #endregion
        }
    }
}
