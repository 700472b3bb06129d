/*
 * Tests how SevenSegmentData turns a character into seven segment flags, which the Segments helper
 * reads back in order.
 */
using DalvaLio.Controls;
using Xunit;

namespace DalvaLio.Tests
{
    public class SevenSegmentDataTests
    {
        [Fact]
        public void SetNumber_LightsTheDigitsSegments()
        {
            var data = new SevenSegmentData();

            data.SetNumber('4');

            Assert.Equal(new[] { false, true, false, true, true, false, true }, Segments(data));
        }

        [Fact]
        public void SetNumber_BlankTurnsAllOff_UnknownSymbolKeepsSegments()
        {
            var data = new SevenSegmentData('8');

            // An unknown symbol leaves the flags that the constructor set for '8' unchanged.
            data.SetNumber('%');
            Assert.Equal(new[] { true, true, true, true, true, true, true }, Segments(data));

            // Character zero clears every segment; new bool[7] is all false.
            data.SetNumber((char)0);
            Assert.Equal(new bool[7], Segments(data));
        }

        static bool[] Segments(SevenSegmentData d)
        {
            return new[] { d.Segment_1, d.Segment_2, d.Segment_3, d.Segment_4, d.Segment_5, d.Segment_6, d.Segment_7 };
        }
    }
}
