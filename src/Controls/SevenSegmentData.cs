/*
 * Holds the on/off state of seven display segments and turns a single character into one of those
 * states. A character goes through SetNumber, which compares it against a fixed list of digits,
 * letters and symbols and overwrites all seven flags on the first match; the char constructor is
 * just a call to SetNumber. The Segment_ properties read and write the same flags, so a caller can
 * set a glyph and then adjust single segments. The patterns fit a layout where segment 1 is top, 2
 * middle, 3 bottom, 4 upper left, 5 upper right, 6 lower left and 7 lower right.
 */
namespace DalvaLio.Controls
{
    public class SevenSegmentData
    {
        /// <summary>
        /// One flag per segment, where true means lit. As bool fields they default to false, and
        /// that is what the char constructor leaves when SetNumber does not recognise the
        /// character.
        /// </summary>
        private bool _S_1;
        private bool _S_2;
        private bool _S_3;
        private bool _S_4;
        private bool _S_5;
        private bool _S_6;
        private bool _S_7;

        #region ctors

        /// <summary>
        /// Lets create generic instance of 7-segment data type
        /// </summary>
        /// <param name="S_1"></param>
        /// <param name="S_2"></param>
        /// <param name="S_3"></param>
        /// <param name="S_4"></param>
        /// <param name="S_5"></param>
        /// <param name="S_6"></param>
        /// <param name="S_7"></param>
        public SevenSegmentData(bool S_1 = false, bool S_2 = false, bool S_3 = false, bool S_4 = false,
            bool S_5 = false, bool S_6 = false, bool S_7 = false)
        {
            // Copies each argument straight into its flag with no checks. With no arguments the
            // display is blank, and new SevenSegmentData(S_5: true, S_7: true) gives the same
            // flags as the digit '1'.
            _S_1 = S_1;
            _S_2 = S_2;
            _S_3 = S_3;
            _S_4 = S_4;
            _S_5 = S_5;
            _S_6 = S_6;
            _S_7 = S_7;
        }

        /// <summary>
        /// Let's create number to display
        /// </summary>
        /// <param name="num"></param>
        public SevenSegmentData(char num)
        {
            // Relies entirely on SetNumber. For a character it has no branch for, such as 'K', 'M'
            // or a space, every flag keeps its default false and the result is blank.
            SetNumber(num);
        }

        #endregion
        #region public segment set method
        
