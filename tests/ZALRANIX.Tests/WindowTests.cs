/*
 * Opens each window a port panel offers and checks what it shows and what it sends to the Adapter.
 * Open waits for the last visible form of a type, In finds a named control anywhere inside it, and
 * Press clicks a button. Shown reads the 24 mapping combos. All of them run on the UI thread
 * through h.Ui. Windows that raise message boxes are driven with h.Post so Harness.Answer can
 * reply.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZALRANIX.Tests
{
    /// <summary>The windows a port panel opens: PSX, N64 range, EEPROM, Mapper, Set player.</summary>
    public class WindowTests
    {
        /// <summary>
        /// The identity mapping: codes 1 to 24 in hex, as the Standard preset sends them.
        /// </summary>
        const string Codes = "01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F 10 11 12 13 14 15 16 17 18";

        /// <summary>The last shown window of type T (waits for it).</summary>
        static T Open<T>(Harness h) where T : Form
        {
            T f = null;
            // LastOrDefault picks the newest visible window of T, so a reopened mapper is found
            // rather than an earlier one.
            Harness.WaitFor(() => (f = h.Ui(() => Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible))) != null);
            return f;
        }

        static T In<T>(Harness h, Form f, string name) where T : Control
        {
            // Find searches all nested controls. First throws if the name is missing, which fails
            // the test at once.
            return h.Ui(() => (T)f.Controls.Find(name, true).First());
        }

        static void Press(Harness h, Form f, string button)
        {
            h.Ui(() => In<Button>(h, f, button).PerformClick());
        }

        static int[] Shown(Harness h, mapper m)
        {
            return h.Ui(() => Enumerable.Range(1, 24).Select(i => In<ComboBox>(h, m, "button" + i).SelectedIndex).ToArray());
        }

        [Fact]
        public void PsxWindowSendsTheFourDefaultPressureValues()
        {
            using (var h = new Harness())
            {
                h.Click("psx2_Click");
                psx w = Open<psx>(h);
                // 10, 20, 30 and 255 go out as the hex bytes 0A 14 1E FF.
                decimal[] values = { 10, 20, 30, 255 };
                h.Ui(() => { for (int i = 0; i < 4; i++) In<NumericUpDown>(h, w, "pressure" + (i + 1)).Value = values[i]; });
                Press(h, w, "setPressure");
                Assert.True(h.Received("port 2: PSX pressure buttons 0A 14 1E FF"));
                Assert.Equal("0A 14 1E FF", h.Port(2).Get("psx_pressure"));
            }
        }

        [Fact]
        public void N64RangeWindowSendsTheBitmaskOfTheChosenRange()
        {
            using (var h = new Harness())
            {
                h.Click("n64Range1_Click");
                n64Range w = Open<n64Range>(h);
                ComboBox range = In<ComboBox>(h, w, "range");
                Assert.Equal(new[] { "B0", "B1", "B2", "Balance" }, h.Ui(() => range.Items.Cast<string>().ToArray()));
                // B0 = 0, B1 = 2, B2 = 4, Balance = 6.
                for (int i = 3; i >= 0; i--)
                {
                    h.Ui(() => range.SelectedIndex = i);
                    Press(h, w, "setRange");
                    // Counting down from 3 to 0 makes every pass change the stored range, so a
                    // pass that sent nothing would leave the previous 2 * i and fail. The first
                    // pass, Balance = 6, is checked by its received line instead.
                    Assert.Equal(2 * i, h.Port(1).Int("range"));
                }
                Assert.True(h.Received("port 1: range 6"));
            }
        }

        [Fact]
        public void EepromWindowShowsThe48BytesInHex()
        {
            using (var h = new Harness())
            {
                h.Click("eeprom1_Click");
                EEPROM w = Open<EEPROM>(h);
                string[] shown = h.Ui(() => Enumerable.Range(1, 48).Select(i => In<Label>(h, w, "label" + i).Text).ToArray());
                // [1] player + 3, [10] product type, [17..40] the mapping codes 1..24.
                Assert.Equal("0x00 0x04 0x00", string.Join(" ", shown.Take(3)));
                Assert.Equal("0x01", shown[10]);
                Assert.Equal("0x0A 0x0B 0x0C", string.Join(" ", shown.Skip(26).Take(3)));
                Assert.Equal("0x18 0x00", string.Join(" ", shown.Skip(40).Take(2)));
            }
        }

        [Fact]
        public void MapperPresetFillsTheCombosAndSaveStoresItOnThePort()
        {
            using (var h = new Harness())
            {
                h.Call("mapperCode", 1);
                mapper m = Open<mapper>(h);
                ComboBox presets = In<ComboBox>(h, m, "presets");
                ComboBox first = In<ComboBox>(h, m, "button1");
                // 29 items: No Mapping, Button 1 to Button 24 at their own index, and four D-Pad
                // codes at 25 to 28.
                Assert.Equal(29, h.Ui(() => first.Items.Count));
                Assert.Equal("No Mapping|Button 1|Button 24|D-Pad Up|D-Pad Right", h.Ui(() => string.Join("|", new[] { 0, 1, 24, 25, 28 }.Select(i => first.Items[i]))));
                // EEPROM [16] is 0: the combos show the port's cached mapping (none yet).
                Assert.All(Shown(h, m), c => Assert.Equal(0, c));
                Assert.Equal(new[] { "Standard", "android" }, h.Ui(() => presets.Items.Cast<string>().ToArray()));

                h.Ui(() => presets.SelectedIndex = 1);
                // The android preset swaps buttons 1 and 2 and buttons 3 and 4, and keeps 5 to 24.
                int[] android = new[] { 2, 1, 4, 3 }.Concat(Enumerable.Range(5, 20)).ToArray();
                Assert.Equal(android, Shown(h, m));
                // The preset box is a pick-only list: typed text leaves the picked preset.
                h.Ui(() => presets.Text = "typed");
                Assert.Equal("android", h.Ui(() => presets.Text));
                // With mappingSave ticked, the mapping is sent as saved, and a forced ID goes out
                // saved with it.
                h.Ui(() => In<CheckBox>(h, m, "mappingSave").Checked = true);
                Press(h, m, "SaveMappings");
                Assert.True(h.Received("port 1: mapper 02 01 04 03 05 06 07 08 09 0A 0B 0C 0D 0E 0F 10 11 12 13 14 15 16 17 18 saved"));
                Assert.True(h.Received("port 1: forced ID 14 saved"));

                // Reopened, the mapper reads the stored mapping and finds its preset.
                h.Ui(() => m.Close());
                h.Call("mapperCode", 1);
                mapper again = Open<mapper>(h);
                Assert.Equal(android, Shown(h, again));
                Assert.True(h.Ui(() => In<CheckBox>(h, again, "mappingSave").Checked));
                Assert.Equal("android", h.Ui(() => In<ComboBox>(h, again, "presets").Text));
            }
        }

        [Fact]
        public void MapperSavesAPresetAsALineOfMappingsCfg()
        {
            using (var h = new Harness())
            {
                string cfg = Path.Combine(h.Folder, "mappings.cfg");
                string before = File.ReadAllText(cfg).TrimEnd('\n');
                h.Call("mapperCode", 1);
                mapper m = Open<mapper>(h);
                h.Ui(() => In<ComboBox>(h, m, "presets").SelectedIndex = 1);
                // On top of android, button 1 becomes D-Pad Up (25), button 2 No Mapping (0) and
                // button 24 D-Pad Right (28). The saved line below lists the codes in button
                // order.
                h.Ui(() => { In<ComboBox>(h, m, "button1").SelectedIndex = 25; In<ComboBox>(h, m, "button2").SelectedIndex = 0; In<ComboBox>(h, m, "button24").SelectedIndex = 28; });

                h.Post(() => In<Button>(h, m, "mapperSave").PerformClick());
                Assert.Equal("Please type in a save name", Harness.Answer());
                // Without a name, nothing is written to mappings.cfg.
                Assert.Equal(before, File.ReadAllText(cfg).TrimEnd('\n'));

                h.Ui(() => In<TextBox>(h, m, "mapperName").Text = "mine");
                Press(h, m, "mapperSave");
                Assert.Equal(before + "\nmine,25,0,4,3,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,28", File.ReadAllText(cfg).TrimEnd('\n'));
                // Saved again unchanged: the same line follows on a line of its own.
                Press(h, m, "mapperSave");
                string mine = "\nmine,25,0,4,3,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,28";
                Assert.Equal(before + mine + mine, File.ReadAllText(cfg).TrimEnd('\n'));
                Assert.Contains("mine", h.Ui(() => In<ComboBox>(h, m, "presets").Items.Cast<string>().ToArray()));

                // With the file gone, both saving and opening another port's mapper only show a
                // message.
                File.Delete(cfg);
                h.Post(() => In<Button>(h, m, "mapperSave").PerformClick());
                Assert.Equal("Please create or replace the missing file mappings.cgf", Harness.Answer());
                h.Post(() => h.Call("mapperCode", 2));
                Assert.Equal("Please create or replace the missing file mappings.cgf.", Harness.Answer());
            }
        }

        [Fact]
        public void MapperRefusesDPadCodesOnA3xPortAndClearsTheForcedIdOfItsOwnPort()
        {
            using (var h = new Harness())
            {
                // Port 2 is on 3.1, port 1 on 4.2: each code is checked against port 2's version.
                h.Call("mapperCode", 2);
                mapper m = Open<mapper>(h);
                for (int code = 25; code <= 28; code++)
                {
                    // Each D-Pad code from 25 to 28 on button 3 is refused for the 3.1 port, and
                    // none of the four attempts sends a mapping.
                    h.Ui(() => In<ComboBox>(h, m, "button3").SelectedIndex = code);
                    h.Post(() => In<Button>(h, m, "SaveMappings").PerformClick());
                    Assert.Equal("D-PAD remapping is not supported in 3.0", Harness.Answer());
                }
                Assert.False(h.Received("port 2: mapper"));

                // Picking android and then Standard resets every combo to the identity codes.
                h.Ui(() => { In<ComboBox>(h, m, "presets").SelectedIndex = 1; In<ComboBox>(h, m, "presets").SelectedIndex = 0; });
                Press(h, m, "SaveMappings");
                Assert.True(h.Received("port 2: mapper " + Codes));
                // With save unticked, the mapping goes out without saved, and the forced ID is
                // cleared only on port 2, the mapper's own port.
                Assert.False(h.Received(Codes + " saved"));
                Assert.True(h.Received("port 2: forced ID 0"));
                Assert.False(h.Received("port 1: forced ID"));
            }
        }

        [Fact]
        public void MapperShowsStoredCodesAbove24And255ByThePortsVersion()
        {
            string head = "eeprom = 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 01 ", tail = " 05\n";
            // Port 1 keeps the N64 sample, but its eeprom key is renamed so that the appended line
            // is its only eeprom. In both lines byte 16 is 01, so the mapper reads the stored
            // codes. Bytes 17 to 20 are the codes of buttons 1 to 4.
            string state = Harness.N64Port.Replace("eeprom = ", "old = ") + head + "1E FF 3C" + tail +
                "[port 2]\nplayer = 2\ntype = 0x13\nfirmware = 2.0\nproduct = 1\nflags = 0x10\n" + head + "FF 23 3C" + tail;
            using (var h = new Harness(state))
            {
                // 4.2: above 24 (30, 255, 60) shows the button's own index.
                h.Call("mapperCode", 1);
                // The fourth code, 05, is in range and shows as 5 on both ports.
                Assert.Equal(new[] { 1, 2, 3, 5 }, Shown(h, Open<mapper>(h)).Take(4));
                // 2.0: 255 shows as 0, others are masked to 0..31 (0x23 = 35 -> 3, 0x3C = 60 -> 28).
                h.Call("mapperCode", 2);
                Assert.Equal(new[] { 0, 3, 28, 5 }, Shown(h, Open<mapper>(h)).Take(4));
            }
        }

        [Fact]
        public void SetPlayerMovesThePortToTheChosenPlayerAndAsksToRestart()
        {
            using (var h = new Harness())
            {
                // Closed on the port's own player: nothing changes, no prompt.
                h.Post(() => h.Click("stp1_Click"));
                SetPlayer d = Open<SetPlayer>(h);
                Assert.Equal(new[] { "Player 1", "Player 2", "Player 3", "Player 4" }, h.Ui(() => In<ComboBox>(h, d, "SetToPlayer").Items.Cast<string>().ToArray()));
                // Index 0, Player 1, is the port's own player, so pressing Set sends nothing.
                Assert.Equal(0, h.Ui(() => In<ComboBox>(h, d, "SetToPlayer").SelectedIndex));
                Press(h, d, "setButton");
                Harness.WaitFor(() => h.Ui(() => !d.Visible));
                Assert.False(h.Received("player"));

                h.Post(() => h.Click("stp1_Click"));
                d = Open<SetPlayer>(h);
                h.Ui(() => In<ComboBox>(h, d, "SetToPlayer").SelectedIndex = 2);
                Press(h, d, "setButton");
                // Answering No skips the reset, yet the new player has already been sent and
                // stored.
                Assert.Equal("To see the new player you must reset, other wise it will not show up. Reset now?", Harness.Answer("No"));
                Assert.True(h.Received("port 1: player 3"));
                Assert.Equal(3, h.Port(1).Player);
                Harness.WaitFor(() => h.Received("port 1: back as product ID 0x0D06"));
            }
        }
    }
}
