/*
 * Drives a port panel's firmware update and the recovery window end to end against the StandIn
 * adapter state. The helpers write Intel HEX files, hold or release a port's update button through
 * the state file, answer the file dialog by reflection and read back the flashed bytes. A test
 * builds a Harness, puts a port into update mode with Hold, posts an Update click, answers the
 * dialog with Pick and then reads the message box through Harness.Answer. It then compares Flashed
 * with the bytes Hex returned. Pick must come after the click is posted and before any Answer,
 * because the box only appears once the dialog is closed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using StandIn;
using Xunit;

namespace ZALRANIX.Tests
{
    /// <summary>Update on a port panel (GP and GPA paths) and the recovery window.</summary>
    public class FirmwareTests
    {
        /// <summary>
        /// Compared exactly with Harness.Answer in several tests, so a change to the program's
        /// wording must be made here too.
        /// </summary>
        const string Complete = "This port is complete, please release the button now and then click OK!";
        /// <summary>
        /// Shown both for Cancel in the dialog and for No to the GPA-name question, so both paths
        /// end on this same text.
        /// </summary>
        const string Canceled = "You canceled the update, release the button now, wait for the green box to change, then hit ok.";

        /// <summary>Writes an Intel HEX file of length bytes from start, 16 a record; returns the bytes.</summary>
        static byte[] Hex(string path, int start, int length, int badRecord = -1)
        {
            // Each byte is i*7+3 cut to 8 bits, so the bytes differ from one record to the next
            // and a record written to the wrong address fails the comparison; for example, i = 40
            // gives 283, which is stored as 27.
            byte[] data = Enumerable.Range(0, length).Select(i => (byte)(i * 7 + 3)).ToArray();
            var sb = new StringBuilder();
            // Writes one record per 16 bytes: a length of 200 gives 13 records, and the last one
            // holds 200 - 192 = 8 bytes.
            for (int i = 0; i < length; i += 16)
            {
                int a = start + i;
                // The header holds the byte count (at most 16), the address high and low bytes and
                // record type 0, followed by the data. Only the low 16 bits of start + i are kept;
                // for example, start 0x7800 and i = 0 give the bytes 0x78 and 0x00.
                byte[] rec = new byte[] { (byte)Math.Min(16, length - i), (byte)(a >> 8), (byte)a, 0 }.Concat(data.Skip(i).Take(16)).ToArray();
                // The checksum is the two's complement of the record's byte sum, so all bytes plus
                // the checksum add up to 0 modulo 256. The record whose index equals badRecord
                // gets one added, so it fails the check; the byte cast keeps the low 8 bits of the
                // negative sum.
                byte sum = (byte)(-rec.Sum(b => b) + (i / 16 == badRecord ? 1 : 0));
                sb.Append(':').Append(string.Concat(rec.Select(b => b.ToString("X2")))).Append(sum.ToString("X2")).Append('\n');
            }
            // Closes the file with the end-of-file record (type 01), after the last data record.
            File.WriteAllText(path, sb.Append(":00000001FF\n").ToString());
            // Returns only the data, without addresses, so it can be compared with Flashed read
            // from the same start.
            return data;
        }

        /// <summary>The port's update button: held (1) or released (0), as the state file's update line.</summary>
        static void UpdateButton(Harness h, int socket, int held)
        {
            Port p = h.Port(socket);
            // The line is set under Adapter.Sync, the lock these tests take whenever they change a
            // port's state.
            lock (Adapter.Sync) p.Set("update", held.ToString());
            // The change is saved to the state file before the drop, so the port comes back with
            // the new button state.
            Adapter.Save();
            // Drops the port with 1000 so that it reappears; callers then wait for the panel
            // colour or a 'back as product ID' line rather than assuming when it is back.
            Adapter.Drop(p, 1000);
        }

        static int Count(string text)
        {
            // Locks Adapter.Received while counting, as every reader of it in these tests does;
            // substring matching lets one text count every page line.
            lock (Adapter.Received) return Adapter.Received.Count(l => l.Contains(text));
        }

        static byte[] Flashed(Harness h, int socket, int start, int length)
        {
            // The flash file's name comes from the port's flash setting and is relative to the
            // harness folder. Skipping start bytes lines the result up with Hex's return for the
            // same start.
            return File.ReadAllBytes(Path.Combine(h.Folder, h.Port(socket).Get("flash"))).Skip(start).Take(length).ToArray();
        }

        static Color Panel(Harness h, int n)
        {
            // Read through h.Ui because the group box belongs to the window's thread; LightYellow
            // is the colour Hold waits for as update mode.
            return h.Ui(() => h.Control<GroupBox>("fpgb" + n).BackColor);
        }

        /// <summary>Holds the port's update button and waits for its panel to show update mode.</summary>
        static void Hold(Harness h, int n)
        {
            // Held first, so the click that follows finds the port already in update mode.
            UpdateButton(h, n, 1);
            Harness.WaitFor(() => Panel(h, n) == Color.LightYellow);
        }

        /// <summary>Port n's Update button (a handler that opens the file dialog).</summary>
        static void ClickUpdate(Harness h, int n)
        {
            // Posted rather than run through h.Ui, because the handler opens a modal dialog and
            // would not return until Pick answers it.
            h.Post(() => h.Click("port" + n + "Update_Click_1"));
        }

        /// <summary>
        /// Answers the open file dialog: types file into its name box and clicks Open, or Cancel
        /// when file is null. first runs on the window's thread just before.
        /// </summary>
        internal static void Pick(string file, Action first = null)
        {
            // The dialog is found by its Mono type name DialogForm, and only once it is visible.
            Form f = null;
            Harness.WaitFor(() =>
            {
                // OpenForms can change while the window thread opens or closes forms; the
                // InvalidOperationException this throws is swallowed, so WaitFor simply polls
                // again.
                try { f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "DialogForm" && x.Visible); }
                catch (InvalidOperationException) { }
                return f != null;
            });
            // The dialog form's private owner field holds the FileDialog, whose private fields
            // give the name box, the view and the buttons.
            object dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            Func<string, object> part = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            // The controls are touched on the dialog form's thread; first runs there too, before
            // any of them.
            Harness.On<object>(f, () =>
            {
                first?.Invoke();
                // Mono's dialog stops its thumbnail thread under a lock that thread holds while it
                // waits for this thread, so a folder with pictures can hang the click: stop it here.
                object view = part("mwfFileView");
                FieldInfo creator = view.GetType().GetField("thumbCreator", BindingFlags.Instance | BindingFlags.NonPublic);
                object thumbs = creator.GetValue(view);
                if (thumbs != null) thumbs.GetType().GetField("stopped", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(thumbs, true);
                creator.SetValue(view, null);
                // With a null file the name box is left alone and Cancel is pressed instead, which
                // the cancel test relies on.
                if (file != null) ((ComboBox)part("fileNameComboBox")).Text = file;
                ((Button)part(file == null ? "cancelButton" : "openSaveButton")).PerformClick();
                // On needs a result; nothing is read back, so null is returned.
                return null;
            });
        }

        [Fact]
        public void UpdateFlashesAGpPortThroughReport2PagesAndThePortComesBack()
        {
            using (var h = new Harness())
            {
                string file = Path.Combine(h.Folder, "update.hex");
                // 200 bytes from address 0 span two 128-byte pages.
                byte[] data = Hex(file, 0, 200);
                Hold(h, 2);
                ClickUpdate(h, 2);
                Pick(file);
                Assert.Equal(Complete, Harness.Answer());
                Assert.Equal(data, Flashed(h, 2, 0, 200));
                // Whole pages are written: the second page, at 0x0080 = 128, reports 128 bytes
                // even though only 200 - 128 = 72 data bytes fall in it.
                Assert.True(h.Received("port 2: bootloader wrote 128 bytes at 0x0080"));
                UpdateButton(h, 2, 0);
                // After the release the port must leave update mode and come back with its normal
                // product string before the test ends.
                Harness.WaitFor(() => Panel(h, 2) != Color.LightYellow && h.Field<ALRENIA>("alreNia2").device?.GetProductString() == "Zalrovia-Box 0x0D05");
            }
        }

        [Fact]
        public void UpdateFlashesAGpaPortThroughWritePackets()
        {
            using (var h = new Harness())
            {
                // The name contains GPA; a name without it draws the question 'does not look like
                // a GPA file' on a GPA port.
                string file = Path.Combine(h.Folder, "GPA-update.hex");
                byte[] data = Hex(file, 0, 200);
                Hold(h, 1);
                // Checked after Hold: while its button is held, port 1 still shows this product
                // string.
                Assert.Equal("Zalrovia-Box 0x04FB", h.Field<ALRENIA>("alreNia1").device.GetProductString());
                ClickUpdate(h, 1);
                Pick(file);
                Assert.Equal(Complete, Harness.Answer());
                Assert.Equal(data, Flashed(h, 1, 0, 200));
                // Checks the last write packet's report and then that the bootloader session was
                // closed after the data.
                Assert.True(h.Received("port 1: bootloader wrote 58 bytes at 0x00BA"));
                Assert.True(h.Received("port 1: bootloader update closed"));
            }
        }

        [Fact]
        public void RecoveryListsTheDevicesAndFlashesAPortThroughItsBootloader()
        {
            // Port 1 lists a bootpid equal to its pid and firmware 1.5, and port 2 has pid 0x0A61
            // and no bootpid. The list below shows these as '1.x firmware' and 'port-fix IDs'.
            string state = "[port 1]\npid = 0x0A60\nbootpid = 0x0A60\nfirmware = 1.5\n\n[port 2]\npid = 0x0A61\nfirmware = 3.1\n";
            using (var h = new Harness(state))
            {
                // Single throws unless exactly one recovery window was opened at start with this
                // state.
                recoverMenu menu = h.Ui(() => Application.OpenForms.OfType<recoverMenu>().Single());
                ListBox list = h.Ui(() => (ListBox)menu.Controls.Find("deviceList", true)[0]);
                Button update = h.Ui(() => (Button)menu.Controls.Find("updateButton", true)[0]);
                TextBox box = h.Ui(() => (TextBox)menu.Controls.Find("updateBox", true)[0]);
                Assert.Equal(new[] { "VID_16D0&PID_0A60  (1.x firmware)", "VID_16D0&PID_0A61  (port-fix IDs)" }, h.Ui(() => list.Items.Cast<string>().ToArray()));
                string file = Path.Combine(h.Folder, "recover.hex");
                // The data starts at 0x100, so Flashed below reads from 0x100 as well.
                byte[] data = Hex(file, 0x100, 200);

                // Port 2 (port-fix IDs): its bootloader is 0x0A5F, only there while the button is held.
                h.Ui(() => list.SelectedIndex = 1);
                h.Post(() => update.PerformClick());
                Pick(file);
                // With no port held the click only explains what to do and flashes nothing; the
                // same file is picked again after the hold.
                Assert.Equal("No port is in update mode. Press and hold the port's update button, then click Update again.", Harness.Answer());
                UpdateButton(h, 2, 1);
                Harness.WaitFor(() => h.Received("port 2: back as product ID 0x0A5F"));
                h.Post(() => update.PerformClick());
                Pick(file);
                Assert.Equal(Complete, Harness.Answer());
                Assert.Equal(data, Flashed(h, 2, 0x100, 200));
                // After the flash the progress text stays in the box.
                Assert.Equal("Updating...>>", h.Ui(() => box.Text));

                // Port 1 (1.x firmware): the 1.x bootloader 0x0A60.
                UpdateButton(h, 1, 1);
                Harness.WaitFor(() => h.Received("port 1: back as product ID 0x0A60"));
                h.Ui(() => list.SelectedIndex = 0);
                h.Post(() => update.PerformClick());
                Pick(file);
                Assert.Equal(Complete, Harness.Answer());
                Assert.Equal(data, Flashed(h, 1, 0x100, 200));

                // A file past the limit answered Yes: the window stays and nothing is flashed.
                int pages = Count("bootloader wrote");
                string big = Path.Combine(h.Folder, "big.hex");
                // 16 bytes at 0x7800 = 30720 lie just past the 30720-byte limit.
                Hex(big, 0x7800, 16);
                // The posted call is kept so the test can later check that the handler has
                // returned.
                IAsyncResult click = h.Post(() => update.PerformClick());
                Pick(big);
                // Even a Yes to the size warning ends in a second box that refuses to flash.
                Assert.StartsWith("File Too large", Harness.Answer("Yes"));
                Assert.StartsWith("Flashibng oversided files", Harness.Answer());
                Assert.True(click.AsyncWaitHandle.WaitOne(10000));
                // EndInvoke rethrows an exception raised in the posted click, so a crash in the
                // handler fails the test.
                h.Form.EndInvoke(click);
                Assert.True(h.Ui(() => menu.Visible));
                Assert.Equal(pages, Count("bootloader wrote"));
            }
        }

        [Fact]
        public void ReadHexWarnsOfABadChecksumAndStopsAtAFileLargerThanTheLimit()
        {
            var console = new StringWriter();
            TextWriter before = Console.Out;
            // The warning is written to Console.Out, so it is captured in a synchronized writer;
            // the finally block restores the console for other tests.
            Console.SetOut(TextWriter.Synchronized(console));
            try
            {
                using (var h = new Harness())
                {
                    Hold(h, 2);
                    // Record 1 (addresses 16 to 32) has a wrong checksum: a warning, and the flash goes ahead.
                    string bad = Path.Combine(h.Folder, "bad.hex");
                    // badRecord 1 is the record for bytes 16 to 31, and the warning names it
                    // 'between address 16 and 32'.
                    byte[] data = Hex(bad, 0, 64, badRecord: 1);
                    ClickUpdate(h, 2);
                    Pick(bad);
                    Assert.Equal(Complete, Harness.Answer());
                    Assert.Equal(data, Flashed(h, 2, 0, 64));
                    // Only lines that start with the checksum warning are kept, so other console
                    // output does not matter, and exactly one is expected.
                    string[] warnings = console.ToString().Split('\n').Where(l => l.StartsWith("Warning: Checksum")).ToArray();
                    Assert.Equal(new[] { "Warning: Checksum error between address 16 and 32" }, warnings);

                    // Data past 30720 bytes: the warning prompt, and nothing is sent whatever the answer.
                    int pages = Count("bootloader wrote");
                    string big = Path.Combine(h.Folder, "big.hex");
                    Hex(big, 0x7800, 16);
                    ClickUpdate(h, 2);
                    Pick(big);
                    // Answered No here; the recovery test answers Yes, and neither case sends a
                    // page.
                    Assert.Equal("File Too large, make sure you selected the correct HEX file. continuing may brick device. Continue?", Harness.Answer("No"));
                    // An empty call through the window thread makes the handler finish its work
                    // before the count is compared.
                    h.Ui(() => { });
                    Assert.Equal(pages, Count("bootloader wrote"));
                }
            }
            finally { Console.SetOut(before); }
        }

        [Fact]
        public void AGpaPortAsksForAGpaFileAndACancelFlashesNothing()
        {
            using (var h = new Harness())
            {
                Hold(h, 1);
                ClickUpdate(h, 1);
                // Cancel in the dialog draws the cancel box, and nothing is flashed.
                Pick(null);
                Assert.Equal(Canceled, Harness.Answer());
                string file = Path.Combine(h.Folder, "update.hex");
                // This name has no GPA in it, so it draws the GPA question below.
                Hex(file, 0, 64);
                ClickUpdate(h, 1);
                Pick(file);
                Assert.Equal("This does not look like a GPA file are you sure?", Harness.Answer("No"));
                Assert.Equal(Canceled, Harness.Answer());
                h.Ui(() => { });
                // No write happens anywhere in this test, so the count is compared with zero
                // instead of a saved count.
                Assert.Equal(0, Count("bootloader wrote"));
            }
        }

        [Fact]
        public void AGpUpdateStartedWithTheButtonUpAsksToHoldItAndFlashesOnceItIsHeld()
        {
            using (var h = new Harness())
            {
                string file = Path.Combine(h.Folder, "update.hex");
                byte[] data = Hex(file, 0, 200);
                // The button is never held before the click.
                ClickUpdate(h, 2);
                Pick(file);
                // WaitForBox reads the box without answering it, so the box stays open while the
                // button is held below.
                Assert.Equal("Button was released prematurely, press and hold the button firmly and hit OK to retry.", Harness.Text(WaitForBox()));
                Assert.Equal(0, Count("bootloader wrote"));
                UpdateButton(h, 2, 1);
                Harness.WaitFor(() => h.Received("port 2: back as product ID 0x0A5F"));
                // OK on the retry box now finds the bootloader, and the flash runs on to Complete.
                Harness.Answer();
                Assert.Equal(Complete, Harness.Answer());
                Assert.Equal(data, Flashed(h, 2, 0, 200));
            }
        }

        [Fact]
        public void AnUpdateThatFindsNoBootloaderOrNoDeviceStopsWithoutACrash()
        {
            using (var h = new Harness())
            {
                string file = Path.Combine(h.Folder, "update.hex");
                Hex(file, 0, 200);
                // The button is never held: both tries to reopen the bootloader fail, the update stops and the port stays usable.
                IAsyncResult click = h.Post(() => h.Click("port2Update_Click_1"));
                Pick(file);
                Assert.Equal("Button was released prematurely, press and hold the button firmly and hit OK to retry.", Harness.Answer());
                Assert.StartsWith("The API Tool was unable to recover.", Harness.Answer());
                Assert.True(click.AsyncWaitHandle.WaitOne(10000));
                h.Form.EndInvoke(click);
                // After giving up, port 2 must come back with its normal product string and stay
                // usable.
                Harness.WaitFor(() => h.Field<ALRENIA>("alreNia2").device?.GetProductString() == "Zalrovia-Box 0x0D05");
                // The port unplugged: no device to write to, nothing is sent.
                lock (Adapter.Sync) h.Port(2).Set("plugged", "0");
                // With plugged set to 0, a drop with -1 takes the port away; the test waits until
                // alreNia2 has no device.
                Adapter.Drop(h.Port(2), -1);
                Harness.WaitFor(() => h.Field<ALRENIA>("alreNia2").device == null);
                click = h.Post(() => h.Click("port2Update_Click_1"));
                Pick(file);
                Assert.True(click.AsyncWaitHandle.WaitOne(10000));
                h.Form.EndInvoke(click);
                // With no device, the click and the pick send no page at all.
                Assert.Equal(0, Count("bootloader wrote"));
            }
        }

        static Form WaitForBox()
        {
            Form box = null;
            // Waits up to 15000 for a box and returns it unanswered, for Harness.Text or a later
            // answer.
            Harness.WaitFor(() => (box = Harness.Dialog()) != null, 15000);
            return box;
        }
    }
}
