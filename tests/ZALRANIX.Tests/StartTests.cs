/*
 * Starts the window against several adapter states: the default two sample ports, no ports at all,
 * a settings file with a blank line, and a third API port next to a device with only a product ID.
 * Each test builds a Harness, started at once or with h.Start after setup, and checks the panels
 * or the dialog text.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZALRANIX.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheSamplePortsAndTheirLiveReports()
        {
            using (var h = new Harness())
            {
                // The default sample puts an N64 on port 1 at firmware 4.2 and a PSX_DS2 on port 2
                // at 3.1, and slot 3 stays disabled.
                Assert.Equal("Player ID:1", h.Control<Label>("playerID1").Text);
                Assert.Equal("N64", h.Control<TextBox>("CDinput1").Text);
                Assert.Equal("4.2", h.Control<TextBox>("FMinput1").Text);
                Assert.Equal("PSX_DS2", h.Control<TextBox>("CDinput2").Text);
                Assert.Equal("3.1", h.Control<TextBox>("FMinput2").Text);
                Assert.True(h.Control<GroupBox>("fpgb1").Enabled);
                Assert.False(h.Control<GroupBox>("fpgb3").Enabled);
                // Port 2 holds button 9 (byte 2, bit 0): its cell in the picture turns red.
                Harness.WaitFor(() => h.Ui(() =>
                {
                    var img = h.Control<PictureBox>("pb2").Image as Bitmap;
                    return img != null && img.GetPixel(13, 73).R > 100 && img.GetPixel(13, 73).G < 50;
                }));
            }
        }

        [Fact]
        public void StartWithNoAdapterSaysSoBeforeItExits()
        {
            // An empty port state with start: false lets the test start the window itself and
            // catch the dialog.
            using (var h = new Harness("", start: false))
            {
                h.Start();
                string text = null;
                Harness.WaitFor(() => Harness.Dialog() != null);
                text = Harness.Text(Harness.Dialog());
                // The exit follows the box; the test stops the window's thread before it.
                h.UiThread.Abort();
                Assert.Equal("The API could not find any LansaVio products, will now exit.", text);
            }
        }

        [Fact]
        public void StartReadsACfgWithABlankLineAndRunsAgain()
        {
            using (var h = new Harness(start: false))
            {
                // The blank line sits between two entries, so reading must get past it and still
                // take the line after.
                File.WriteAllText(Path.Combine(h.Folder, "APITOOL.cfg"), "autoCheckForUpdates,0\n\nSkipCheckForZalroViaTer,0\n");
                h.Start();
                Assert.True(h.Control<GroupBox>("fpgb2").Enabled);
                // A second run finds the same ports in the same slots.
                Assert.Equal(new[] { 1, 2, 0, 0 }, h.Ui(() => DirectInputWrapper.Initialize(h.Form)));
            }
        }

        [Fact]
        public void StartWithThreeApiPortsAndAnotherDeviceOffersToContinue()
        {
            string third = Harness.N64Port.Replace("[port 1]\nplayer = 1", "[port 3]\nplayer = 3");
            // Port 4 has only a pid, so it counts as another device next to the three API ports.
            // After answering No, slot 3 still holds the copied N64.
            using (var h = new Harness(Harness.N64Port + Harness.PsxPort + third + "[port 4]\npid = 0x0A61\n"))
            {
                Assert.StartsWith("The API found extra devices attached.", Harness.Answer("No"));
                Harness.WaitFor(() => h.Control<GroupBox>("fpgb3").Enabled && h.Control<TextBox>("CDinput3").Text == "N64");
            }
        }
    }
}
