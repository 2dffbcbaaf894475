/*
 * Exercises the main window's Tools and Help menus against the StandIn adapter. It covers the
 * player wizard and per-port setter, reset-all, registry name clearing, the rumble window, the LCD
 * picture, update checks through a local proxy, the cfg switches, About, and the start with two
 * ports that share a player ID. Tests reach Form1's private fields and handlers by name through
 * Harness and reflection. They post clicks that open modal boxes, answer those boxes from the test
 * thread and read the sent commands from Adapter.Received under its lock. Where the program would
 * restart or exit, End stops the window's thread so the test host keeps running.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using StandIn;
using Xunit;

namespace ZALRANIX.Tests
{
    /// <summary>The Tools and Help menus, the LCD picture and the shared-ID start.</summary>
    public class MenuTests
    {
        /// <summary>
        /// A DC pad on port 3 and a GC pad on port 4. Four adds them to the harness's N64 and PSX
        /// ports for tests that need all four sockets.
        /// </summary>
        const string DcPort = "[port 3]\nplayer = 3\ntype = 0x10\nfirmware = 3.1\nproduct = 2\nflags = 0x50\n";
        const string GcPort = "[port 4]\nplayer = 4\ntype = 0x09\nfirmware = 3.1\nproduct = 2\nflags = 0x50\n";
        const string Four = Harness.N64Port + Harness.PsxPort + DcPort + GcPort;
        // Two ports answering as player 1, the first named as a ZalroViaTer setup names it.
        static readonly string Shared = Harness.N64Port.Replace("[port 1]\n", "[port 1]\nname = Zalrovia-Box.1\n") + Harness.PsxPort.Replace("player = 2", "player = 1");
        /// <summary>
        /// The prefix of the joystick OEM keys under the current user; four hex PID digits are
        /// appended to it.
        /// </summary>
        const string OEM = @"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_16D0&PID_";

        [Fact]
        public void WizardRunAgainAfterAnEscapeTakesThePortsInTheOrderTheirResetsCameAndSetsTheirPlayersOnce()
        {
            using (var h = new Harness(Four))
            {
                // A first run is started and escaped as soon as the ps timer runs, so the second
                // run shows that nothing from it carries over.
                h.Post(() => Item(h, "autoSetPlayersToolStripMenuItem").PerformClick());
                Harness.Answer("Yes");
                Harness.WaitFor(() => h.Ui(() => h.Field<System.Windows.Forms.Timer>("ps").Enabled));
                // ProcessCmdKey is called directly with Escape, just as a key press would reach
                // it.
                h.Call("ProcessCmdKey", new Message(), Keys.Escape);
                h.Post(() => Item(h, "autoSetPlayersToolStripMenuItem").PerformClick());
                Assert.StartsWith("This wizard will flash each player port one by one.", Harness.Answer("Yes"));
                // Panel 1 turning green marks the second run waiting for its first reset.
                Harness.WaitFor(() => h.Ui(() => h.Control<GroupBox>("fpgb1").BackColor) == Color.Green);
                // Resets in this order should give socket 3 player 1, socket 1 player 2, socket 4
                // player 3 and socket 2 player 4.
                int[] sockets = { 3, 1, 4, 2 };
                for (int player = 1; player <= 4; player++)
                {
                    // Copied because the lambda below would otherwise capture the loop variable
                    // itself.
                    int p = player;
                    // Each reset is sent only once the wizard shows this player and psReady, so
                    // each one is taken for the intended player.
                    Harness.WaitFor(() => h.Field<int>("psPlayer") == p && h.Field<bool>("psReady"));
                    h.Click("reset" + sockets[p - 1] + "_Click");
                }
                Harness.WaitFor(() => h.Received("port 2: player 4"), 30000);
                Assert.True(h.Received("port 3: player 1") && h.Received("port 1: player 2") && h.Received("port 4: player 3"));
                // After the ports return, each panel shows the pad now on its player: port 3's DC
                // pad on panel 1, the N64 on 2, the GC on 3 and the PSX on 4.
                Harness.WaitFor(() => h.Ui(() => h.Control<TextBox>("CDinput1").Text == "DC_PAD" && h.Control<TextBox>("CDinput2").Text == "N64" &&
                    h.Control<TextBox>("CDinput3").Text == "GC" && h.Control<TextBox>("CDinput4").Text == "PSX_DS2"), 15000);
                // Exactly four player lines: the escaped run sent none, and no port was set twice.
                lock (Adapter.Received) Assert.Equal(4, Adapter.Received.Count(l => l.Contains(": player ")));
            }
        }

        [Fact]
        public void WizardStopsOnEscapeAndRefusesPortsNotAllDifferent()
        {
            using (var h = new Harness())
            {
                h.Post(() => Item(h, "autoSetPlayersToolStripMenuItem").PerformClick());
                Harness.Answer("Yes");
                var ps = h.Field<System.Windows.Forms.Timer>("ps");
                Harness.WaitFor(() => h.Ui(() => ps.Enabled));
                h.Call("ProcessCmdKey", new Message(), Keys.Escape);
                // Escape must stop the ps timer at once.
                Assert.False(h.Ui(() => ps.Enabled));

                ALRENIA a1 = h.Field<ALRENIA>("alreNia1"), a2 = h.Field<ALRENIA>("alreNia2");
                // Fakes a finished wizard: entries 1 to 4 (index 0 is unused) hold only two
                // distinct ports. psPlayer 5 is past the last player and psReady is set, so the
                // next scan goes to its final check.
                Set(h, "psPlayerSelection", new[] { null, a1, a2, a1, a2 });
                Set(h, "psPlayer", 5);
                Set(h, "psReady", true);
                // Posted, because the scan opens a modal box.
                h.Post(() => h.Call("portScanner", null, EventArgs.Empty));
                Assert.Equal("The wizard did not receive 4 unique ports, please try again.", Harness.Answer());
                // Being refused, the wizard sets no player at all.
                Assert.False(h.Received(": player "));
            }
        }

        [Fact]
        public void SetAPlayPortGivesThePortWhoseResetIsSeenThePlayer()
        {
            using (var h = new Harness())
            {
                // A use that timed out before leaves nothing behind for the next one.
                h.Click("player1ToolStripMenuItem_Click");
                // With count at 14 the prompt times out, as the box below shows.
                Set(h, "count", 14);
                Assert.Equal("Timed out, closing. ", Harness.Answer());
                var prompt = h.Field<Form>("formPlayerPortSetter");
                Harness.WaitFor(() => !h.Ui(() => prompt.Visible));
                h.Click("player2ToolStripMenuItem_Click");
                // Read only while the prompt is visible, so a hidden prompt gives an empty string
                // and fails StartsWith.
                Assert.StartsWith("You chose to set a port to Player 2.", h.Ui(() => prompt.Visible ? prompt.Controls.OfType<Label>().First().Text : ""));
                h.Click("reset1_Click");
                // A box opens once the reset is seen; the port must have its device again before
                // the box is answered.
                Harness.WaitFor(() => Harness.Dialog() != null);
                ALRENIA port1 = h.Field<ALRENIA>("alreNia1");
                Harness.WaitFor(() => port1.device != null);
                Assert.Equal("the port is now set to 2. Application must restart", Harness.Answer());
                Harness.WaitFor(() => h.Received("port 1: player 2"));
                // The restart (Process.Start of this test host) follows a 4 s pause: end the window's thread first.
                End(h);
                // Port 1's stored player is now 2, read after the window's thread has ended.
                Assert.Equal(2, h.Port(1).Player);
            }
        }

        [Fact]
        public void SetAPlayPortCancelHidesThePromptAndStopsTheTimer()
        {
            using (var h = new Harness())
            {
                h.Click("player1ToolStripMenuItem_Click");
                Set(h, "count", 14);
                var prompt = h.Field<Form>("formPlayerPortSetter");
                // The prompt's first button cancels it.
                h.Ui(() => prompt.Controls.OfType<Button>().First().PerformClick());
                Assert.False(h.Ui(() => prompt.Visible));
                Assert.False(h.Ui(() => h.Field<System.Windows.Forms.Timer>("ps").Enabled));
                // Cancelling sends no player command.
                Assert.False(h.Received(": player "));
            }
        }

        [Fact]
        public void ResetAllSetsEachPortToPlayerOneThenOffersTheRestart()
        {
            using (var h = new Harness(Four))
            {
                h.Post(() => Item(h, "setAllTo1ToolStripMenuItem").PerformClick());
                // Yes is the only answer that goes on to set the ports.
                Assert.Equal("This will set all ports back to player 1, continue?", Harness.Answer("Yes"));
                // An info window appears while the ports are being set; the box that follows can
                // take up to 20000.
                Harness.WaitFor(() => Open("info") != null);
                Form box = null;
                Harness.WaitFor(() => (box = Harness.Dialog()) != null, 20000);
                Assert.StartsWith("Changes have been made. The API has detected all ports are back up", Harness.Text(box));
                for (int socket = 1; socket <= 4; socket++)
                {
                    Assert.True(h.Received("port " + socket + ": player 1"));
                    // Every socket gets player 1, both as a sent line and in the stored state.
                    Assert.Equal(1, h.Port(socket).Player);
                }
                // Yes starts the program again (here: this test host), No exits: answer neither.
                End(h);
            }
        }

        [Fact]
        public void ClearPortNamesListsAndClearsTheNamesInTheRegistry()
        {
            // Seeds OEMName for PIDs 0D04 and 0D05; 0D06 and 0D07 are expected to list as (none).
            foreach (string pid in new[] { "0D04", "0D05" })
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(OEM + pid))
                    key.SetValue("OEMName", "Zalrovia-Box " + pid);
            try
            {
                using (var h = new Harness())
                {
                    h.Post(() => Item(h, "clearnPortNamesToolStripMenuItem").PerformClick());
                    Form box = null;
                    Harness.WaitFor(() => (box = Open("RegBox")) != null);
                    var names = Find<ListBox>(box, "names");
                    Func<string[]> shown = () => h.Ui(() => names.Items.Cast<string>().ToArray());
                    // Waits for all four entries before comparing them.
                    Harness.WaitFor(() => shown().Length == 4);
                    Assert.Equal(new[] { "VID_16D0&PID_0D04: Zalrovia-Box 0D04", "VID_16D0&PID_0D05: Zalrovia-Box 0D05", "VID_16D0&PID_0D06: (none)", "VID_16D0&PID_0D07: (none)" }, shown());
                    h.Ui(() => Find<Button>(box, "clearNames").PerformClick());
                    // After Clear, every entry must read (none), and the 0D04 key no longer holds
                    // an OEMName value.
                    Assert.All(shown(), s => Assert.EndsWith(": (none)", s));
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(OEM + "0D04"))
                        Assert.Null(key.GetValue("OEMName"));
                    h.Ui(box.Close);
                }
            }
            finally
            {
                // DeleteSubKeyTree with false does not throw when the key is already gone, so the
                // cleanup also works after a failed assertion.
                Registry.CurrentUser.DeleteSubKeyTree(OEM + "0D04", false);
                Registry.CurrentUser.DeleteSubKeyTree(OEM + "0D05", false);
            }
        }

        [Fact]
        public void AdvancedRumbleSendsMotorsStopsAndDirectInputEffects()
        {
            using (var h = new Harness())
            {
                h.Click("advancedRumbleToolStripMenuItem_Click");
                Form r = h.Ui(() => Application.OpenForms.OfType<Rumble>().Last());
                // Port 2 holds a PSX_DS2 pad: both motors.
                h.Ui(() => { Find<ComboBox>(r, "playerSelect").SelectedIndex = 1; Find<Button>(r, "Test1").PerformClick(); });
                Assert.True(h.Received("port 2: rumble_large state 2 strength 255 loop 244,1"));
                h.Ui(() => Find<Button>(r, "stopStrong").PerformClick());
                Assert.True(h.Received("port 2: rumble_large state 2 strength 0 loop 0,0"));
                h.Ui(() => Find<Button>(r, "Test2").PerformClick());
                Assert.True(h.Received("port 2: rumble_small state 2 strength 255 loop 244,1"));
                h.Ui(() => { Find<ComboBox>(r, "Effect2").SelectedIndex = 2; Find<Button>(r, "Test2").PerformClick(); });
                // With an effect chosen, Test2 plays a DirectInput effect instead of a motor
                // command.
                Assert.True(h.Received("port 2: DirectInput Square magnitude 9906 for 500000 us"));
                h.Ui(() => Find<Button>(r, "stopSmall").PerformClick());
                // A stop replays the chosen effect with magnitude -9984 for 0 us rather than
                // sending a motor command.
                Assert.True(h.Received("port 2: DirectInput Square magnitude -9984 for 0 us"));
                // Port 1's N64 pad: a DirectInput effect on motor one plays and its own stop stops it.
                h.Ui(() => { Find<ComboBox>(r, "playerSelect").SelectedIndex = 0; Find<ComboBox>(r, "Effect1").SelectedIndex = 2; Find<Button>(r, "Test1").PerformClick(); });
                Assert.True(h.Received("port 1: DirectInput Constant Force magnitude 9906 for 500000 us"));
                h.Ui(() => Find<Button>(r, "stopStrong").PerformClick());
                Assert.True(h.Received("port 1: DirectInput Constant Force magnitude -9984 for 0 us"));
                // A NOT CONNECTED entry sends nothing.
                int sent = Adapter.Received.Count;
                h.Ui(() => { Find<ComboBox>(r, "Effect1").SelectedIndex = 0; Find<ComboBox>(r, "playerSelect").SelectedIndex = 2;
                    foreach (string b in new[] { "Test1", "Test2", "stopStrong", "stopSmall" }) Find<Button>(r, b).PerformClick(); });
                Assert.Equal(sent, Adapter.Received.Count);
            }
        }

        [Fact]
        public void AdvancedRumbleOnAPortWithoutForceFeedbackOrNotConnectedPlaysNoDirectInputEffect()
        {
            // Port 1 lists ffb = 0, so it has no force feedback.
            using (var h = new Harness(Harness.N64Port + "ffb = 0\n" + Harness.PsxPort))
            {
                h.Click("advancedRumbleToolStripMenuItem_Click");
                Form r = h.Ui(() => Application.OpenForms.OfType<Rumble>().Last());
                // Port 1 lists no force feedback; port 3 is NOT CONNECTED.
                foreach (int i in new[] { 0, 2 })
                    h.Ui(() => { Find<ComboBox>(r, "Effect1").SelectedIndex = 0; Find<ComboBox>(r, "playerSelect").SelectedIndex = i;
                        Find<ComboBox>(r, "Effect1").SelectedIndex = 2; Find<Button>(r, "Test1").PerformClick(); });
                Assert.False(h.Received("DirectInput"));
            }
        }

        [Fact]
        public void AdvancedRumbleRepeatsUntilInfiniteIsClearedAndChecksItsValues()
        {
            using (var h = new Harness())
            {
                h.Click("advancedRumbleToolStripMenuItem_Click");
                Form r = h.Ui(() => Application.OpenForms.OfType<Rumble>().Last());
                // With infL checked, Test1 keeps repeating; three sends show that it repeats.
                h.Ui(() => { Find<CheckBox>(r, "infL").Checked = true; Find<Button>(r, "Test1").PerformClick(); });
                Harness.WaitFor(() => Count("port 1: rumble_large state 2 strength 255") >= 3);
                // An empty strength box repeats as strength 0.
                h.Ui(() => Find<TextBox>(r, "Strength").Text = "");
                // A strength change made while repeating is used on a later send, and an empty box
                // is sent as 0.
                Harness.WaitFor(() => Count("port 1: rumble_large state 2 strength 0 loop 244,1") >= 1);
                h.Ui(() => Find<CheckBox>(r, "infL").Checked = false);
                int sent = Count("port 1: rumble_large");
                Thread.Sleep(300);
                // After infL is cleared, 300 ms pass with no new send.
                Assert.Equal(sent, Count("port 1: rumble_large"));
                // Empty boxes count as 0 on a single press too.
                h.Ui(() => { Find<TextBox>(r, "Strength").Text = "255"; Find<TextBox>(r, "Time").Text = ""; Find<Button>(r, "Test1").PerformClick(); });
                // An empty Time box sends loop 0,0.
                Assert.True(h.Received("port 1: rumble_large state 2 strength 255 loop 0,0"));
                h.Ui(() => { Find<ComboBox>(r, "playerSelect").SelectedIndex = 1; Find<TextBox>(r, "Strength").Text = ""; Find<ComboBox>(r, "Effect2").SelectedIndex = 2; Find<Button>(r, "Test2").PerformClick(); });
                // An empty strength on a DirectInput effect gives magnitude -9984.
                Assert.True(h.Received("port 2: DirectInput Square magnitude -9984 for 500000 us"));

                // Posted, because a value over 255 opens a box; after the box the text is left
                // empty.
                h.Post(() => Find<TextBox>(r, "Strength").Text = "300");
                Assert.Equal("Please enter a range from 0 to 255, where 255 is strongest", Harness.Answer());
                Assert.Equal("", h.Ui(() => Find<TextBox>(r, "Strength").Text));
                // 4001 is one past the 4000 ms limit.
                h.Post(() => Find<TextBox>(r, "Time").Text = "4001");
                Assert.Equal("Please enter a time in milliseconds (0 to 4000)", Harness.Answer());

                // Closing the window stops a repeat that is still running.
                h.Ui(() => { Find<CheckBox>(r, "infL").Checked = true; Find<TextBox>(r, "Strength").Text = "255"; Find<Button>(r, "Test1").PerformClick(); });
                Harness.WaitFor(() => Count("port 2: rumble_large state 2 strength 255") >= 2);
                h.Ui(() => r.Close());
                sent = Count("port 2: rumble_large");
                Thread.Sleep(300);
                // Closing the window must stop the repeat: no send follows in the next 300 ms.
                Assert.Equal(sent, Count("port 2: rumble_large"));
            }
        }

        [Fact]
        public void LcdImageIsSentToTheDcPadAndShownOnItsPanel()
        {
            // The DC pad is moved to port 2, so the picture must go there and not to port 1.
            using (var h = new Harness(Harness.N64Port + DcPort.Replace("[port 3]\nplayer = 3", "[port 2]\nplayer = 2")))
            {
                // Black pixels at (0,0), (9,0), (8,1) and (47,31) of a 48x32 picture.
                string png = Path.Combine(h.Folder, "lcd.png");
                // A white 48x32 bitmap with four black pixels, saved as PNG for the dialog.
                using (var b = new Bitmap(48, 32))
                {
                    using (Graphics g = Graphics.FromImage(b))
                        g.Clear(Color.White);
                    foreach (Point p in new[] { new Point(0, 0), new Point(9, 0), new Point(8, 1), new Point(47, 31) })
                        b.SetPixel(p.X, p.Y, Color.Black);
                    b.Save(png, ImageFormat.Png);
                }
                h.Click("setDefaultLCDImageToolStripMenuItem_Click");
                Form lcd = h.Ui(() => Application.OpenForms.OfType<DLCD>().Last());
                h.Post(() => Find<Button>(lcd, "loadImage").PerformClick());
                FirmwareTests.Pick(png);
                Harness.WaitFor(() => h.Ui(() => Find<PictureBox>(lcd, "preview").Image != null));
                // The preview must be dark at (1,1) and light at (5,1) once the image has loaded.
                Assert.True(h.Ui(() => Dark((Bitmap)Find<PictureBox>(lcd, "preview").Image, 1, 1) && !Dark((Bitmap)Find<PictureBox>(lcd, "preview").Image, 5, 1)));

                h.Ui(() => Find<Button>(lcd, "sendImage").PerformClick());
                Assert.Equal("Sent to port 2.", h.Ui(() => Find<Label>(lcd, "status").Text));
                Assert.False(h.Received("port 1: LCD"));
                // 6 bytes a row, the least significant bit the leftmost pixel.
                byte[] expected = new byte[192];
                expected[0] = 0x01;
                expected[1] = 0x02;
                expected[7] = 0x01;
                expected[191] = 0x80;
                Assert.Equal(expected, h.Port(2).Bytes("lcd", 192));
                // The panel shows the sent picture; (1,0) was left white and must stay light.
                Harness.WaitFor(() => h.Ui(() => PanelShows(h, 2, 0, 0) && PanelShows(h, 2, 9, 0) && PanelShows(h, 2, 47, 31) && !PanelShows(h, 2, 1, 0)));
            }
        }

        [Fact]
        public void LcdImageHeldByTheDcPadIsReadOnceAndNoneForAMissingPort()
        {
            // Port 2 starts with LCD bytes in which, by that layout, bit 7 of byte 0 is pixel
            // (7,0) and bit 0 of byte 6 is pixel (0,1).
            string dc = DcPort.Replace("[port 3]\nplayer = 3", "[port 2]\nplayer = 2") + "lcd = 80 00 00 00 00 00 01\n";
            using (var h = new Harness(Harness.N64Port + dc))
            {
                Harness.WaitFor(() => h.Ui(() => PanelShows(h, 2, 7, 0) && PanelShows(h, 2, 0, 1) && !PanelShows(h, 2, 0, 0)));
                DLCD window = h.Field<DLCD>("DLCD");
                // getData returns the port's 192 bytes for port 2 and null for port 3, which has
                // no such pad.
                Assert.Equal(h.Port(2).Bytes("lcd", 192), h.Ui(() => window.getData(2)));
                Assert.Null(h.Ui(() => window.getData(3)));
            }
        }

        [Fact]
        public void UpdateCheckAtStartComparesThePortsWithTheServersListing()
        {
            // Port 1 on 3.1 (GP), port 2 on 4.2 (GPA); autoCheckForUpdates is 1.
            string state = Harness.PsxPort.Replace("[port 2]\nplayer = 2", "[port 1]\nplayer = 1") + Harness.N64Port.Replace("[port 1]\nplayer = 1", "[port 2]\nplayer = 2");
            // start: false, so the cfg and the proxy are in place before the program's startup
            // check.
            using (var h = new Harness(state, start: false))
            using (var server = new UpdateServer(Listing(h, "GP/4-play_(GP)_Zalrovia-Box.3_4.hex", "GP/4-play_(GP)_Zalrovia-Box.3_2.hex",
                "GPA/Zalrovia-Box_GPA.5.hex", "GPA/Zalrovia-Box_GPA.3.hex",
                "API-Tool/2017_Zalrovia-Box-API-Tool_for_Windows_v1.4.2.zip", "API-Tool/2020_Zalrovia-Box-API-Tool_for_Windows_v1.5.0.zip")))
            {
                File.WriteAllText(Path.Combine(h.Folder, "APITOOL.cfg"), "autoCheckForUpdates,1\nSkipCheckForZalroViaTer,0\n");
                // Web requests go through the local server as a proxy, so the check reads the
                // Listing site.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
                h.Start();
                // For each port the highest listed version of its kind is given as available; the
                // newer tool zip leads to the download question, answered No.
                Assert.Equal("Checking for Updates.\n\n1:  Version found 3.1( 3. 4 Available )\n2:  Version found 4.2( 4. 5 Available )\n" +
                    "3: No Devices connected\n4: No Devices connected\n\nAn API Tool update is available.\n\nGo to download page now?", Harness.Answer("No"));
                // The menu item's check mark follows autoCheckForUpdates,1 in the cfg.
                Assert.True(h.Ui(() => Item(h, "autoCheckForUpdatesToolStripMenuItem").Checked));
                var ad = h.Control<LinkLabel>("ad");
                Assert.Equal("Still using the: Gamer-Pro, consider the:Gamer-Pro Advacned.", h.Ui(() => ad.Text));
                Assert.Equal("https://shop.example/products/gamer-pro-advanced", h.Ui(() => ad.Links[0].LinkData));
                // Checked again from the menu: the same text, one link and one click handler.
                h.Post(() => Item(h, "updatesToolStripMenuItem1").PerformClick());
                Harness.Answer("No");
                Assert.Equal("Still using the: Gamer-Pro, consider the:Gamer-Pro Advacned.", h.Ui(() => ad.Text));
                Assert.Equal(1, h.Ui(() => ad.Links.Count));
                // A second check must not add another link or LinkClicked handler to ad.
                Assert.Equal(1, Handlers(h, ad));
            }
        }

        [Fact]
        public void CheckForUpdatesSaysLatestForEqualVersionsAndTellsOfAServerThatDoesNotAnswer()
        {
            using (var h = new Harness())
            {
                using (var server = new UpdateServer(Listing(h, "GP/4-play_(GP)_Zalrovia-Box.3_1.hex", "GPA/Zalrovia-Box_GPA.2.hex",
                    "API-Tool/2017_Zalrovia-Box-API-Tool_for_Windows_v1.4.2.zip")))
                {
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
                    h.Post(() => Item(h, "updatesToolStripMenuItem1").PerformClick());
                    // Versions equal to the listed highest read (Latest), and a tool zip that is
                    // not newer gives no app update.
                    Assert.Equal("Checking for Updates.\n\n1:  Version found 4.2  (Latest)\n2:  Version found 3.1  (Latest)\n" +
                        "3: No Devices connected\n4: No Devices connected\n\nNo API application updates found.", Harness.Answer());
                }
                // A listener is started and then stopped to get a loopback port that nothing
                // listens on, so the request fails.
                var closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
                closed.Stop();
                h.Post(() => Item(h, "updatesToolStripMenuItem1").PerformClick());
                Assert.Equal("Having troubles retrieving URL, please try again later", Harness.Answer());
                // A failed request gives two boxes, the URL failure and then the skip prompt.
                Assert.StartsWith("Server not responding, hit ok to skip check.", Harness.Answer());
            }
        }

        [Fact]
        public void HelpMenuSwitchesRewriteTheirLineOfTheCfgKeepingTheOthers()
        {
            using (var h = new Harness(start: false))
            {
                string cfg = Path.Combine(h.Folder, "APITOOL.cfg");
                // The logLevel line must survive every rewrite in its place.
                File.WriteAllText(cfg, "logLevel,2\nautoCheckForUpdates,0\nSkipCheckForZalroViaTer,0\n");
                h.Start();
                h.Ui(() => Item(h, "autoCheckForUpdatesToolStripMenuItem").PerformClick());
                Assert.Equal("logLevel,2\nautoCheckForUpdates,1\nSkipCheckForZalroViaTer,0\n", File.ReadAllText(cfg));
                h.Ui(() => Item(h, "checkForZalroViaTerToolStripMenuItem").PerformClick());
                Assert.Equal("logLevel,2\nautoCheckForUpdates,1\nSkipCheckForZalroViaTer,1\n", File.ReadAllText(cfg));
                h.Ui(() => Item(h, "autoCheckForUpdatesToolStripMenuItem").PerformClick());
                // Each click flips only its own line, whatever the other switch holds.
                Assert.Equal("logLevel,2\nautoCheckForUpdates,0\nSkipCheckForZalroViaTer,1\n", File.ReadAllText(cfg));
            }
        }

        [Fact]
        public void HelpMenuSwitchWithoutTheCfgSaysTheFileIsMissing()
        {
            using (var h = new Harness())
            {
                File.Delete(Path.Combine(h.Folder, "APITOOL.cfg"));
                h.Post(() => Item(h, "checkForZalroViaTerToolStripMenuItem").PerformClick());
                // Without the cfg there are two boxes, the first naming the file.
                Assert.Contains("APITOOL.cfg", Harness.Answer());
                Assert.Equal("Please create or replace the missing file APITOOL.cgf.", Harness.Answer());
                // The switch does not create the missing file.
                Assert.False(File.Exists(Path.Combine(h.Folder, "APITOOL.cfg")));
            }
        }

        [Fact]
        public void AboutShowsTheYearRange()
        {
            using (var h = new Harness())
            {
                h.Click("aboutToolStripMenuItem1_Click");
                // The upper year of the range is today's year.
                Assert.Contains("Copyright (c) 2017-" + DateTime.Today.Year + " ", h.Ui(() => Application.OpenForms.OfType<About>().Last().textBox1.Text));
            }
        }

        [Fact]
        public void SharedIdStartAnsweredNoOpensBothPortsOnTwoWorkingPanels()
        {
            using (var h = new Harness(Shared))
            {
                // The shared-ID question comes first; No keeps both ports on their own panels.
                Assert.StartsWith("This configuration is typically for BlisSTer setups", Harness.Answer("No"));
                // Read from the test thread, InvokeRequired turns true once the window's handle
                // exists on its own thread.
                Harness.WaitFor(() => h.Form.InvokeRequired);
                Assert.Equal("Player ID:1 N64 Player ID:2 PSX_DS2", h.Ui(() => h.Control<Label>("playerID1").Text + " " + h.Control<TextBox>("CDinput1").Text + " " +
                    h.Control<Label>("playerID2").Text + " " + h.Control<TextBox>("CDinput2").Text));
                Assert.True(h.Ui(() => h.Control<GroupBox>("fpgb1").Enabled && h.Control<GroupBox>("fpgb2").Enabled));
                h.Click("SendJolt1_Click");
                h.Click("sendJolt2_Click");
                Assert.True(h.Received("port 1: rumble_large") && h.Received("port 2: rumble_large"));
                // The second port's reset: its ALRENIA (player -1) reopens it under port 1's product ID.
                var second = h.Field<ALRENIA>("alreNia2");
                Adapter.Drop(h.Port(2), 1000);
                Harness.WaitFor(() => second.device == null);
                Harness.WaitFor(() => second.device != null);
                h.Click("sendJolt2_Click");
                // Two jolts to port 2 in all, so the reopened device still receives them.
                lock (Adapter.Received) Assert.Equal(2, Adapter.Received.Count(l => l.Contains("port 2: rumble_large")));
                // On 4.x firmware (GPA) its per-button map answers with its player byte, 4.
                PanelTests.Set(h, 2, "firmware", "4.0");
                h.Ui(() => second.getInfo());
                Assert.Equal(4, h.Ui(() => second.getPerMapData())[0]);
            }
        }

        [Fact]
        public void SharedIdStartAnsweredYesRunsTheRenamerAndTheCfgCanSkipTheQuestion()
        {
            using (var h = new Harness(Shared))
            {
                Harness.Answer("Yes");
                Harness.WaitFor(() => h.Form.InvokeRequired);
                var prompt = h.Field<Form>("formPlayerPortSetter");
                Assert.StartsWith("You chose to set a port to Player 2.", h.Ui(() => prompt.Visible ? prompt.Controls.OfType<Label>().First().Text : ""));
                Assert.NotNull(h.Field<ALRENIA>("alreNia2"));
                // Dropping port 1 is the reset the setter waits for, so port 1 becomes player 2.
                Adapter.Drop(h.Port(1), 1000);
                Assert.Equal("the port is now set to 2. Application must restart", Harness.Answer());
                Harness.WaitFor(() => h.Received("port 1: player 2"));
                End(h);
                // Port 2 keeps player 1.
                Assert.Equal(1, h.Port(2).Player);
            }
            using (var h = new Harness(Shared, start: false))
            {
                // With SkipCheckForZalroViaTer at 1 no question is asked, the menu item is checked
                // and no second ALRENIA is created.
                File.WriteAllText(Path.Combine(h.Folder, "APITOOL.cfg"), "autoCheckForUpdates,0\nSkipCheckForZalroViaTer,1\n");
                h.Start();
                Assert.Null(Harness.Dialog());
                Assert.True(h.Ui(() => Item(h, "checkForZalroViaTerToolStripMenuItem").Checked));
                Assert.Null(h.Field<ALRENIA>("alreNia2"));
            }
        }

        /// <summary>
        /// Ends the window's thread where the program would restart or exit. A box it leaves open
        /// is dropped from the open forms without a word to X (nothing pumps its window any more).
        /// </summary>
        static void End(Harness h)
        {
            // The open box is taken before the thread ends, while the window's thread can still
            // answer for it.
            Form box = Harness.Dialog();
            // The thread is aborted and then joined for up to 5000 ms, so the restart or exit code
            // never runs in the test host.
            h.UiThread.Abort();
            h.UiThread.Join(5000);
            if (box == null)
                return;
            // Clearing the private is_visible flag and calling FormCollection.Remove take the box
            // out of OpenForms, so later Dialog lookups do not find it.
            typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(box, false);
            typeof(FormCollection).GetMethod("Remove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Application.OpenForms, new object[] { box });
        }

        /// <summary>How many LinkClicked handlers a link label holds (Mono keeps them under LinkLabel.LinkClickedEvent).</summary>
        static int Handlers(Harness h, LinkLabel label)
        {
            // The static event key is read first, then the Events list on the window thread, and
            // the handlers stored under that key are counted.
            object key = typeof(LinkLabel).GetField("LinkClickedEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            PropertyInfo events = typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);
            Delegate d = h.Ui(() => ((System.ComponentModel.EventHandlerList)events.GetValue(label))[key]);
            // No delegate under the key means no handler, so 0 is returned.
            return d == null ? 0 : d.GetInvocationList().Length;
        }

        static ToolStripMenuItem Item(Harness h, string name)
        {
            return h.Field<ToolStripMenuItem>(name);
        }

        static void Set(Harness h, string field, object value)
        {
            // Sets a Form1 field by reflection, whether it is public or not, on the harness's
            // window.
            typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(h.Form, value);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches the whole control tree and takes the first match; First throws if nothing
            // matches.
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>The visible window of a type, by the type's name (Mono's own dialogs are internal types).</summary>
        static Form Open(string type)
        {
            // An OpenForms enumeration that throws while forms change counts as no window, so the
            // caller's wait polls again.
            try { return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == type && f.Visible); }
            catch (InvalidOperationException) { return null; }
        }

        static int Count(string text)
        {
            lock (Adapter.Received) return Adapter.Received.Count(l => l.Contains(text));
        }

        static bool Dark(Bitmap b, int x, int y)
        {
            // A pixel counts as black when its brightness is below one half.
            return b.GetPixel(x, y).GetBrightness() < 0.5f;
        }

        /// <summary>Whether LCD pixel (x, y) is black on a port's panel, drawn at (160, 55) of its picture box.</summary>
        static bool PanelShows(Harness h, int player, int x, int y)
        {
            var image = h.Control<PictureBox>("pb" + player).Image as Bitmap;
            // A panel without a bitmap counts as not showing the pixel.
            return image != null && Dark(image, 160 + x, 55 + y);
        }

        /// <summary>A download site for the update server: empty files under Downloads/.</summary>
        static string Listing(Harness h, params string[] files)
        {
            // The files are created empty under Downloads, in the folders their names give.
            string root = Path.Combine(h.Folder, "site");
            foreach (string f in files)
            {
                string path = Path.Combine(root, "Downloads", f);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "");
            }
            // Returns the site root that the update server serves.
            return root;
        }
    }
}