        /// <summary>
        /// An interface to set symbol to display
        /// </summary>
        /// <param name="numbertoset"></param>
        public void SetNumber(char numbertoset)
        {
            // Checks run top to bottom and each branch returns after writing all seven flags, so
            // at most one pattern applies. A character that matches no branch returns without
            // touching the flags, so the previous glyph stays: SetNumber('8') followed by
            // SetNumber('K') leaves all seven lit. Matching is on the exact char, so most letters
            // list both cases and a few give the two cases different shapes.
            if (numbertoset == '0')
            {
                _S_1 = true;
                _S_2 = false;
                _S_3 = true;
                _S_4 = true;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            // '1' lights only the two right-hand segments, 5 and 7. 'I' and 'i' further down
            // produce the identical pattern, so the two cannot be told apart on the display.
            if (numbertoset == '1')
            {
                _S_1 = false;
                _S_2 = false;
                _S_3 = false;
                _S_4 = false;
                _S_5 = true;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            if (numbertoset == '2')
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = true;
                _S_4 = false;
                _S_5 = true;
                _S_6 = true;
                _S_7 = false;
                return;
            }
            if (numbertoset == '3')
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = true;
                _S_4 = false;
                _S_5 = true;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            if (numbertoset == '4')
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = false;
                _S_4 = true;
                _S_5 = true;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            if (numbertoset == '5')
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = true;
                _S_4 = true;
                _S_5 = false;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            if (numbertoset == '6')
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = true;
                _S_4 = true;
                _S_5 = false;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            // '7' is the top segment plus both right segments, which is '1' with segment 1 added.
            if (numbertoset == '7')
            {
                _S_1 = true;
                _S_2 = false;
                _S_3 = false;
                _S_4 = false;
                _S_5 = true;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            // '8' is the only pattern in the list with all seven segments lit.
            if (numbertoset == '8')
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = true;
                _S_4 = true;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            if (numbertoset == '9')
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = true;
                _S_4 = true;
                _S_5 = true;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            // This compares with the char whose code is 0, not with the digit '0' handled first.
            // Passing '\0', for example default(char), is the explicit way to blank all seven
            // segments.
            if (numbertoset == 0)
            {
                _S_1 = false;
                _S_2 = false;
                _S_3 = false;
                _S_4 = false;
                _S_5 = false;
                _S_6 = false;
                _S_7 = false;
                return;
            }
            // Letters start here. 'A' is '8' without the bottom segment 3.
            if ((numbertoset == 'A') || (numbertoset == 'a'))
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = false;
                _S_4 = true;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            // 'B' and 'b' both give the lower-case b shape: middle, bottom, upper left and the
            // lower pair, with the top off.
            if ((numbertoset == 'B') || (numbertoset == 'b'))
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = true;
                _S_4 = true;
                _S_5 = false;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            // Upper and lower case c differ. 'C' draws top, bottom and the left pair, while 'c'
            // below draws only middle, bottom and lower left.
            if (numbertoset == 'C')
            {
                _S_1 = true;
                _S_2 = false;
                _S_3 = true;
                _S_4 = true;
                _S_5 = false;
                _S_6 = true;
                _S_7 = false;
                return;
            }
            if (numbertoset == 'c')
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = true;
                _S_4 = false;
                _S_5 = false;
                _S_6 = true;
                _S_7 = false;
                return;
            }
            // 'D' and 'd' share the lower-case d shape, the mirror image of 'b': middle, bottom,
            // upper right and the lower pair.
            if ((numbertoset == 'D') || (numbertoset == 'd'))
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = true;
                _S_4 = false;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            if ((numbertoset == 'E') || (numbertoset == 'e'))
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = true;
                _S_4 = true;
                _S_5 = false;
                _S_6 = true;
                _S_7 = false;
                return;
            }
            if ((numbertoset == 'F') || (numbertoset == 'f'))
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = false;
                _S_4 = true;
                _S_5 = false;
                _S_6 = true;
                _S_7 = false;
                return;
            }
            // 'G' is '6' without the middle segment 2.
            if ((numbertoset == 'G') || (numbertoset == 'g'))
            {
                _S_1 = true;
                _S_2 = false;
                _S_3 = true;
                _S_4 = true;
                _S_5 = false;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            // 'H' lights both vertical pairs plus the middle. 'h' below drops the upper right
            // segment 5.
            if (numbertoset == 'H')
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = false;
                _S_4 = true;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            if (numbertoset == 'h')
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = false;
                _S_4 = true;
                _S_5 = false;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            if ((numbertoset == 'I') || (numbertoset == 'i'))
            {
                _S_1 = false;
                _S_2 = false;
                _S_3 = false;
                _S_4 = false;
                _S_5 = true;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            if ((numbertoset == 'J') || (numbertoset == 'j'))
            {
                _S_1 = false;
                _S_2 = false;
                _S_3 = true;
                _S_4 = false;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            if ((numbertoset == 'L') || (numbertoset == 'l'))
            {
                _S_1 = false;
                _S_2 = false;
                _S_3 = true;
                _S_4 = true;
                _S_5 = false;
                _S_6 = true;
                _S_7 = false;
                return;
            }
            if ((numbertoset == 'N') || (numbertoset == 'n'))
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = false;
                _S_4 = false;
                _S_5 = false;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            // 'O' repeats the pattern of the digit '0'. 'o' below draws the small lower loop of
            // middle, bottom and the lower pair.
            if (numbertoset == 'O')
            {
                _S_1 = true;
                _S_2 = false;
                _S_3 = true;
                _S_4 = true;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            if (numbertoset == 'o')
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = true;
                _S_4 = false;
                _S_5 = false;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            if ((numbertoset == 'P') || (numbertoset == 'p'))
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = false;
                _S_4 = true;
                _S_5 = true;
                _S_6 = true;
                _S_7 = false;
                return;
            }
            // 'Q' and 'q' give '9' without the bottom segment. 'Y' and 'y' further down give '9'
            // without the top.
            if ((numbertoset == 'Q') || (numbertoset == 'q'))
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = false;
                _S_4 = true;
                _S_5 = true;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            // 'R' and 'r' light just the middle and lower left segments. 'N' and 'n' above add
            // lower right to that.
            if ((numbertoset == 'R') || (numbertoset == 'r'))
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = false;
                _S_4 = false;
                _S_5 = false;
                _S_6 = true;
                _S_7 = false;
                return;
            }
            // 'S' and 's' repeat the digit '5' pattern exactly.
            if ((numbertoset == 'S') || (numbertoset == 's'))
            {
                _S_1 = true;
                _S_2 = true;
                _S_3 = true;
                _S_4 = true;
                _S_5 = false;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            if ((numbertoset == 'U') || (numbertoset == 'u'))
            {
                _S_1 = false;
                _S_2 = false;
                _S_3 = true;
                _S_4 = true;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
                return;
            }
            if ((numbertoset == 'Y') || (numbertoset == 'y'))
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = true;
                _S_4 = true;
                _S_5 = true;
                _S_6 = false;
                _S_7 = true;
                return;
            }
            // Symbols: '-' lights only the middle segment, '_' only the bottom, and '=' both of
            // them.
            if (numbertoset == '-')
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = false;
                _S_4 = false;
                _S_5 = false;
                _S_6 = false;
                _S_7 = false;
                return;
            }
            if (numbertoset == '_')
            {
                _S_1 = false;
                _S_2 = false;
                _S_3 = true;
                _S_4 = false;
                _S_5 = false;
                _S_6 = false;
                _S_7 = false;
                return;
            }
            if (numbertoset == '=')
            {
                _S_1 = false;
                _S_2 = true;
                _S_3 = true;
                _S_4 = false;
                _S_5 = false;
                _S_6 = false;
                _S_7 = false;
                return;
            }
            // '|' lights both vertical pairs and nothing horizontal. As the last check it needs no
            // return, since the method ends right after.
            if (numbertoset == '|')
            {
                _S_1 = false;
                _S_2 = false;
                _S_3 = false;
                _S_4 = true;
                _S_5 = true;
                _S_6 = true;
                _S_7 = true;
            }
        }

        #endregion
        #region public segment properties

        /// <summary>
        /// Plain accessors over the same flags, so writes here and calls to SetNumber overwrite
        /// each other. Whichever runs last decides what a segment shows.
        /// </summary>
        public bool Segment_1 { get => _S_1; set => _S_1 = value; }
        public bool Segment_2 { get => _S_2; set => _S_2 = value; }
        public bool Segment_3 { get => _S_3; set => _S_3 = value; }
        public bool Segment_4 { get => _S_4; set => _S_4 = value; }
        public bool Segment_5 { get => _S_5; set => _S_5 = value; }
        public bool Segment_6 { get => _S_6; set => _S_6 = value; }
        public bool Segment_7 { get => _S_7; set => _S_7 = value; }

        #endregion
    }
}
