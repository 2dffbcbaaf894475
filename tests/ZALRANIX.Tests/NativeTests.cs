/*
 * Drives the app's native-channel windows through Harness: the talk window, which sends hex bytes
 * to a port, and memManager, which lists, copies, deletes, reloads, formats, loads and saves N64
 * controller pak images. Each test starts a Harness with a port configuration and writes a
 * 32768-byte image that Pak builds. It opens a window through its button handler, then acts on it
 * with helpers that either run on the UI thread and wait (h.Ui) or post and return (h.Post) when a
 * modal dialog would block. Results are read from labels, save buttons, message box text from
 * Harness.Answer, and MemoryCard1/MemoryCard2 entries compared with byte ranges of Pak's layout:
 * index on pages 1 and 2, notes from byte 768, saves from page 5.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using StandIn;
using Xunit;

namespace ZALRANIX.Tests
{
    /// <summary>The native channel: Talk, and the memory card manager on the N64 pak of port 1.</summary>
    public class NativeTests
    {
        /// <summary>
        /// Save strings in "code title" form: six code characters, a space, then the title that Pak
        /// encodes and that the save buttons show.
        /// </summary>
        const string Mk = "NKTE01 MARIO KART 64", Fz = "CFZE01 FZERO X";

        /// <summary>
        /// Port configuration text: port 1 from N64Port with a pak line naming the image file, any
        /// extra lines such as pak_contact, then the PSX port.
        /// </summary>
        static string State(string pak = "test.mpk", string more = "")
        {
            return Harness.N64Port + "pak = " + pak + "\n" + more + Harness.PsxPort;
        }

        /// <summary>A pak image: saves ("code title") one after another from page 5, of two pages or of the given sizes.</summary>
        static byte[] Pak(params string[] saves)
        {
            // Every save gets two pages.
            return Pak(saves.Select(s => 2).ToArray(), saves);
        }

        /// <summary>
        /// sizes needs at least one entry per save, and the sizes must total no more than 123 pages
        /// (5 to 127).
        /// </summary>
        static byte[] Pak(int[] sizes, params string[] saves)
        {
            // The index holds two bytes per page; the low byte of page e's entry is at 2e+1.
            byte[] pak = new byte[32768], index = new byte[256];
            pak[0x20] = 0x81;   // a mark on the ID page
            // Pages 5 to 127 start marked 3 (free); entries 0 to 4 stay zero.
            for (int e = 5; e < 128; e++) index[2 * e + 1] = 3;
            // page grows by each save's size, so saves sit back to back: Pak(Mk, Fz) puts MARIO
            // KART 64 on pages 5–6 and FZERO X on 7–8.
            for (int n = 0, page = 5; n < saves.Length; page += sizes[n++])
            {
                // Note slot n is 32 bytes, counted from byte 768 (page 3).
                int note = 768 + 32 * n;
                // Sets the entry of page page+k-1 to the next page, or 1 at the chain's end: for
                // Pak(Mk, Fz), entries 5, 6, 7 read 6, 1, 8, so index bytes 10–15 are 0,6,0,1,0,8.
                for (int k = 1; k <= sizes[n]; k++) index[2 * (page + k) - 1] = (byte)(k < sizes[n] ? page + k : 1);
                // Data bytes (n + i) wrap at 256 and differ per save, so copied or reloaded pages
                // can be compared byte for byte.
                for (int i = 0; i < 256 * sizes[n]; i++) pak[page * 256 + i] = (byte)(n + i);
                // Note bytes 0–5 take the six code characters.
                for (int i = 0; i < 6; i++) pak[note + i] = (byte)saves[n][i];
                // Note byte 7 holds the start page; byte 8 is always 2.
                pak[note + 7] = (byte)page;
                pak[note + 8] = 2;
                // Title characters from string index 7 go to note byte 16 onward, so titles of up
                // to 16 characters stay inside the note. A space encodes as 0x0F and A–Z or 0–9 as
                // 0x10 plus its place in the list. A character outside the list gets IndexOf −1
                // and also becomes 0x0F.
                for (int i = 7; i < saves[n].Length; i++)
                    pak[note + 9 + i] = (byte)(saves[n][i] == ' ' ? 0x0F : 0x10 + "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(saves[n][i]));
            }
            // The checksum is the low byte of the sum of bytes 10–255 (entries 5 to 127);
            // MemCardCopiesIntoASmallGapOnFreePagesOnly checks the same sum.
            index[1] = (byte)index.Skip(10).Sum(b => b);
            // Pages 1 and 2 carry identical copies of the index.
            index.CopyTo(pak, 256);
            index.CopyTo(pak, 512);
            return pak;
        }

        /// <summary>MemCard of port 1 as Form1 opens it (the pak loads at once).</summary>
        static memManager Open(Harness h, byte[] pak = null)
        {
            // The file is written before the click because the port configuration from State names
            // test.mpk as its pak.
            File.WriteAllBytes(Path.Combine(h.Folder, "test.mpk"), pak ?? Pak(Mk, Fz));
            h.Click("memcard1_Click");
            // The window just opened is the last memManager in OpenForms.
            return h.Ui(() => Application.OpenForms.OfType<memManager>().Last());
        }

        static T Get<T>(Harness h, Form f, string name) where T : Control
        {
            // Searches nested controls as well, taking the first match; an unknown name throws.
            return h.Ui(() => (T)f.Controls.Find(name, true)[0]);
        }

        static void Press(Harness h, Form f, string button, bool dialog = false)
        {
            Button b = Get<Button>(h, f, button);
            // A posted click returns at once, so a modal dialog it opens does not block the test;
            // the test then answers it with Harness.Answer or FirmwareTests.Pick.
            if (dialog) h.Post(() => b.PerformClick()); else h.Ui(() => b.PerformClick());
        }

        /// <summary>The saves a side lists, top to bottom.</summary>
        static string Listed(Harness h, memManager m, string side)
        {
            // Buttons with Top at or above 110 are not save entries; sorting by Top gives list
            // order, and an empty list yields "".
            return h.Ui(() => string.Join(", ", Get<GroupBox>(h, m, "Group_" + side).Controls.OfType<Button>()
                .Where(b => b.Top > 110).OrderBy(b => b.Top).Select(b => b.Text)));
        }

        static void Menu(Harness h, memManager m, string side, string save, string item)
        {
            // Takes the first save button with exactly that title, then the first context menu
            // item whose text starts with item, such as "Copy To".
            h.Ui(() => Get<GroupBox>(h, m, "Group_" + side).Controls.OfType<Button>().First(b => b.Text == save)
                .ContextMenu.MenuItems.Cast<MenuItem>().First(i => i.Text.StartsWith(item)).PerformClick());
        }

        /// <summary>Attaches the second source and picks item index of its list.</summary>
        static void Attach(Harness h, memManager m, int index)
        {
            Press(h, m, "AttachedSource");
            ComboBox right = Get<ComboBox>(h, m, "LoadFrom_right");
            // Commit runs on the UI thread because it touches the ComboBox directly.
            h.Ui(() => Commit(right, index));
        }

        /// <summary>As the user picks it: the right list answers SelectionChangeCommitted only.</summary>
        static void Commit(ComboBox box, int index)
        {
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
            // protected OnSelectionChangeCommitted is invoked through reflection to reach the
            // window's handler.
            box.SelectedIndex = index;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>Loads pak on the right side from an .mpk file ("form file" picked).</summary>
        static void LoadRight(Harness h, memManager m, byte[] pak)
        {
            string file = Path.Combine(h.Folder, "right.mpk");
            File.WriteAllBytes(file, pak);
            Press(h, m, "Load_right", dialog: true);
            FirmwareTests.Pick(file);
            // The wait needs more than three entries (a formatted card has three) and entry 1
            // equal to the file's index pages (bytes 256–767), so the card loaded earlier cannot
            // satisfy it.
            Harness.WaitFor(() => h.Ui(() => m.MemoryCard2.Count > 3 && m.MemoryCard2[1].data.SequenceEqual(pak.Skip(256).Take(512))));
        }

        [Fact]
        public void TalkSendsTheTypedBytesAndShowsTheAnswer()
        {
            using (var h = new Harness())
            {
                // Port 1 is a GPA port with an N64 pad (no pak), port 2 a 3.x port with a PSX pad.
                foreach (var c in new[] { new[] { "talk1_Click", "00", "05 00 02" }, new[] { "talk2_Click", "01 42 00 00 00", "FF 79 5A FF FE" } })
                {
                    h.Click(c[0]);
                    talk t = h.Ui(() => Application.OpenForms.OfType<talk>().Last());
                    h.Ui(() => Get<TextBox>(h, t, "message").Text = c[1]);
                    Press(h, t, "send");
                    Assert.Equal(c[2], Get<TextBox>(h, t, "answer").Text);
                }
                // w is the port 2 window, the last one opened.
                talk w = h.Ui(() => Application.OpenForms.OfType<talk>().Last());
                // An empty message, a non-hex character and a three-digit group each get the same
                // hint.
                foreach (string bad in new[] { "", "4G", "100" })
                {
                    h.Ui(() => Get<TextBox>(h, w, "message").Text = bad);
                    Press(h, w, "send", dialog: true);
                    Assert.Equal("Type the bytes to send in hex, for example: 01 42 00", Harness.Answer());
                }
            }
        }

        [Fact]
        public void MemCardListsThePortsSavesWithCodeTitleRegionAndPublisher()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                // Titles come from the encoded note bytes, in note order.
                Assert.Equal("MARIO KART 64, FZERO X", Listed(h, m, "left"));
                Assert.Equal("Port:1", Get<Label>(h, m, "Loaded_left").Text);
                h.Ui(() => Get<GroupBox>(h, m, "Group_left").Controls.OfType<Button>().First(b => b.Text == "FZERO X").PerformClick());
                // Code CFZE01 is shown as region North America and publisher Nintendo.
                Assert.Equal(new[] { "FZERO X", "CFZE01", "North America", "Nintendo" },
                    new[] { "Title_left", "Code_left", "Country_left", "Publisher_left" }.Select(n => Get<Label>(h, m, n).Text));
            }
        }

        [Fact]
        public void MemCardLoadsAnMpkFile()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                string file = Path.Combine(h.Folder, "other.mpk");
                File.WriteAllBytes(file, Pak("NZLE01 ZELDA"));
                // Item 4 is the list entry that loads from a file; the load button is posted
                // because it opens a file dialog.
                h.Ui(() => Get<ComboBox>(h, m, "LoadFrom_left").SelectedIndex = 4);
                Press(h, m, "Load_left", dialog: true);
                FirmwareTests.Pick(file);
                Harness.WaitFor(() => Listed(h, m, "left") == "ZELDA");
                Assert.Equal("File:" + file, Get<Label>(h, m, "Loaded_left").Text);
            }
        }

        [Fact]
        public void MemCardCopiesASaveToTheOtherSide()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                // Nothing is picked on the right, so copies land on a blank card.
                Press(h, m, "AttachedSource");
                Menu(h, m, "left", "MARIO KART 64", "Copy To");
                Assert.Equal("MARIO KART 64", Listed(h, m, "right"));
                // The blank second card holds the save at page 5, with its note and index chain.
                Assert.Equal(Pak(Mk).Skip(768).Take(32), h.Ui(() => m.MemoryCard2[2].data.Take(32)));
                // 0x500 is page 5; the save's two pages are 512 bytes.
                Assert.Equal(Pak(Mk).Skip(0x500).Take(512), h.Ui(() => m.MemoryCard2[3].data));
                // Index entries 5, 6 and 7: the save's chain 5→6→end, and page 7 still free.
                Assert.Equal(new byte[] { 0, 6, 0, 1, 0, 3 }, h.Ui(() => m.MemoryCard2[1].data.Skip(10).Take(6)));
            }
        }

        [Fact]
        public void MemCardDeletesASave()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Menu(h, m, "left", "MARIO KART 64", "Delete");
                Assert.Equal("FZERO X", Listed(h, m, "left"));
                // The deleted save's note slot (slot 0) is cleared.
                Assert.All(h.Ui(() => m.MemoryCard1[2].data.Take(32)), b => Assert.Equal(0, b));
                // Pages 5 and 6 go back to 3 (free); FZERO X's entry 7→8 is untouched.
                Assert.Equal(new byte[] { 0, 3, 0, 3, 0, 8 }, h.Ui(() => m.MemoryCard1[1].data.Skip(10).Take(6)));
                // The code's characters scattered over the notes before its own (N, K in KIRBY's, T, E, 0, 1 in TETRIS's) are no match.
                byte[] pak = Pak("NK4E01 KIRBY 64", "NTSE01 TETRIS", Mk);
                File.WriteAllBytes(Path.Combine(h.Folder, "test.mpk"), pak);
                // With the left list still on port 1, this load reads the new test.mpk without a
                // dialog.
                Press(h, m, "Load_left");
                Menu(h, m, "left", "MARIO KART 64", "Delete");
                Assert.Equal("KIRBY 64, TETRIS", Listed(h, m, "left"));
                // Notes 0 and 1 stay byte for byte; only slot 2, MARIO KART 64's, is cleared.
                Assert.Equal(pak.Skip(768).Take(64).Concat(new byte[32]), h.Ui(() => m.MemoryCard1[2].data.Take(96)));
            }
        }

        [Fact]
        public void MemCardKeepsTheOriginalWhenItsCopyIsDeleted()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Press(h, m, "AttachedSource");
                Menu(h, m, "left", "MARIO KART 64", "Copy To");
                Menu(h, m, "left", "FZERO X", "Copy To");
                Menu(h, m, "right", "MARIO KART 64", "Delete");
                Assert.Equal("FZERO X", Listed(h, m, "right"));
                // The left card's copy of MARIO KART 64 (entry 3, page 5 onward) is unchanged
                // after its copy on the right is deleted.
                Assert.Equal(Pak(Mk).Skip(0x500).Take(512), h.Ui(() => m.MemoryCard1[3].data));
            }
        }

        [Fact]
        public void MemCardDeletesAOnePageSave()
        {
            using (var h = new Harness(State()))
            {
                // MARIO KART 64 takes page 5 alone (entry 5 = 1), FZERO X pages 6–7, so index
                // bytes 10–15 start as 0,1,0,7,0,1 and only entry 5 should turn free.
                memManager m = Open(h, Pak(new[] { 1, 2 }, Mk, Fz));
                h.Post(() => Menu(h, m, "left", "MARIO KART 64", "Delete"));
                Harness.WaitFor(() => Listed(h, m, "left") == "FZERO X");
                Assert.Equal(new byte[] { 0, 3, 0, 7, 0, 1 }, h.Ui(() => m.MemoryCard1[1].data.Skip(10).Take(6)));
            }
        }

        [Fact]
        public void MemCardCopiesIntoASmallGapOnFreePagesOnly()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Attach(h, m, 4);
                // ZELDA takes three pages, 5–7, on the right card.
                LoadRight(h, m, Pak(new[] { 3 }, "NZLE01 ZELDA"));
                Menu(h, m, "left", "MARIO KART 64", "Delete");
                Menu(h, m, "right", "ZELDA", "Copy To");
                // The gap (5, 6), then page 9; FZERO X keeps 7 and 8. The checksum counts the new chain.
                byte[] index = h.Ui(() => m.MemoryCard1[1].data);
                Assert.Equal(new byte[] { 0, 6, 0, 9, 0, 8, 0, 1, 0, 1 }, index.Skip(10).Take(10));
                Assert.Equal((byte)index.Skip(10).Take(246).Sum(b => b), index[1]);
            }
        }

        [Fact]
        public void MemCardRefusesACopyOntoAFullCardOrOneWith16Notes()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Attach(h, m, 4);
                // The first card's single 123-page save uses every page from 5 to 127. The second
                // holds 16 two-page saves, codes NZAE01 to NZPE01, one in each of the 16 note
                // slots. The copy fails with error 2 and error 4 respectively.
                foreach (var c in new[] { Tuple.Create(Pak(new[] { 123 }, "NZLE01 ZELDA"), "2"),
                    Tuple.Create(Pak(Enumerable.Range(0, 16).Select(n => "NZ" + (char)('A' + n) + "E01 Z").ToArray()), "4") })
                {
                    LoadRight(h, m, c.Item1);
                    h.Post(() => Menu(h, m, "left", "MARIO KART 64", "Copy To"));
                    Assert.Equal("Error: " + c.Item2 + " while coping data.", Harness.Answer());
                    // CopyTo restores the card once its message box closes.
                    Harness.WaitFor(() => h.Ui(() => m.MemoryCard2[1].data.Concat(m.MemoryCard2[2].data).SequenceEqual(c.Item1.Skip(256).Take(1024))));
                }
            }
        }

        [Fact]
        public void MemCardLoadsAnEmptyPakOnTheRightAndKeepsTheLeftCard()
        {
            // Port 2's section comes from N64Port with the port header and player renamed, so both
            // ports are N64 ports with paks.
            string port2 = Harness.N64Port.Replace("[port 1]\nplayer = 1", "[port 2]\nplayer = 2") + "pak = empty.mpk\n";
            using (var h = new Harness(Harness.N64Port + "pak = test.mpk\n" + port2))
            {
                File.WriteAllBytes(Path.Combine(h.Folder, "empty.mpk"), Pak());
                memManager m = Open(h);
                // Item 1 is port 2, as the Loaded_right label confirms.
                Attach(h, m, 1);
                Press(h, m, "Load_right", dialog: true);
                Assert.Equal("No Game data found on this card. A blank card will open.", Harness.Answer());
                Harness.WaitFor(() => Get<Label>(h, m, "Loaded_right").Text == "Port:2");
                // The left card's index and notes still match test.mpk after the right side opens
                // blank.
                Assert.Equal(Pak(Mk, Fz).Skip(256).Take(1024), h.Ui(() => m.MemoryCard1[1].data.Concat(m.MemoryCard1[2].data).ToArray()));
            }
        }

        [Fact]
        public void MemCardLoadsSavesFromAPortOnTheRightAndResumesItsPollOnClose()
        {
            string port2 = Harness.N64Port.Replace("[port 1]\nplayer = 1", "[port 2]\nplayer = 2") + "pak = right.mpk\n";
            using (var h = new Harness(Harness.N64Port + "pak = test.mpk\n" + port2))
            {
                File.WriteAllBytes(Path.Combine(h.Folder, "right.mpk"), Pak("NZLE01 ZELDA"));
                memManager m = Open(h);
                Attach(h, m, 1);
                Press(h, m, "Load_right");
                Assert.Equal("ZELDA", Listed(h, m, "right"));
                Assert.Equal("Port:2", Get<Label>(h, m, "Loaded_right").Text);
                // Port 3 is not active: the left list refuses it, and the window still closes.
                ComboBox left = Get<ComboBox>(h, m, "LoadFrom_left");
                // Item 2 is port 3, which the configuration leaves inactive.
                h.Post(() => left.SelectedIndex = 2);
                Assert.Equal("This port is not active", Harness.Answer());
                h.Ui(() => m.Close());
                // After the window closes, port 2's poll must run again: its button data changes
                // once the panel sends new buttons.
                PanelTests.Set(h, 2, "buttons", "05 80 00");
                Harness.WaitFor(() => h.Field<ALRENIA>("alreNia2").getButtonData()[2] == 0x80);
            }
        }

        [Fact]
        public void MemCardReloadsASaveFromThePak()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                byte[] pak = Pak(Mk, Fz);
                // 0x5FF is the last byte of page 5, the first page of MARIO KART 64, so Reload
                // must read the changed byte from the pak.
                pak[0x5FF] = 0xAA;
                File.WriteAllBytes(Path.Combine(h.Folder, "test.mpk"), pak);
                Menu(h, m, "left", "MARIO KART 64", "Reload");
                Assert.Equal(pak.Skip(0x500).Take(512), h.Ui(() => m.MemoryCard1[3].data));
            }
        }

        [Fact]
        public void MemCardFormatsTheCardAfterAsking()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Press(h, m, "Format_left", dialog: true);
                Assert.Equal("All loaded data will be lost, proceed?", Harness.Answer("Yes"));
                Harness.WaitFor(() => Listed(h, m, "left") == "");
                // Three entries and no save buttons remain after formatting.
                Assert.Equal(3, h.Ui(() => m.MemoryCard1.Count));
            }
        }

        [Fact]
        public void MemCardFormatSavesAnEmptyPakThatLoadsBackWithNoSaves()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Press(h, m, "Format_left", dialog: true);
                Harness.Answer("Yes");
                Harness.WaitFor(() => Listed(h, m, "left") == "");
                string file = Path.Combine(h.Folder, "formatted.mpk");
                Press(h, m, "SaveFile_left", dialog: true);
                FirmwareTests.Pick(file);
                Harness.WaitFor(() => File.Exists(file) && new FileInfo(file).Length == 32768);
                // The saved image matches the blank Pak() byte for byte: the ID mark, free markers
                // and checksum.
                Assert.Equal(Pak(), File.ReadAllBytes(file));
                File.Copy(file, Path.Combine(h.Folder, "test.mpk"), true);
                Press(h, m, "Load_left", dialog: true);
                Assert.Equal("No Game data found on this card. A blank card will open.", Harness.Answer());
            }
        }

        [Fact]
        public void MemCardHidesTheLoaderAfterALoad()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Assert.False(h.Ui(() => Get<PictureBox>(h, m, "Loader_left").Visible));
            }
        }

        [Fact]
        public void MemCardSavesTheCardToAnMpkFile()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                string file = Path.Combine(h.Folder, "saved.mpk");
                Press(h, m, "SaveFile_left", dialog: true);
                FirmwareTests.Pick(file);
                Harness.WaitFor(() => File.Exists(file) && new FileInfo(file).Length == 32768);
                // The saved file must match the loaded image byte for byte.
                Assert.Equal(Pak(Mk, Fz), File.ReadAllBytes(file));
            }
        }

        [Fact]
        public void MemCardWritesTheCardToThePortsPak()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Menu(h, m, "left", "FZERO X", "Delete");
                Press(h, m, "SavePort_left", dialog: true);
                Assert.Equal("All data will be over written with the information above, proceed?", Harness.Answer("Yes"));
                // 1024 is 32768 divided by 32: the count of write lines logged by the adapter,
                // with a 60-second limit.
                Harness.WaitFor(() => { lock (Adapter.Received) return Adapter.Received.Count(l => l.Contains(": native 03-")) == 1024; }, 60000);
                // The written pak equals an image that never held FZERO X: note, index entries and
                // data pages included.
                Assert.Equal(Pak(Mk), File.ReadAllBytes(Path.Combine(h.Folder, "test.mpk")));
            }
        }

        [Fact]
        public void MemCardRefusesNoPakARumblePakAndFirmwareBelow4()
        {
            using (var h = new Harness(State("none")))
            {
                foreach (var c in new[] { new[] { "pak", "none", "No card found!" }, new[] { "pak", "rumble", "Looks like a rumble pack!" },
                    new[] { "firmware", "2.0", "4.x is required for this feature!" } })
                {
                    // Panel values build up across cases, so the firmware case runs with the
                    // rumble pak still set and must still give the firmware message.
                    PanelTests.Set(h, 1, c[0], c[1]);
                    h.Post(() => h.Click("memcard1_Click"));
                    Assert.Equal(c[2], Harness.Answer());
                }
            }
        }

        [Fact]
        public void MemCardRefusesAPortInUseOrNotActiveForTheSecondSource()
        {
            using (var h = new Harness(State()))
            {
                memManager m = Open(h);
                Press(h, m, "AttachedSource");
                ComboBox right = Get<ComboBox>(h, m, "LoadFrom_right");
                foreach (var c in new[] { Tuple.Create(0, "Port : 1 is in use"), Tuple.Create(2, "This port is not active") })
                {
                    h.Post(() => Commit(right, c.Item1));
                    Assert.Equal(c.Item2, Harness.Answer());
                    // After each refusal the right list returns to item 5.
                    Harness.WaitFor(() => h.Ui(() => right.SelectedIndex) == 5);
                }
            }
        }

        [Fact]
        public void MemCardStopsOnCrcErrorsReadingAndWriting()
        {
            using (var h = new Harness(State(more: "pak_contact = dirty\n")))
            {
                File.WriteAllBytes(Path.Combine(h.Folder, "test.mpk"), Pak(Mk, Fz));
                h.Post(() => h.Click("memcard1_Click"));
                // A dirty contact makes the first read fail, so no window opens.
                Assert.Equal("Error reading card data! Please try to reload", Harness.Answer());
                PanelTests.Set(h, 1, "pak_contact", "clean");
                // Open writes test.mpk again and clicks the same handler, this time with a clean
                // contact.
                memManager m = Open(h);
                PanelTests.Set(h, 1, "pak_contact", "dirty");
                Press(h, m, "SavePort_left", dialog: true);
                Harness.Answer("Yes");
                // Writing with a dirty contact first asks for confirmation, then reports the CRC
                // failure.
                Assert.Equal("Too many CRC errors, the card was not written completely.", Harness.Answer());
            }
        }
    }
}
