/*
 * Handlers for a form that manages four controller ports, each driven through its own object
 * alreNia1 to alreNia4. Hover and enter handlers put help text into the shared InfoBox. Click, key
 * and selection handlers read the port's controls and pass the values to that port's object:
 * pausing polling, forcing an ID or mode, turbo speed and hotkeys. setOnePlayerPort and
 * singlePortScanner share the timer ps and the field count to run a timed prompt that assigns a
 * player number and then restarts the program. The update check reads web directory listings,
 * compares the firmware text of each connected port with the highest numbers found there, and
 * fills the link label ad.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.DirectX.DirectInput;
using System.Threading;

using System.Globalization;

using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace ZALRANIX
{
    public partial class Form1 : Form
    {



        /// <summary>
        /// Each hover handler overwrites InfoBox with one fixed line, and the text stays until
        /// another handler replaces it. The four copies differ only in the port number.
        /// </summary>
        private void n64Range1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Set n64 Range of stick for port 1";
        }
        private void n64Range2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Set n64 Range of stick for port 2";
        }
        private void n64Range3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Set n64 Range of stick for port 3";
        }
        private void n64Range4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Set n64 Range of stick for port 4";
        }

        /// <summary>
        /// The save, reset and rumble hover groups below follow the same pattern, with one handler
        /// per port column.
        /// </summary>
        private void e_save_1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Save config to Port 1";
        }
        private void e_save_2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Save config to Port 2";
        }
        private void e_save_3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Save config to Port 3";
        }
        private void e_save_4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Save config to Port 4";
        }
        /// <summary>
        /// These e_reset texts speak of defaults, while the reset1 to reset4 texts below speak of
        /// resetting the port, so the two button rows need separate handlers.
        /// </summary>
        private void e_reset_1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset defaults on Port 1";
            
        }
        private void e_reset_2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset defaults on Port 2";
        }
        private void e_reset_3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset defaults on Port 3";
        }
        private void e_reset_4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset defaults on Port 4";
        }

        private void reset1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset Port 1";
        }
        private void reset2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset Port 2";
        }
        private void reset3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset Port 3";
        }
        private void reset4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset Port 4";
        }

        /// <summary>
        /// The names here mix SendJolt and sendJolt, so any designer wiring must use the exact
        /// casing.
        /// </summary>
        private void SendJolt1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Test rumble on Port 1";
        }
        private void sendJolt2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Test rumble on Port 2";
        }
        private void sendJolt3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Test rumble on Port 3";
        }
        private void SendJolt4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Test rumble on Port 4";
        }
        private void talk1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Sends native data to the controller on Port 1";
        }
        private void talk2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Sends native data to the controller on Port 2";
        }
        private void talk3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Sends native data to the controller on Port 3";
        }
        private void talk4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Sends native data to the controller on Port 4";
        }

        private void mapper1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Mapper config for Port 1";
        }
        private void mapper2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Mapper config for Port 2";
        }
        private void mapper3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Mapper config for Port 3";
        }
        private void mapper4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Mapper config for Port 4";
        }

        private void memcard1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Accesses card on Port 1";
        }
        private void memcard2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Accesses card on Port 2";
        }
        private void memcard3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Accesses card on Port 3";
        }
        private void memcard4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Accesses card on Port 4";
        }

        private void psx1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Default PSX pressure buttons Port 1";
        }
        private void psx2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Default PSX pressure buttons Port 2";
        }
        private void psx3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Default PSX pressure buttons Port 3";
        }
        private void psx4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Default PSX pressure buttons Port 4";
        }

        private void eeprom1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Eeprom data for Port 1";
        }
        private void eeprom2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Eeprom data for Port 2";
        }
        private void eeprom3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Eeprom data for Port 3";
        }
        private void eeprom4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Eeprom data for Port 4";
        }
         /// <summary>
         /// All four hotkey hints share one text that names no port, so any of them may be pointed
         /// at any HK control.
         /// </summary>
         private void HK1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Set the button combo to be fired when long press of start (hotkey) is triggered";
        }
        private void HK2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Set the button combo to be fired when long press of start (hotkey) is triggered";
        }
        private void HK3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Set the button combo to be fired when long press of start (hotkey) is triggered";
        }
        private void HK4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Set the button combo to be fired when long press of start (hotkey) is triggered";
        }
        /// <summary>
        /// The button's own text holds the state. "Pause" means polling is running, so a click
        /// pauses it, relabels the button "Play" in red and shows a wait cursor over fpgb1. The
        /// comparison is exact, so changing either label string elsewhere breaks the toggle.
        /// </summary>
        private void pause1_Click(object sender, EventArgs e)
        {
            if (pause1.Text == "Pause")
            {
                // Polling is paused before the label changes, so the button text reflects the new
                // state only after pausePoll has returned.
                alreNia1.pausePoll();
                pause1.Text = "Play";
                pause1.ForeColor = System.Drawing.Color.Red;
                fpgb1.Cursor = Cursors.WaitCursor;
            }
            else
            {
                // Any text other than "Pause" counts as paused, so this branch also recovers a
                // button whose text was set to something else.
                alreNia1.unPausePoll();
                pause1.Text = "Pause";
                pause1.ForeColor = System.Drawing.Color.Green;
                fpgb1.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Port 2 copy of pause1_Click, acting on alreNia2 and fpgb2.
        /// </summary>
        private void pause2_Click(object sender, EventArgs e)
        {
            if (pause2.Text == "Pause")
            {
                alreNia2.pausePoll();
                pause2.Text = "Play";
                pause2.ForeColor = System.Drawing.Color.Red;
                fpgb2.Cursor = Cursors.WaitCursor;
            }
            else
            {
                alreNia2.unPausePoll();
                pause2.Text = "Pause";
                pause2.ForeColor = System.Drawing.Color.Green;
                fpgb2.Cursor = Cursors.Arrow;
            }
        }
        private void pause3_Click(object sender, EventArgs e)
        {
            if (pause3.Text == "Pause")
            {
                alreNia3.pausePoll();
                pause3.Text = "Play";
                pause3.ForeColor = System.Drawing.Color.Red;
                fpgb3.Cursor = Cursors.WaitCursor;
            }
            else
            {
                alreNia3.unPausePoll();
                pause3.Text = "Pause";
                pause3.ForeColor = System.Drawing.Color.Green;
                fpgb3.Cursor = Cursors.Arrow;
            }
        }
        private void pause4_Click(object sender, EventArgs e)
        {
            if (pause4.Text == "Pause")
            {
                alreNia4.pausePoll();
                pause4.Text = "Play";
                pause4.ForeColor = System.Drawing.Color.Red;
                fpgb4.Cursor = Cursors.WaitCursor;
            }
            else
            {
                alreNia4.unPausePoll();
                pause4.Text = "Pause";
                pause4.ForeColor = System.Drawing.Color.Green;
                fpgb4.Cursor = Cursors.Arrow;
            }
           
        }
        /// <summary>
        /// A new Rumble window is built on every click and given all four port objects, so several
        /// can be open at once.
        /// </summary>
        private void advancedRumbleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rumble rumble = new Rumble(alreNia1, alreNia2, alreNia3, alreNia4);
            rumble.Show();
        }
        private void setDefaultLCDImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DLCD is a field that is shown again each time rather than being rebuilt, so whatever
            // it holds carries over between openings.
            DLCD.Show();
        }
        /// <summary>
        /// Returns at once while _INIT or preventEvent is set, so combo changes made by code during
        /// setup never reach the port. In GPA mode the selected index is doubled by a left shift
        /// and sent with setExtended. Otherwise a non-zero index ticks forceSave1 and the index
        /// itself goes to setForcedID.
        /// </summary>
        private void forcedID1_SelectedIndexChanged(object sender, EventArgs e)
        {       
            if (_INIT || preventEvent) return;

            if (port1_GPA)
            {
                // Example: index 3 becomes 3 << 1 = 6. Shifted values are always even, and an
                // index of 128 or more would pass 255 and wrap when cast to byte.
                alreNia1.setExtended((byte)(forcedID1.SelectedIndex << 1), 1);
            }
            else
            {
                // Setting Checked from code does not raise forceSave1_MouseUp, which only runs on
                // a mouse release, so this tick has no side effects of its own.
                if (forcedID1.SelectedIndex > 0) forceSave1.Checked = true;

                // _INIT has already been ruled out by the early return, so the third argument is
                // true on every call from here.
                alreNia1.setForcedID((byte)forcedID1.SelectedIndex, 1, !_INIT);
            }
        }
        /// <summary>
        /// Port 2 copy of forcedID1_SelectedIndexChanged, using port2_GPA, forceSave2 and alreNia2.
        /// </summary>
        private void forcedID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_INIT || preventEvent) return;

            if (port2_GPA)
            {
                alreNia2.setExtended((byte)(forcedID2.SelectedIndex << 1), 1);
            }
            else
            {
                if (forcedID2.SelectedIndex > 0) forceSave2.Checked = true;
                alreNia2.setForcedID((byte)forcedID2.SelectedIndex, 1, !_INIT);
            }
        }
        /// <summary>
        /// Port 3 copy, same rules and the same shift example.
        /// </summary>
        private void forcedID3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_INIT || preventEvent) return;

            if (port3_GPA)
            {
                alreNia3.setExtended((byte)(forcedID3.SelectedIndex << 1), 1);
            }
            else
            {
                if (forcedID3.SelectedIndex > 0) forceSave3.Checked = true;
                alreNia3.setForcedID((byte)forcedID3.SelectedIndex, 1, !_INIT);
            }
        }
        /// <summary>
        /// Port 4 copy, same rules and the same shift example.
        /// </summary>
        private void forcedID4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_INIT || preventEvent) return;

            if (port4_GPA)
            {
                alreNia4.setExtended((byte)(forcedID4.SelectedIndex << 1), 1);
            }
            else
            {
                if (forcedID4.SelectedIndex > 0) forceSave4.Checked = true;

                alreNia4.setForcedID((byte)forcedID4.SelectedIndex, 1, !_INIT);
            }
        }
        /// <summary>
        /// Uses MouseEnter rather than MouseHover, so the hint appears as soon as the pointer
        /// enters instead of after it rests.
        /// </summary>
        private void turbo1_MouseEnter(object sender, EventArgs e)
        {
            InfoBox.Text = "Speed for second turbo setting. Range 1:255 (fast : slow )";
        }
        private void turbo2_MouseEnter(object sender, EventArgs e)
        {
            InfoBox.Text = "Speed for second turbo setting. Range 1:255 (fast : slow )"; 
        }
        private void turbo3_MouseEnter(object sender, EventArgs e)
        {
            InfoBox.Text = "Speed for second turbo setting. Range 1:255 (fast : slow )"; 
        }
        private void turbo4_MouseEnter(object sender, EventArgs e)
        {
            InfoBox.Text = "Speed for second turbo setting. Range 1:255 (fast : slow )"; 
        }
        /// <summary>
        /// Reads Checked as it stands when the mouse is released over the box. In GPA mode
        /// unchecking disables the combo and sends 255, and checking only re-enables the combo,
        /// sending nothing until the next selection change. Outside GPA mode the combo handler is
        /// run so the current index reaches the port.
        /// </summary>
        private void forceSave1_MouseUp(object sender, EventArgs e)
        {
            if (port1_GPA)
            {
                // 255 is odd, so it can never equal a shifted index, which is always even.
                if (forceSave1.Checked == false){ forcedID1.Enabled = false; alreNia1.setExtended(255, 1); }
                else forcedID1.Enabled = true;
            }
            else
            {
                // If the index was non-zero, setting it to 0 raises SelectedIndexChanged and sends
                // 0 once. The direct call then sends again, and that second send is the only one
                // when the index was already 0. Passing null is fine because the handler never
                // reads sender or e.
                if (forceSave1.Checked == false) forcedID1.SelectedIndex = 0;
                forcedID1_SelectedIndexChanged(null, null);
            }
            
        }
        /// <summary>
        /// Port 2 copy of forceSave1_MouseUp.
        /// </summary>
        private void forceSave2_MouseUp(object sender, EventArgs e)
        {
            if (port2_GPA)
            {
                
                if (forceSave2.Checked == false) { forcedID2.Enabled = false; alreNia2.setExtended(255, 1); }
                else forcedID2.Enabled = true;
            }
            else
            {
                if (forceSave2.Checked == false) forcedID2.SelectedIndex = 0;
                forcedID2_SelectedIndexChanged(null, null);
            }
        }
        /// <summary>
        /// Port 3 copy of forceSave1_MouseUp.
        /// </summary>
        private void forceSave3_MouseUp(object sender, EventArgs e)
        {
            if (port3_GPA )
            {
                if (forceSave3.Checked == false) { forcedID3.Enabled = false; alreNia3.setExtended(255, 1); }
                else forcedID3.Enabled = true;
            }
            else
            {
                if (forceSave3.Checked == false) forcedID3.SelectedIndex = 0;
                forcedID3_SelectedIndexChanged(null, null);
            }
        }
        /// <summary>
        /// Port 4 copy of forceSave1_MouseUp.
        /// </summary>
        private void forceSave4_MouseUp(object sender, EventArgs e)
        {
            if (port4_GPA)
            {
                if (forceSave4.Checked == false) { forcedID4.Enabled = false; alreNia4.setExtended(255, 1); }
                else forcedID4.Enabled = true;

            }
            else
            {
                if (forceSave4.Checked == false) forcedID4.SelectedIndex = 0;
                forcedID4_SelectedIndexChanged(null, null);
            }
           
        }

        /// <summary>
        /// The hint is written only in GPA mode. Otherwise InfoBox keeps whatever text it already
        /// had.
        /// </summary>
        private void forceSave2_MouseEnter(object sender, EventArgs e)
        {
            if (port2_GPA) InfoBox.Text = "Forces the port to stay in the mode selected.";
        }

        private void forceSave3_MouseEnter(object sender, EventArgs e)
        {
            if (port3_GPA) InfoBox.Text = "Forces the port to stay in the mode selected.";
        }

        private void forceSave4_MouseEnter(object sender, EventArgs e)
        {

            if (port4_GPA) InfoBox.Text = "Forces the port to stay in the mode selected.";
        }

        /// <summary>
        /// Sends the value only when Enter is pressed. Text that is not a number from 0 to 255
        /// is refused with a message and nothing is sent.
        /// </summary>
        private void turbo1_KeyPress(object sender, KeyPressEventArgs e)
        {
            byte speed;
            // Convert.ToChar(Keys.Enter) is '\r', the character KeyPress reports for Enter. Every
            // other key falls through and is typed into the box as normal.
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                // With NumberStyles.Integer, leading and trailing spaces and a leading sign are
                // accepted: " 12 " sends 12, while "256", "" and "1.5" fail. The parse admits 0 as
                // well as 1 to 255.
                if (!byte.TryParse(turbo1.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out speed))
                {
                    MessageBox.Show("Please enter a number from 0 to 255");
                    return;
                }
                alreNia1.setTurbo(
                    speed
                    );

            }
        }

        /// <summary>
        /// Port 2 copy of turbo1_KeyPress, reading turbo2 and sending to alreNia2.
        /// </summary>
        private void turbo2_KeyPress(object sender, KeyPressEventArgs e)
        {
            byte speed;
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                if (!byte.TryParse(turbo2.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out speed))
                {
                    MessageBox.Show("Please enter a number from 0 to 255");
                    return;
                }
                alreNia2.setTurbo(
                    speed
                    );

            }
        }
        
        /// <summary>
        /// Port 3 copy of turbo1_KeyPress.
        /// </summary>
        private void turbo3_KeyPress(object sender, KeyPressEventArgs e)
        {
            byte speed;
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                if (!byte.TryParse(turbo3.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out speed))
                {
                    MessageBox.Show("Please enter a number from 0 to 255");
                    return;
                }
                alreNia3.setTurbo(
                     speed
                     );

            }
        }
        /// <summary>
        /// Port 4 copy of turbo1_KeyPress.
        /// </summary>
        private void turbo4_KeyPress(object sender, KeyPressEventArgs e)
        {
            byte speed;
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                if (!byte.TryParse(turbo4.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out speed))
                {
                    MessageBox.Show("Please enter a number from 0 to 255");
                    return;
                }
                alreNia4.setTurbo(
                     speed
                     );

            }
        }

      


        /// <summary>
        /// When byte [1] of getButtonData is zero the user is warned that the hotkey is being
        /// removed. The message only warns: setHotKey is called in both cases, after the box is
        /// closed.
        /// </summary>
        private void HK1_Click(object sender, EventArgs e)
        {
            if (alreNia1.getButtonData()[1] == 0)
            {
                MessageBox.Show("Hot Key is now removed! You must press at least two buttons (from button 1 to button 8). to set a hot key.");
            }
            alreNia1.setHotKey();
        }

        /// <summary>
        /// Same as HK1_Click for port 2, with a shorter message.
        /// </summary>
        private void HK2_Click(object sender, EventArgs e)
        {
            if (alreNia2.getButtonData()[1] == 0)
            {
                MessageBox.Show("Hot Key is now removed! You must press at least two buttons (from button 1 to button 8).");
            }
            alreNia2.setHotKey();
        }

        /// <summary>
        /// Same as HK1_Click for port 3.
        /// </summary>
        private void HK3_Click(object sender, EventArgs e)
        {
            if (alreNia3.getButtonData()[1] == 0)
            {
                MessageBox.Show("Hot Key is now removed! You must press at least two buttons (from button 1 to button 8).");
            }
            alreNia3.setHotKey();
        }

        /// <summary>
        /// Same as HK1_Click for port 4.
        /// </summary>
        private void HK4_Click(object sender, EventArgs e)
        {
            if (alreNia4.getButtonData()[1] == 0)
            {
                MessageBox.Show("Hot Key is now removed! You must press at least two buttons (from button 1 to button 8).");
            }
            alreNia4.setHotKey();
        }



        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void fpgb4_Enter(object sender, EventArgs e)
        {

        }

        private void fpgb2_Enter(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Tick handler installed by setOnePlayerPort at a 1000 ms interval. Each tick adds one to
        /// count and a dot to every Label on the prompt, giving visible progress. Once marked is
        /// non-null, the player digit is read back out of the label text.
        /// </summary>
        private void singlePortScanner(object sender, EventArgs e)
        {
            count++;

            // count passes 15 on the sixteenth tick, about 16 seconds after the start. The label
            // loop below still runs on that tick.
            if (count > 15)
            {
                ps.Stop();

                MessageBox.Show("Timed out, closing. ");
                formPlayerPortSetter.Hide();
            }


           // setOnePlayerPort clears the form and adds one Label and one Button, so this loop
           // touches one label.
           foreach (Control item in formPlayerPortSetter.Controls)
           {
                if (item is Label)
                {
                    item.Text = item.Text + ".";
                    // marked is set outside this method. Once it is non-null, the chosen player is
                    // written to that port and the tool restarts. The timer is stopped first so no
                    // second tick can run this again during the sleeps. The port is kept in chosen:
                    // its return (UnMark) clears marked while the message box is up.
                    if (marked != null)
                    {
                        ALRENIA chosen = marked;
                        // The label text begins "You chose to set a port to Player ", which is 34
                        // characters long, so Substring(34, 1) is the ID digit. For example,
                        // setOnePlayerPort(3) yields "3", which parses to 3. This works only for
                        // one-digit IDs, and appending dots at the end does not move the digit.
                        int player = int.Parse(item.Text.Substring(34, 1), System.Globalization.CultureInfo.InvariantCulture);
                        ps.Stop();
                        formPlayerPortSetter.Close();
                        Log("setOnePlayerPort setting " + player + " to a port");
                        // Both sleeps block the thread running this handler: 2 seconds before the
                        // message box and 4 seconds after setPlayer, plus however long the box
                        // stays open.
                        Thread.Sleep(2000);
                       
                        MessageBox.Show("the port is now set to " + player + ". Application must restart");

                        // The player number goes as a byte, with the same second argument of 1
                        // that setForcedID and setExtended receive elsewhere.
                        chosen.setPlayer((byte)(player), 1);

                        Thread.Sleep(4000);

                        // A new process of the same executable is started before this form closes,
                        // so the two run together briefly.
                        System.Diagnostics.Process.Start(Application.ExecutablePath);
                        Close();
                    }

                }
            } 
        }
        /// <summary>
        /// Builds a small prompt on the shared formPlayerPortSetter form and starts the shared
        /// timer ps with a fresh count and singlePortScanner as its one Tick handler; a prompt
        /// left by a use that timed out is cleared first.
        /// </summary>
        private void setOnePlayerPort(int ID)
        {
            Log("setOnePlayerPort");
            // Clearing the controls drops an earlier prompt's button and label, but Controls.Clear
            // does not dispose them.
            formPlayerPortSetter.Controls.Clear();
            formPlayerPortSetter.Location = new Point(100,100);
            formPlayerPortSetter.Width = 480;
            formPlayerPortSetter.Height = 150;
            
                // singlePortScanner finds the digit at character 34 of this text, so rewording the
                // part before ID moves it and breaks that parse.
                Label label = new Label();
                label.AutoSize = true;
                label.Text = "You chose to set a port to Player " + ID + ". Press and release the reset button of the port you \nwould like to make Player " + ID + " or press Cancel to abort. There must not be any gaps\n in the ordering. \n\n";
                label.Top = 17;
                label.Left = 15;
                label.Width = 100;
                Button b1 = new Button();
                // Top = 60 below replaces the Y set here. X stays at the form's Left plus 250,
                // which is 100 + 250 = 350 within the 480-wide form.
                b1.Location = new Point(formPlayerPortSetter.Location.X + 250, formPlayerPortSetter.Location.Y + 300);
                b1.Text = "Cancel";
                b1.Top = 60;
            formPlayerPortSetter.Controls.Add(b1);
            formPlayerPortSetter.Controls.Add(label);
            formPlayerPortSetter.Show();
            
            // b1 is a new button on each call, so this lambda is its only Click handler and
            // handlers do not pile up across calls.
            b1.Click += ((o,e) =>
            {
                // Cancel stops ps and hides the form, so no timeout follows.
                ps.Stop(); formPlayerPortSetter.Hide(); b1.Dispose(); label.Dispose();

            });

            // The field count is shared with singlePortScanner, and resetting it here gives each
            // prompt the full 15 ticks.
            count = 0;
            // A new EventHandler built for the same method on the same object equals the earlier
            // one, so these removals take off previous subscriptions. Removing one that is not
            // subscribed does nothing.
            ps.Tick -= new EventHandler(singlePortScanner);
            ps.Tick -= new EventHandler(portScanner);
            ps.Tick += new EventHandler(singlePortScanner);  //<-- This is how you say, i will subscribe to x event 
            ps.Interval = 1000;
            ps.Start();


        }


        /// <summary>
        /// Each menu item passes a single-digit player number, which is what the digit parse in
        /// singlePortScanner requires.
        /// </summary>
        private void player1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setOnePlayerPort(1);

        }

        private void player2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setOnePlayerPort(2);
        }

        private void player3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setOnePlayerPort(3);
        }

        private void player4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setOnePlayerPort(4);
        }
        /// <summary>
        /// Fetches the listing at url and stops with a message if the request failed. It then reads
        /// the highest version from each subfolder and builds a report line per port, counting
        /// ports that have a newer number. Finally it sets the link label ad and shows the report.
        /// </summary>
        private void updatesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Log("Checking for updates - If the application halts here, the servers are slow (disable checking for updates for today) or set autoCheckForUpdates to 0 in the APITOOL.cfg.");
            string url = "http://downloads.example/Downloads/";
            int latest3P = 0, latestGPA = 0;
            float latestAPIT = 0;

            if (getFoldersFromURL(url) == null)
            {
                MessageBox.Show("Server not responding, hit ok to skip check. Note: You can disable checking for updates if you want to skip this in the future.");
                return;
            }
          
            // A result of 0 leaves the variable at 0. A positive result triggers a second request
            // to the same folder to store it, so each folder with a version is read twice.
            if (get4PfilesFromFolderL(url + "GP") > 0)
            {
                latest3P = get4PfilesFromFolderL(url + "GP");
            }
            if (getGPAfilesFromFolderL(url + "GPA") > 0)
            {
                latestGPA = getGPAfilesFromFolderL(url + "GPA");
            }
            if (getAPIfilesFromFolderL(url + "API-Tool") > 0) 
            {
                latestAPIT = getAPIfilesFromFolderL(url + "API-Tool");
            }
            // These defaults double as markers: later tests compare against this exact text to
            // tell whether a port reported anything.
            string p1 = "No Devices connected", p2 = "No Devices connected", p3 = "No Devices connected", p4 = "No Devices connected";
            int count = 0;

            // FMinput1.Text must look like "major.minor". Without a dot, Split('.')[1] throws, and
            // non-numeric parts make int.Parse throw. Example: "3.7" with latest3P = 9 fails the
            // major-4 test, passes 7 < 9, and yields " Version found 3.7( 3. 9 Available )" with
            // count raised to 1.
            if( p1Data != null)
            {
                p1 = " Version found " + FMinput1.Text.Split('.')[0] + "." + FMinput1.Text.Split('.')[1];
                if (int.Parse(FMinput1.Text.Split('.')[0]) == 4 && int.Parse(FMinput1.Text.Split('.')[1], System.Globalization.CultureInfo.InvariantCulture) < latestGPA)
                {
                    p1 = p1.Replace("found 3", "found 4");
                    count++;
                    p1 = p1 + "( 4. " + latestGPA + " Available )";
                }
                else if (int.Parse(FMinput1.Text.Split('.')[0]) == 3 && int.Parse(FMinput1.Text.Split('.')[1], System.Globalization.CultureInfo.InvariantCulture) < latest3P)
                {
                    count++;
                    p1 = p1 + "( 3. " + latest3P + " Available )";
                }
                else
                {
                    p1 = p1 + "  (Latest)";
                }
            }
            // Port 2 copy of the port 1 check, reading FMinput2.
            if (p2Data != null)
            {
                p2 = " Version found " + FMinput2.Text.Split('.')[0] + "." + FMinput2.Text.Split('.')[1];

                if (int.Parse(FMinput2.Text.Split('.')[0]) == 4 && int.Parse(FMinput2.Text.Split('.')[1], System.Globalization.CultureInfo.InvariantCulture) < latestGPA)
                {
                    p2 = p2.Replace("found 3", "found 4");
                    count++;
                    p2 = p2 + "( 4. " + latestGPA + " Available )";
                }
                else if (int.Parse(FMinput2.Text.Split('.')[0]) == 3 && int.Parse(FMinput2.Text.Split('.')[1], System.Globalization.CultureInfo.InvariantCulture) < latest3P)
                {
                    count++;
                    p2 = p2 + "( 3. " + latest3P + " Available )";
                }
                else
                {
                    p2 = p2 + "  (Latest)";
                }
            }
            // Port 3 copy, reading FMinput3.
            if (p3Data != null)
            {
                p3 = " Version found " + FMinput3.Text.Split('.')[0] + "." + FMinput3.Text.Split('.')[1];

                if (int.Parse(FMinput3.Text.Split('.')[0]) == 4 && int.Parse(FMinput3.Text.Split('.')[1], System.Globalization.CultureInfo.InvariantCulture) < latestGPA)
                {
                    p3 = p3.Replace("found 3", "found 4");
                    count++;
                    p3 = p3 + "( 4. " + latestGPA + " Available )";
                }
                else if (int.Parse(FMinput3.Text.Split('.')[0]) == 3 && int.Parse(FMinput3.Text.Split('.')[1], System.Globalization.CultureInfo.InvariantCulture) < latest3P)
                {
                    count++;
                    p3 = p3 + "( 3. " + latest3P + " Available )";
                }
                else
                {
                    p3 = p3 + "  (Latest)";
                }
            }
            // Port 4 copy, reading FMinput4.
            if (p4Data != null)
            {
                p4 = " Version found " + FMinput4.Text.Split('.')[0] + "." + FMinput4.Text.Split('.')[1];

                if (int.Parse(FMinput4.Text.Split('.')[0]) == 4 && int.Parse(FMinput4.Text.Split('.')[1], System.Globalization.CultureInfo.InvariantCulture) < latestGPA)
                {
                    p4 = p4.Replace("found 3", "found 4");
                    count ++;
                    p4 = p4 + "( 4. " + latestGPA + " Available )";
                }
                else if (int.Parse(FMinput4.Text.Split('.')[0]) == 3 && int.Parse(FMinput4.Text.Split('.')[1], System.Globalization.CultureInfo.InvariantCulture) < latest3P)
                {
                    count++;
                    p4 = p4 + "( 3. " + latest3P + " Available )";
                }
                else
                {
                    
                    p4 = p4 + "  (Latest)";
                }
            }


            // Port 4 is checked before port 1, so it wins when both have a major version other
            // than 4. The && stops FMinput4 from being parsed when port 4 reported nothing.
            if( p4 != "No Devices connected" && int.Parse(FMinput4.Text.Split('.')[0]) != 4)
            {
                // The text is built afresh and the earlier link cleared, so a repeated check
                // shows the same text with one link.
                ad.Text = "Still using the: 4-Play, consider the:4-Play Advacned.";
                ad.Links.Clear();
                ad.Links.Add(0, ad.Text.Length, "https://shop.example/products/4-play-advanced-1");
                // The one LinkClicked handler is taken off before it is added, so one click
                // opens the page once however many checks ran.
                ad.LinkClicked -= ad_LinkClicked;
                ad.LinkClicked += ad_LinkClicked;
            }
            else if (p1 != "No Devices connected" && int.Parse(FMinput1.Text.Split('.')[0]) != 4)
            {
                ad.Text = "Still using the: Gamer-Pro, consider the:Gamer-Pro Advacned.";
                ad.Links.Clear();
                ad.Links.Add(0, ad.Text.Length, "https://shop.example/products/gamer-pro-advanced");
                ad.LinkClicked -= ad_LinkClicked;
                ad.LinkClicked += ad_LinkClicked;
            }
            else
            {
                // Seeding from a new Guid's hash gives a different seed on each call. Next(1, 6)
                // excludes 6, so the result is 1 to 5 and each case below can be picked.
                Random random = new Random(Guid.NewGuid().GetHashCode());

                switch (random.Next(1, 6))
                {
                    case 1:
                        ad.Text = "Did you know all of this tech works on real consoles too?";
                        ad.Links.Clear();
                        ad.Links.Add(0, ad.Text.Length, "https://shop.example/products/bridge");
                        break;
                    case 2:
                        ad.Text = "Did you know all of these can be wireless?";
                        ad.Links.Clear();
                        ad.Links.Add(0, ad.Text.Length, "https://shop.example/products/a-i-r-advanced-integrated-replicator");
                        break;
                    case 3:
                        ad.Text = "Did you know you can combine, split, mix controllers?";
                        ad.Links.Clear();
                        ad.Links.Add(0, ad.Text.Length, "https://shop.example/products/blender");
                        break;
                    case 4:
                        ad.Text = "Did you know all of this works on the MiSTer?";
                        ad.Links.Clear();
                        ad.Links.Add(0, ad.Text.Length, "https://shop.example/products/mister-board-v3");
                        break;
                    case 5:
                        ad.Text = "Did you know there is a cable switch box?";
                        ad.Links.Clear();
                        ad.Links.Add(0, ad.Text.Length, "https://shop.example/products/apc-advanced-port-connector");
                        break;
                }
                // Every branch removes and then re-adds the handler, so ad always has exactly one
                // LinkClicked subscription after a check.
                ad.LinkClicked -= ad_LinkClicked;
                ad.LinkClicked += ad_LinkClicked;


            }
            // The report lists all four ports in order, whether or not they are connected.
            string m = "Checking for Updates.\n\n";

            m = m + "1: " + p1 + "\n";
            m = m + "2: " + p2 + "\n";
            m = m + "3: " + p3 + "\n";
            m = m + "4: " + p4 + "\n";
           
            // latestAPIT becomes positive only when the API-Tool folder gave a version above 0.
            if (latestAPIT > 0) 
            {
                m = m + "\nAn API Tool update is available.\n";
            }

            // The report is shown only when sender is non-null, so a call with null sender stays
            // silent when nothing is new. When an update exists, the Yes/No prompt appears
            // whatever the sender.
            if (count == 0 && latestAPIT == 0)
            {
                
                m = m + "\nNo API application updates found.";
                if (sender != null)
                {
                    MessageBox.Show(m);
                }
               
                
            }
            else
            {
                m = m + "\nGo to download page now?";
                // Any answer other than No opens the download page, including a box closed in a
                // way that does not return No.
                if (MessageBox.Show(m, "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.No)
                {
                    System.Diagnostics.Process.Start("http://vendor.example/downloads/");
                }

            }
        }

        // Opens the page of the link the update check put on ad.
        private void ad_LinkClicked(object s, LinkLabelLinkClickedEventArgs args)
        {
            // LinkData is the third argument given to Links.Add in the update check.
            // UseShellExecute makes the system open that text with its default handler.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = args.Link.LinkData.ToString(), UseShellExecute = true });
        }

        /// <summary>
        /// Returns null when the request fails and otherwise a possibly empty list. For each href,
        /// two characters at offset 26 of its value are parsed as a number when they are numeric.
        /// </summary>
        private List<int> getFoldersFromURL(string url)
        {
            List<int> folders = new List<int>();
            
            // Create is outside the try, so an exception from it, such as a malformed URL, reaches
            // the caller instead of returning null.
            WebRequest myWebRequest = WebRequest.Create(url);
            
            Stream myStream = null;

            try
            {
                Console.WriteLine(url);
                myStream = myWebRequest.GetResponse().GetResponseStream();
            }
            catch (Exception e)
            {
                MessageBox.Show("Having troubles retrieving URL, please try again later");

                return null;
            }
            
            // Closing the reader also closes the response stream under it.
            StreamReader sr = new StreamReader(myStream);

            string html = sr.ReadToEnd();
            sr.Close();
             
            Regex hrefRegex = new Regex
             (@"href\s*=\s*(?:""(?<1>[^""]*)""|(?<1>\S+))", RegexOptions.IgnoreCase);

            for (Match match = hrefRegex.Match(html); match.Success; match = match.NextMatch())
            {
                // Groups holds the whole match as group 0 and the captured value as group 1. Only
                // group 0 can start with "href" followed by '='. That test is case-sensitive even
                // though the regex ignores case, and it also misses "href" written with spaces
                // before the '='.
                foreach (Group group in match.Groups)
                {
                    if (group.ToString().Split('=')[0] == "href")
                    {
                        Console.WriteLine(group.ToString());
                        long test = 0;
                        // For a quoted value the piece after '=' starts with the quote, so offset
                        // 26 counts it as character 0. A value containing a further '=' is cut at
                        // that point. Example: the characters "07" at offsets 26 and 27 become 7.
                        if (group.Length>28 && Int64.TryParse(group.ToString().Split('=')[1].Substring(26, 2), out test)) //skip parent folder url
                        {
                            Console.WriteLine(group.ToString());
                            folders.Add(int.Parse(group.ToString().Split('=')[1].Substring(26, 2), System.Globalization.CultureInfo.InvariantCulture) );
                        }
                    }
     
                }
               
            }

            return folders;

        }
        /// <summary>
        /// Reads the listing at url and returns the highest number found in hrefs containing the
        /// fixed marker text, or 0 when the request fails or nothing qualifies.
        /// </summary>
        private int get4PfilesFromFolderL(string url)
        {
            
            WebRequest myWebRequest = WebRequest.Create(url);
            Stream myStream = null;

            try
            {
                Console.WriteLine(url);
                myStream = myWebRequest.GetResponse().GetResponseStream();
            }
            catch (Exception e)
            {
                MessageBox.Show("Having troubles retrieving URL, please try again later");

                return 0;
            }

            StreamReader sr = new StreamReader(myStream);

            string html = sr.ReadToEnd();
            sr.Close();

            Regex hrefRegex = new Regex
             (@"href\s*=\s*(?:""(?<1>[^""]*)""|(?<1>\S+))", RegexOptions.IgnoreCase);
            // Starting at 0 means only positive versions count, and the result is the largest one
            // seen.
            int highestVersion = 0;
            for (Match match = hrefRegex.Match(html); match.Success; match = match.NextMatch())
            {
                foreach (Group group in match.Groups)
                {
                    if (group.ToString().Split('=')[0] == "href")
                    {
                        Console.WriteLine(group.ToString().Split('=')[1]);
                        // The group text begins with "href", so the marker can never sit at index
                        // 0 and any occurrence gives a result above 0.
                        if (group.ToString().IndexOf("4-play_(GP)")>0)
                        {
                            // Takes the part between the first and second '.' of the href value.
                            // For example, a value a.b_7.c gives "b_7", then splitting on '_'
                            // gives "7", which parses to 7.
                            string h = group.ToString().Split('=')[1].Split('.')[1];
                            
                            int version = 0;
                            // A failed parse leaves version at 0, so it never beats highestVersion. If the
                            // piece has no '_', indexing [1] throws and the exception is not
                            // caught here.
                            Int32.TryParse(h.Split('_')[1], out version); //<-- sloppy but works

                            if(version > highestVersion)
                            {
                                highestVersion = version;
                            }

                        }
                    }

                }

            }

           
            return highestVersion;

        }
        
    }
}
