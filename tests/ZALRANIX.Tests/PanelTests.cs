/*
 * Drives the main window's port panels, and the ALRENIA calls that nothing in the window makes,
 * against an Adapter whose per-port key/value state the tests read and change. Each test builds a
 * Harness and triggers a handler by name or sets a control. It can also change port state through
 * Set. It then waits for the port's poll to carry the change into ALRENIA's buffers, the panel's
 * pictures and labels, or the Adapter's received lines. Calls that raise a message box are posted
 * with h.Post, so Harness.Answer can read and close the box on the test thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using StandIn;
using Xunit;

namespace ZALRANIX.Tests
{
    /// <summary>The port panels and ALRENIA's calls with no caller.</summary>
    public class PanelTests
    {
        /// <summary>
        /// Every port state change in these tests goes through this helper, so each one is made
        /// while Adapter.Sync is held. It is internal so other test classes can use it too.
        /// </summary>
        internal static void Set(Harness h, int port, string key, string value)
        {
            lock (Adapter.Sync) h.Port(port).Set(key, value);
        }

        /// <summary>
        /// Reads one pixel of a picture box's image through h.Ui. The image must already be set,
        /// because a null Image cast to Bitmap makes GetPixel throw.
        /// </summary>
        static Color Pixel(Harness h, string box, int x, int y)
        {
            return h.Ui(() => ((Bitmap)h.Control<PictureBox>(box).Image).GetPixel(x, y));
        }

        /// <summary>
        /// Loose test for the marking red. A pressure colour of R 0xB0, G 0 counts as red. Gray,
        /// black and white do not, since their green is 50 or more.
        /// </summary>
        static bool Red(Color c) { return c.R > 100 && c.G < 50; }

        /// <summary>Waits for two fresh info replies of a port, so the panel has been refreshed after the first.</summary>
        static void Refreshed(Harness h, string data)
        {
            // Waits for two replies because the first new reply may have come in before the panel
            // was redrawn from it; only a second one guarantees a full refresh after it. The wait
            // compares array references, so it only sees replies stored as a new byte[].
            for (int i = 0; i < 2; i++)
            {
                byte[] old = h.Field<byte[]>(data);
                Harness.WaitFor(() => h.Field<byte[]>(data) != old);
            }
        }

        [Fact]
        public void LivePanelShowsButtonsBarsDialAndPressure()
        {
            // The N64 sample's axes are replaced with values that light every bar. 80 80 is stick
            // 1, C8 is the Z1 bar and A0 60 is stick 2. Then come 40 for Z2, 80 for the slider, FF
            // for the dial and 02 for the dial position, matching the checks below.
            string n64 = Harness.N64Port.Replace("axes = 80 80 00 A0 60 00 00 00 02", "axes = 80 80 C8 A0 60 40 80 FF 02");
            using (var h = new Harness(n64 + Harness.PsxPort))
            {
                Harness.WaitFor(() => h.Ui(() => h.Control<PictureBox>("pb1").Image != null));
                // Buttons 1 and 3 held (05), 2 not; bars Z1 200, Z2 64, slider 128, dial 255 (value >> 2 pixels).
                Assert.True(Red(Pixel(h, "pb1", 13, 58)) && Red(Pixel(h, "pb1", 43, 58)));
                Assert.False(Red(Pixel(h, "pb1", 28, 58)));
                // Bar lengths are value >> 2, so 200, 64, 128 and 255 give 50, 16, 32 and 63
                // pixels at rows 10, 20, 30 and 40. The red probes inside each bar and the clear
                // probes past each end only hold together if the bars start near x 95 to 98.
                Assert.True(Red(Pixel(h, "pb1", 140, 10)) && Red(Pixel(h, "pb1", 108, 20)) && Red(Pixel(h, "pb1", 125, 30)) && Red(Pixel(h, "pb1", 157, 40)));
                Assert.False(Red(Pixel(h, "pb1", 150, 10)) || Red(Pixel(h, "pb1", 115, 20)) || Red(Pixel(h, "pb1", 130, 30)));
                // Dial position 2: the cross right of the circle, none at position 6 (left).
                Func<int, int, bool> crossAt = (x, y) => Enumerable.Range(y, 10).Any(j => Enumerable.Range(x, 8).Any(i => Red(Pixel(h, "pb1", i, j))));
                Assert.True(crossAt(145, 64));
                Assert.False(crossAt(125, 64));
                // Sticks: 128/128 in the middle of box 1, 160/96 right of and above the middle of box 2.
                Assert.True(crossAt(20, 19) && crossAt(69, 15));
                Assert.False(crossAt(64, 22));
                // The PSX_DS2 port's button 9 is red at its pressure (report 0x15, byte 11: B0).
                Harness.WaitFor(() => Pixel(h, "pb2", 13, 73).R == 0xB0 && Pixel(h, "pb2", 13, 73).G == 0);
            }
        }

        [Fact]
        public void ModeLabelsFlipTheirBitAndStayAsSet()
        {
            using (var h = new Harness())
            {
                // Sets the 0x40 bit first. The received modes then go from 0x40 to 0x48 once
                // Hotswap Disabled adds 0x08, which shows that each click flips one bit and keeps
                // the others.
                h.Click("udlrtxt2_Click");
                // Hotswap Disabled warns before it turns on.
                h.Post(() => h.Click("hsdtxt2_Click"));
                Assert.StartsWith("Using this feature may have undesirable effects.", Harness.Answer());
                Harness.WaitFor(() => h.Received("port 2: modes 0x48"));
                Assert.True(h.Received("port 2: modes 0x40"));
                // p2Data only holds 0x48 once a reply read after the change has reached the panel.
                // That is why the two-reply wait comes before reading byte 1 and the label
                // colours.
                Refreshed(h, "p2Data");
                Assert.Equal(0x48, h.Field<byte[]>("p2Data")[1]);
                Assert.Equal(Color.Gray, h.Control<Label>("udlrtxt2").ForeColor);
                Assert.Equal(Color.Black, h.Control<Label>("hsdtxt2").ForeColor);
                Assert.Equal(Color.Black, h.Control<Label>("apdtxt2").ForeColor);
                Assert.Equal(Color.Gray, h.Control<Label>("a2dtxt2").ForeColor);
            }
        }

        [Fact]
        public void SaveModesAndRestoreDefaults()
        {
            using (var h = new Harness())
            {
                h.Click("apdtxt2_Click");
                h.Click("e_save_2_Click");
                Assert.Equal("0x10", h.Port(2).Get("saved_flags"));
                h.Post(() => h.Click("e_reset_2_Click"));
                Assert.Equal("EEprom has been restored to factory settings!", Harness.Answer());
                Assert.True(h.Received("port 2: factory settings restored"));
                // init reloads the panel from the factory flags (0x00).
                Harness.WaitFor(() => h.Field<byte[]>("p2Data")[1] == 0 && h.Control<Label>("udlrtxt2").ForeColor == Color.Gray);
                Assert.Equal("0x00", h.Port(2).Get("flags"));
            }
        }

        [Fact]
        public void SaveModesOnAnUnpluggedPortSendsNothingUntilItIsBack()
        {
            using (var h = new Harness())
            {
                Set(h, 2, "plugged", "0");
                // The port is marked unplugged and then dropped. The wait for a null device makes
                // the save below run with nothing attached.
                Adapter.Drop(h.Port(2), -1);
                Harness.WaitFor(() => h.Field<ALRENIA>("alreNia2").device == null);
                h.Click("e_save_2_Click");
                Assert.False(h.Received("port 2: modes saved"));
                Set(h, 2, "plugged", "1");
                // Red is the panel's dropped colour. The longer 5000 wait gives the port time to
                // be found again once plugged is 1.
                Harness.WaitFor(() => h.Control<GroupBox>("fpgb2").BackColor != Color.Red, 5000);
                h.Click("e_save_2_Click");
                Assert.True(h.Received("port 2: modes saved"));
            }
        }

        [Fact]
        public void ResetPortDropsItRedAndReloadsItWhenBack()
        {
            using (var h = new Harness())
            {
                // It comes back on newer firmware, which only a reload of the panel shows.
                Set(h, 2, "firmware", "3.2");
                h.Click("reset2_Click");
                Harness.WaitFor(() => h.Control<GroupBox>("fpgb2").BackColor == Color.Red);
                Harness.WaitFor(() => h.Control<GroupBox>("fpgb2").BackColor != Color.Red, 5000);
                Assert.True(h.Received("port 2: reset") && h.Received("port 2: back as product ID 0x0D05"));
                Assert.Equal("3.2", h.Control<TextBox>("FMinput2").Text);
                // Reports reach the panel again.
                Set(h, 2, "buttons", "00 80 00");
                Harness.WaitFor(() => h.Field<ALRENIA>("alreNia2").getButtonData()[2] == 0x80);
            }
        }

        [Fact]
        public void RumbleRunsTheLargeMotor()
        {
            using (var h = new Harness())
            {
                h.Click("SendJolt1_Click");
                Assert.True(h.Received("port 1: rumble_large state 2 strength 255 loop 200,0"));
                Assert.Equal("2 255 200 0", h.Port(1).Get("rumble_large"));
            }
        }

        [Fact]
        public void PauseStopsThePanelAndPlayResumesIt()
        {
            using (var h = new Harness())
            {
                var a2 = h.Field<ALRENIA>("alreNia2");
                Harness.WaitFor(() => a2.getButtonData()[2] == 0x01);
                h.Click("pause2_Click");
                Button pause = h.Control<Button>("pause2");
                Assert.Equal("Play", h.Ui(() => pause.Text));
                Assert.Equal(Color.Red, h.Ui(() => pause.ForeColor));
                Assert.Equal(Cursors.WaitCursor, h.Control<GroupBox>("fpgb2").Cursor);
                // A change made while paused must not reach getButtonData. The 300 ms sleep only
                // proves that no update arrived within that time.
                Set(h, 2, "buttons", "00 80 00");
                Thread.Sleep(300);
                Assert.Equal(0x01, a2.getButtonData()[2]);
                h.Click("pause2_Click");
                Assert.Equal("Pause", h.Ui(() => pause.Text));
                Assert.Equal(Color.Green, h.Ui(() => pause.ForeColor));
                Assert.Equal(Cursors.Arrow, h.Control<GroupBox>("fpgb2").Cursor);
                Harness.WaitFor(() => a2.getButtonData()[2] == 0x80);
            }
        }

        [Fact]
        public void ForceModeSendsTheForcedIdOrTheGpaExtendedMode()
        {
            using (var h = new Harness())
            {
                // Port 2 (3.1): a mode asks first; Yes sends it saved, No unticks the box and sends nothing.
                ComboBox list2 = h.Control<ComboBox>("forcedID2");
                h.Post(() => list2.SelectedIndex = 3);
                Assert.StartsWith("This is an advanced feature", Harness.Answer("Yes"));
                Harness.WaitFor(() => h.Received("port 2: forced ID 3 saved"));
                h.Post(() => list2.SelectedIndex = 5);
                Harness.Answer("No");
                // Answering No leaves forced_id at the 3 sent before and unticks forceSave2, which
                // is checked first.
                Harness.WaitFor(() => !h.Control<CheckBox>("forceSave2").Checked);
                Assert.Equal("3", h.Port(2).Get("forced_id"));
                // Unticking the box sends Off.
                h.Ui(() => h.Control<CheckBox>("forceSave2").Checked = false);
                // Checked is set first and MouseUp is then called by name. With the box clear, it
                // stores forced ID 0.
                h.Click("forceSave2_MouseUp");
                Assert.Equal("0", h.Port(2).Get("forced_id"));
                // Port 1 (4.2, GPA): the box enables the list, the list sends index << 1, unticking sends 255.
                h.Ui(() => h.Control<CheckBox>("forceSave1").Checked = true);
                h.Click("forceSave1_MouseUp");
                // On the GPA port, index 2 goes out as extended value 2 << 1 = 4 in slot 1.
                h.Ui(() => h.Control<ComboBox>("forcedID1").SelectedIndex = 2);
                Assert.True(h.Received("port 1: setExtended 4 at 1"));
                h.Ui(() => h.Control<CheckBox>("forceSave1").Checked = false);
                h.Click("forceSave1_MouseUp");
                Assert.False(h.Control<ComboBox>("forcedID1").Enabled);
                Assert.Equal("255", h.Port(1).Get("forced_id"));
            }
        }

        [Fact]
        public void TurboIsSentOnEnter()
        {
            using (var h = new Harness())
            {
                h.Ui(() => h.Control<TextBox>("turbo1").Text = "7");
                h.Call("turbo1_KeyPress", null, new KeyPressEventArgs('7'));
                Assert.False(h.Received("turbo"));
                h.Call("turbo1_KeyPress", null, new KeyPressEventArgs('\r'));
                Assert.Equal("7", h.Port(1).Get("turbo"));
                // Text that is no number from 0 to 255 is refused and nothing is sent.
                foreach (string text in new[] { "256", "fast", "" })
                {
                    // Each refused text shows the same warning. 256 is above the range, fast is no
                    // number, and the empty text is no number either.
                    h.Ui(() => h.Control<TextBox>("turbo1").Text = text);
                    h.Post(() => h.Call("turbo1_KeyPress", null, new KeyPressEventArgs('\r')));
                    Assert.Equal("Please enter a number from 0 to 255", Harness.Answer());
                }
                Assert.Equal("7", h.Port(1).Get("turbo"));
            }
        }

        [Fact]
        public void HotKeyStoresTheHeldButtonsOrWarnsAndRemovesIt()
        {
            using (var h = new Harness())
            {
                // The held buttons are read from the port's last report: wait for the first one.
                Harness.WaitFor(() => h.Field<ALRENIA>("alreNia1").getButtonData()[1] == 0x05);
                h.Click("HK1_Click");
                Assert.Equal("05 00 00", h.Port(1).Get("hotkey"));
                Set(h, 1, "buttons", "00 00 00");
                Harness.WaitFor(() => h.Field<ALRENIA>("alreNia1").getButtonData()[1] == 0);
                // With nothing held, the same button warns and removes the hot key by writing all
                // zeros.
                h.Post(() => h.Click("HK1_Click"));
                Assert.StartsWith("Hot Key is now removed!", Harness.Answer());
                Harness.WaitFor(() => h.Port(1).Get("hotkey") == "00 00 00");
            }
        }

        [Fact]
        public void LatencyIsSentAsExtendedValue()
        {
            using (var h = new Harness())
            {
                h.Ui(() => h.Control<ComboBox>("Latency1").SelectedIndex = 3);
                // Latency uses extended slot 0, where the GPA forced ID uses slot 1. For index 3
                // the value 8 is sent, and the port stores the same 8.
                Assert.True(h.Received("port 1: setExtended 8 at 0"));
                Assert.Equal("8", h.Port(1).Get("latency"));
            }
        }

        [Fact]
        public void HoverTextStaysUntilTheMouseMovesOn()
        {
            using (var h = new Harness())
            {
                h.Ui(() => Cursor.Position = new Point(100, 100));
                h.Click("reset1_MouseHover");
                Label status = h.Control<Label>("InfoBox");
                string text = h.Ui(() => status.Text);
                Assert.NotEqual("", text);
                Thread.Sleep(700);
                Assert.Equal(text, h.Ui(() => status.Text));
                h.Ui(() => Cursor.Position = new Point(160, 170));
                Harness.WaitFor(() => h.Ui(() => status.Text) == "", 3000);
            }
        }

        [Fact]
        public void FailedTransfersReachTheConflictsWindowUnlessThePanelIsRedOrYellow()
        {
            using (var h = new Harness())
            {
                Button conflicts = h.Control<Button>("errorBox");
                // Port 2's plug loses contact under its running poll: a receive error.
                Set(h, 2, "loose", "1");
                Harness.WaitFor(() => h.Ui(() => conflicts.BackColor) == Color.Red);
                // Port 1 (its poll paused): a failed send is sent again; not reported while the
                // panel is red (dropped) or light yellow (update mode), reported once it is back.
                var a1 = h.Field<ALRENIA>("alreNia1");
                // Port 1 is paused so that its poll makes no transfers and the only ones are the
                // rumbles below.
                h.Click("pause1_Click");
                foreach (string mark in new[] { "Mark", "UpdateMode", "UnMark" })
                {
                    h.Call(mark, a1);
                    Set(h, 1, "loose", "1");
                    h.Click("SendJolt1_Click");
                }
                lock (Adapter.Received) Assert.Equal(3, Adapter.Received.Count(l => l.Contains("port 1: rumble_large")));
                h.Post(() => h.Click("errorBox_Click"));
                Form window = null;
                Harness.WaitFor(() => (window = h.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ErrorBox && f.Visible))) != null);
                string list = h.Ui(() => window.Controls.Find("errors", true)[0].Text);
                // Only the pass after UnMark is counted, so port 1 shows 1 send error out of three
                // failures. Port 2's single receive error comes from its running poll.
                Assert.Contains("Port 1: 1 send errors, 0 receive errors", list);
                Assert.Contains("Port 2: 0 send errors, 1 receive errors", list);
            }
        }

        [Fact]
        public void CallsWithNoCallerAnswerFromTheAdapter()
        {
            using (var h = new Harness())
            {
                var a1 = h.Field<ALRENIA>("alreNia1");
                var a2 = h.Field<ALRENIA>("alreNia2");
                Assert.Equal(new byte[] { 1, 0, 1, 0, 0x40, 0xC0, 0x80, 0x80, 0x80, 0, 0, 0, 8, 0 }, h.Ui(() => a2.getPadData()));
                Assert.Equal(new byte[] { 5, 0x10, 0x20, 0x30, 0x40, 0x50, 0x60, 0x70, 0x80, 0x90, 0xA0, 0xB0, 0xC0 }, h.Ui(() => a2.getPressure()));
                // getPressureData holds the poll's pressure reply without its leading byte.
                // getPressure's 0x10 to 0xC0 sit at indices 0 to 11, so index 11 is 0xC0.
                Harness.WaitFor(() => a2.getPressureData()[11] == 0xC0);
                Set(h, 1, "permap", "01 02 03");
                byte[] map = h.Ui(() => a1.getPerMapData());
                Assert.Equal(129, map.Length);
                Assert.Equal(new byte[] { 4, 1, 2, 3, 0 }, map.Take(5));
                Assert.Null(h.Ui(() => a2.getPerMapData()));
                a2.setPollMode(ALRENIA.NATIVE_POLL);
                Assert.Equal(ALRENIA.NATIVE_POLL, a2.getPollMode());
                // AutoPause: the poll stops asking for pressure until it is turned off.
                a2.AutoPauseMode(true);
                Thread.Sleep(100);
                Set(h, 2, "pressure", "11");
                Thread.Sleep(300);
                Assert.Equal(0x10, a2.getPressureData()[0]);
                a2.AutoPauseMode(false);
                Harness.WaitFor(() => a2.getPressureData()[0] == 0x11);
            }
        }

        [Fact]
        public void AReplyWithTheWrongPlayerByteIsRetried()
        {
            using (var h = new Harness())
            {
                var a2 = h.Field<ALRENIA>("alreNia2");
                Harness.WaitFor(() => a2.getButtonData()[2] == 0x01);
                h.Click("pause2_Click");
                // A failed transfer leaves the request's byte where the player byte goes: asked again.
                Set(h, 2, "loose", "1");
                // The failed transfer is asked again, and the retry's reply still has the sample's
                // 0x40 at byte 4.
                Assert.Equal(0x40, h.Ui(() => a2.getPadData())[4]);
                Assert.True(h.Received("port 2: report 0x10 failed"));
                Assert.Equal("0", h.Port(2).Get("loose"));
                // The port answering as player 3 (byte 6, not 5): every retry fails, the reply is zeros.
                Set(h, 2, "player", "3");
                // With every retry failing, each call hands back an all-zero array of its own
                // length: 13, 14 and 193 bytes.
                Assert.Equal(new byte[13], h.Ui(() => a2.getPressure()));
                Assert.Equal(new byte[14], h.Ui(() => a2.getPadData()));
                Assert.Equal(new byte[193], h.Ui(() => a2.getLCD()));
            }
        }
    }
}
