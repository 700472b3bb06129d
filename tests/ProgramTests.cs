/*
 * Checks string lookup and the platform's boot console output. Console.Out is swapped for a
 * StringWriter and restored in finally, so later tests write to the real console again.
 */
using System;
using System.IO;
using Xunit;

namespace DalvaLio.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Localization_GivesTableTextOrKey()
        {
            Assert.Equal("Close", Localization.GetLocalizationString("DevTestWindow_Close"));
            // A missing key comes back unchanged instead of null.
            Assert.Equal("No_Such_Key", Localization.GetLocalizationString("No_Such_Key"));
        }

        [Fact]
        public void Boot_WritesItsConsoleLines()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                Console.SetOut(output);
                Platform.LANVENO_IO.Write_O("ignored");
                Platform.LANVENO.ForceSystemState(default(Platform.SystemState), default(Platform.LanvenoState));
            }
            finally
            {
                Console.SetOut(console);
            }

            // The text given to Write_O is not in the expected output; the first line ends in a
            // literal \r\n and the last in Environment.NewLine.
            Assert.Equal("Test();\r\n[Platform] => LANVENO:Main:SystemStateParser => Failed to force system state." + Environment.NewLine, output.ToString());
        }
    }
}
