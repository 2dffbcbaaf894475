/*
 * A test dialog that drives force feedback on up to four controller ports. The constructor
 * receives one ALRENIA per port, any of which may be null. On load the lowest connected port is
 * selected, and that selection calls setDevice with the port's device code. setDevice hides every
 * control, pauses polling on all connected ports, then shows only the controls that fit that
 * device. The buttons and the two repeat timers then send either a raw motor command through
 * ALRENIA.sendRumble or a DirectInput effect through DirectInputWrapper.Rumble, using effect
 * objects built when an effect box changes. Closing the form stops both timers and resumes
 * polling.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;

namespace ZALRANIX
{
    public partial class Rumble : Form
    {
        /// <summary>
        /// Port 1; null when nothing is connected there, so every use goes through a null check or
        /// the ?. operator.
        /// </summary>
        ALRENIA player1;
        ALRENIA player2;
        ALRENIA player3;
        ALRENIA player4;
        /// <summary>
        /// Both timers are WinForms timers, so their Tick handlers run on the UI thread and can
        /// read the text boxes directly.
        /// </summary>
        Timer timer_strong = new Timer();
        Timer timer_weak = new Timer();
        /// <summary>
        /// These are static, so they are shared by every open Rumble form. They are rebuilt by the
        /// Effect1 and Effect2 change handlers, so they always match the last effect chosen in
        /// either box.
        /// </summary>
        static EffectObject eo1;
        static EffectObject eo2;
        /// <summary>
        /// Reset to 2 before each one-shot DirectInput send, and counted down to zero by each timer
        /// tick.
        /// </summary>
        int runTime = 2;
        /// <summary>
        /// The four ports map to playerSelect indexes 0 to 3.
        /// </summary>
        public Rumble(ALRENIA port1, ALRENIA port2, ALRENIA port3, ALRENIA port4)
        {
            InitializeComponent();
            player1 = port1;
            player2 = port2;
            player3 = port3;
            player4 = port4;
            if (player1 != null)
            {
                // Placeholder entries are still added for empty ports, so a list index always
                // equals port number minus one.
                playerSelect.Items.Add("Player 1");
            }
            else
                playerSelect.Items.Add("NOT CONNECTED");
            if (player2 != null)
            {
                playerSelect.Items.Add("Player 2");
            }
            else
                playerSelect.Items.Add("NOT CONNECTED");
            if (player3 != null)
            {
                playerSelect.Items.Add("Player 3");
            }
            else
                playerSelect.Items.Add("NOT CONNECTED");
            if (player4 != null)
            {
                playerSelect.Items.Add("Player 4");
            }
            else
                playerSelect.Items.Add("NOT CONNECTED");
            Deactivate += new EventHandler(Rumble_LostFocus);
            Activated += new EventHandler(Rumble_GotFocus);
            // The Large and Small buttons start and stop these timers only while Infinite is
            // checked. Each tick resends the current effect every 100 ms.
            timer_strong.Tick += new EventHandler(TimeLoop1);
            timer_strong.Interval = 100;
            timer_weak.Tick += new EventHandler(TimeLoop2);
            timer_weak.Interval = 100;

            // The defaults are set after InitializeComponent, so the TextChanged validators have
            // already been hooked up and check them.
            Strength.Text = "255";
            Time.Text = "10";
        }

        /// <summary>
        /// Repeats what one non-infinite press of the Large button sends, reading the boxes again
        /// on each tick so edits take effect on the next send. Index 0 uses the adapter's own motor
        /// command (first argument 4). Any other index goes through DirectInput on motor 1. An
        /// index of -1 (nothing selected) sends nothing.
        /// </summary>
        void TimeLoop1(Object myObject, EventArgs myEventArgs)
        {
            if (runTime > 0)
                runTime--;
            if (Effect1.SelectedIndex == 0)
            {
                // The duration goes to the adapter as two bytes, so it is capped at 16 bits first.
                // An empty box counts as 0.
                if (toInt(Time.Text) > 65535)
                {
                    // Setting Text fires time_TextChanged, which runs its own range check before
                    // tt is read on the next line.
                    Time.Text = "65535";
                }
                int tt = toInt(Time.Text);
                // Splits the duration into low and high bytes. For 500 ms: t1 = 500 & 0xff = 244
                // and t2 = 500 >> 8 = 1, because 1*256 + 244 = 500.
                byte t1 = (byte)(tt & 0xff);
                byte t2 = (byte)(tt >> 8);

                if (playerSelect.SelectedIndex == 0)
                    player1?.sendRumble(4, 2, (byte)toByte(Strength.Text), t1, t2);
                if (playerSelect.SelectedIndex == 1)
                    player2?.sendRumble(4, 2, (byte)toByte(Strength.Text), t1, t2);
                if (playerSelect.SelectedIndex == 2)
                    player3?.sendRumble(4, 2, (byte)toByte(Strength.Text), t1, t2);
                if (playerSelect.SelectedIndex == 3)
                    player4?.sendRumble(4, 2, (byte)toByte(Strength.Text), t1, t2);
            }
            else if (Effect1.SelectedIndex > 0)
            {

                if (playerSelect.SelectedIndex == 0)
                    DirectInputWrapper.Rumble(eo1, 1, toInt(Time.Text), toByte(Strength.Text), 1, toByte(spamTime.Text));
                if (playerSelect.SelectedIndex == 1)
                    DirectInputWrapper.Rumble(eo1, 2, toInt(Time.Text), toByte(Strength.Text), 1, toByte(spamTime.Text));
                if (playerSelect.SelectedIndex == 2)
                    DirectInputWrapper.Rumble(eo1, 3, toInt(Time.Text), toByte(Strength.Text), 1, toByte(spamTime.Text));
                if (playerSelect.SelectedIndex == 3)
                    DirectInputWrapper.Rumble(eo1, 4, toInt(Time.Text), toByte(Strength.Text), 1, toByte(spamTime.Text));

            }
        }
        /// <summary>
        /// Same as TimeLoop1 for the small motor. The raw command uses 5 instead of 4, and
        /// DirectInput uses eo2 on motor 2.
        /// </summary>
        void TimeLoop2(Object myObject, EventArgs myEventArgs)
        {
            if (runTime > 0)
                runTime--;
            if (Effect2.SelectedIndex == 0)
            {
                if (toInt(Time.Text) > 65535)
                {
                    Time.Text = "65535";
                }
                int tt = toInt(Time.Text);
                byte t1 = (byte)(tt & 0xff);
                byte t2 = (byte)(tt >> 8);

                if (playerSelect.SelectedIndex == 0)
                    player1?.sendRumble(5, 2, (byte)toByte(Strength.Text), t1, t2);
                if (playerSelect.SelectedIndex == 1)
                    player2?.sendRumble(5, 2, (byte)toByte(Strength.Text), t1, t2);
                if (playerSelect.SelectedIndex == 2)
                    player3?.sendRumble(5, 2, (byte)toByte(Strength.Text), t1, t2);
                if (playerSelect.SelectedIndex == 3)
                    player4?.sendRumble(5, 2, (byte)toByte(Strength.Text), t1, t2);
            }
            else if (Effect2.SelectedIndex > 0)
            {
                if (playerSelect.SelectedIndex == 0)
                    DirectInputWrapper.Rumble(eo2, 1, toInt(Time.Text), toByte(Strength.Text), 2, toByte(spamTime.Text));
                if (playerSelect.SelectedIndex == 1)
                    DirectInputWrapper.Rumble(eo2, 2, toInt(Time.Text), toByte(Strength.Text), 2, toByte(spamTime.Text));
                if (playerSelect.SelectedIndex == 2)
                    DirectInputWrapper.Rumble(eo2, 3, toInt(Time.Text), toByte(Strength.Text), 2, toByte(spamTime.Text));
                if (playerSelect.SelectedIndex == 3)
                    DirectInputWrapper.Rumble(eo2, 4, toInt(Time.Text), toByte(Strength.Text), 2, toByte(spamTime.Text));

            }
        }

        /// <summary>
        /// Same as toInt. An empty box gives 0, and any other text goes to int.Parse, which throws
        /// on text that is not an integer. Callers cast the result to byte. The Strength validator
        /// keeps that box from 0 to 255, so the cast does not wrap.
        /// </summary>
        int toByte(string t) 
        {
            if (t == "")
                return 0;
            return int.Parse(t);
        }

        int toInt(string t)
        {
            if (t == "")
                return 0;
            return int.Parse(t);
        }

        /// <summary>
        /// Rebuilds the visible controls for a device code. It always hides everything first, so
        /// switching ports never leaves controls from the previous device on screen. It also pauses
        /// polling on every connected port, not only the selected one. Polling resumes only in
        /// Rumble_FormClosing.
        /// </summary>
        public void setDevice(int code)
        {
            Effect1.Hide();
            et1.Hide();
            Effect2.Hide();
            et2.Hide();

            gc.Hide();
            psx.Hide();
            dc.Hide();
            n64.Hide();
            wheel.Hide();
            pole.Hide();
            // Setting the index to 0 selects the raw motor command. If the index actually changes,
            // this fires the Effect change handlers, which rebuild eo1 and eo2. The loop below
            // then trims Effect1 back to its two designer items, so the DX Sine/Square entries
            // added for single-motor devices are not duplicated.
            Effect1.SelectedIndex = 0;
            Effect2.SelectedIndex = 0;
            while (Effect1.Items.Count > 2) Effect1.Items.RemoveAt(2);

            Amount.Hide();
            Strength.Hide();
            Durration.Hide();
            Time.Hide();

            Test2.Hide();
            Test1.Hide();
            infL.Hide();

            label3.Hide();
            unknown.Hide();
            stopSmall.Hide();
            if (player1 != null) { player1.pausePoll(); }
            if (player2 != null) { player2.pausePoll(); }
            if (player3 != null) { player3.pausePoll(); }
            if (player4 != null) { player4.pausePoll(); }
            // Code 18 shows only the picture. No test buttons or effect boxes are shown for it.
            if (code == 18)
            {
                wheel.Show();
            }
            // Codes 9, 16 and 19 get a single rumble button. Effect1 gets two extra DirectInput
            // effects at indexes 2 and 3, and the default duration is 500 ms.
            if (code == 9)
            {
                gc.Show();

                Test1.Show();
                Test1.Text = "Rumble";
                et1.Show();
                Effect1.Show();
                Effect1.Items.Add("DX Sine");
                Effect1.Items.Add("DX Square");

                Amount.Show();
                Strength.Show();
                Strength.Text = "255";

                Durration.Show();
                Time.Show();
                infL.Show();
                Time.Text = "500";

            }
            else if (code == 16)
            {
                dc.Show();

                Test1.Show();
                Test1.Text = "Rumble";
                et1.Show();
                Effect1.Show();
                Effect1.Items.Add("DX Sine");
                Effect1.Items.Add("DX Square");

                Amount.Show();
                Strength.Show();
                Strength.Text = "255";

                Durration.Show();
                Time.Show();
                infL.Show();
                Time.Text = "500";

            }
            else if (code == 19)
            {
                n64.Show();

                Test1.Show();
                Test1.Text = "Rumble";
                et1.Show();
                Effect1.Show();
                Effect1.Items.Add("DX Sine");
                Effect1.Items.Add("DX Squaree");

                Amount.Show();
                Strength.Show();
                Strength.Text = "255";

                Durration.Show();
                Time.Show();
                infL.Show();
                Time.Text = "500";

            }
            else if (code == 51 || code == 83 || code == 115 || code == 119 || code == 121 || code == 127 || code == 73)
            {
                Test2.Show();
                Test1.Show();
                if (code == 73)
                {
                    pole.Show();
                }
                else
                {
                    psx.Show();
                }

                Effect1.Show();
                et1.Show();
                Effect2.Show();
                et2.Show();

                Amount.Show();
                Strength.Show();
                Strength.Text = "255";

                Durration.Show();
                Time.Show();
                infL.Show();
                Time.Text = "500";
                stopSmall.Show();

            }
            else
            {
                // Any other code shows the "no rumble capable controllers" label. 65 also shows a
                // message box first.
                if (code == 65)
                {
                    MessageBox.Show("PSX flight controllers and digital pads have no rumble capabilities.");
                    label3.Show();
                    unknown.Show();
                }
                else
                {
                    label3.Show();
                    unknown.Show();
                }
            }
        }

        /// <summary>
        /// The checks run from port 4 down to port 1, so the last assignment wins and the lowest
        /// connected port ends up selected. For example, with ports 2 and 4 connected, the index is
        /// set to 3 and then 1, and may trigger setDevice each time. With nothing connected,
        /// nothing is selected and setDevice never runs.
        /// </summary>
        private void Rumble_Load(object sender, EventArgs e)
        {
            infL.Checked = false;
            if (player4 != null)
            {
                playerSelect.SelectedIndex = 3;
            }
            if (player3 != null)
            {
                playerSelect.SelectedIndex = 2;
            }
            if (player2 != null)
            {
                playerSelect.SelectedIndex = 1;
            }
            if (player1 != null)
            {
                playerSelect.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Picking a NOT CONNECTED entry does nothing, because the matching player field is null.
        /// The first byte of getInfo() is passed to setDevice as the device code.
        /// </summary>
        private void playerSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (player1 != null)
            {
                if (playerSelect.SelectedIndex == 0)
                {
                    setDevice(player1.getInfo()[0]);
                }
            }
            if (player2 != null)
            {
                if (playerSelect.SelectedIndex == 1)
                {
                    setDevice(player2.getInfo()[0]);
                }
            }
            if (player3 != null)
            {
                if (playerSelect.SelectedIndex == 2)
                {
                    setDevice(player3.getInfo()[0]);
                }
            }
            if (player4 != null)
            {
                if (playerSelect.SelectedIndex == 3)
                {
                    setDevice(player4.getInfo()[0]);
                }
            }
        }

        /// <summary>
        /// With Infinite checked, each press toggles the repeat timer on or off. Otherwise it sends
        /// one effect using the current Strength and Duration boxes.
        /// </summary>
        private void Strong_Click(object sender, EventArgs e)
        {
            if (infL.Checked == true)
            {
                if (timer_strong.Enabled)
                {
                    timer_strong.Stop();
                }
                else
                    timer_strong.Start();
            }
            else
            {
                // The message is only a warning. The effect is still sent below.
                if(psx.Visible == true && toByte(Strength.Text) < 75)
                {
                    MessageBox.Show("An external power adapter is required to feel the effects lower the 75");
                }
                if (Effect1.SelectedIndex == 0)
                {
                    if (toInt(Time.Text) > 65535)
                    {
                        Time.Text = "65535";
                    }
                    int tt = toInt(Time.Text);
                    byte t1 = (byte)(tt & 0xff);
                    byte t2 = (byte)(tt >> 8);

                    if (playerSelect.SelectedIndex == 0)
                        player1?.sendRumble(4, 2, (byte)toByte(Strength.Text), t1, t2);
                    if (playerSelect.SelectedIndex == 1)
                        player2?.sendRumble(4, 2, (byte)toByte(Strength.Text), t1, t2);
                    if (playerSelect.SelectedIndex == 2)
                        player3?.sendRumble(4, 2, (byte)toByte(Strength.Text), t1, t2);
                    if (playerSelect.SelectedIndex == 3)
                        player4?.sendRumble(4, 2, (byte)toByte(Strength.Text), t1, t2);
                }
                else if (Effect1.SelectedIndex > 0)
                {
                    // runTime is reset before each one-shot DirectInput send.
                    runTime = 2;
                    if (playerSelect.SelectedIndex == 0)
                        DirectInputWrapper.Rumble(eo1, 1, toByte(Time.Text), toByte(Strength.Text), 1, toByte(spamTime.Text));
                    if (playerSelect.SelectedIndex == 1)
                        DirectInputWrapper.Rumble(eo1, 2, toByte(Time.Text), toByte(Strength.Text), 1, toByte(spamTime.Text));
                    if (playerSelect.SelectedIndex == 2)
                        DirectInputWrapper.Rumble(eo1, 3, toByte(Time.Text), toByte(Strength.Text), 1, toByte(spamTime.Text));
                    if (playerSelect.SelectedIndex == 3)
                        DirectInputWrapper.Rumble(eo1, 4, toByte(Time.Text), toByte(Strength.Text), 1, toByte(spamTime.Text));

                }
            }
        }

        /// <summary>
        /// The small-motor counterpart of Strong_Click, without the low-strength warning. It uses
        /// command 5 and DirectInput motor 2.
        /// </summary>
        private void Week_Click(object sender, EventArgs e)
        {
            if (infL.Checked == true)
            {
                if (timer_weak.Enabled)
                {
                    timer_weak.Stop();
                }
                else
                    timer_weak.Start();
            }
            else
            {
                if (Effect2.SelectedIndex == 0)
                {
                    if (toInt(Time.Text) > 65535)
                    {
                        Time.Text = "65535";
                    }
                    int tt = toInt(Time.Text);
                    byte t1 = (byte)(tt & 0xff);
                    byte t2 = (byte)(tt >> 8);

                    if (playerSelect.SelectedIndex == 0)
                        player1?.sendRumble(5, 2, (byte)toByte(Strength.Text), t1, t2);
                    if (playerSelect.SelectedIndex == 1)
                        player2?.sendRumble(5, 2, (byte)toByte(Strength.Text), t1, t2);
                    if (playerSelect.SelectedIndex == 2)
                        player3?.sendRumble(5, 2, (byte)toByte(Strength.Text), t1, t2);
                    if (playerSelect.SelectedIndex == 3)
                        player4?.sendRumble(5, 2, (byte)toByte(Strength.Text), t1, t2);
                }
                else if (Effect2.SelectedIndex > 0)
                {
                    runTime = 2;
                    if (playerSelect.SelectedIndex == 0)
                        DirectInputWrapper.Rumble(eo2, 1, toInt(Time.Text), toByte(Strength.Text), 2, toByte(spamTime.Text));
                    if (playerSelect.SelectedIndex == 1)
                        DirectInputWrapper.Rumble(eo2, 2, toInt(Time.Text), toByte(Strength.Text), 2, toByte(spamTime.Text));
                    if (playerSelect.SelectedIndex == 2)
                        DirectInputWrapper.Rumble(eo2, 3, toInt(Time.Text), toByte(Strength.Text), 2, toByte(spamTime.Text));
                    if (playerSelect.SelectedIndex == 3)
                        DirectInputWrapper.Rumble(eo2, 4, toInt(Time.Text), toByte(Strength.Text), 2, toByte(spamTime.Text));

                }
            }
        }

        /// <summary>
        /// Checking Infinite disables the Duration box, and the timers then repeat the effect every
        /// 100 ms. Unchecking it enables the box again and stops both timers, so nothing keeps
        /// sending after Infinite is turned off.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (infL.Checked)
            {
                Time.Enabled = false;

            }
            else
            {
                infL.Checked = false;
                Time.Enabled = true;
                timer_strong.Stop();
                timer_weak.Stop();

            }
        }

        /// <summary>
        /// Undoes the polling pause set by setDevice. The timers are stopped first so no tick sends
        /// to a port after the dialog is gone.
        /// </summary>
        private void Rumble_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer_strong.Stop();
            timer_weak.Stop();
            if (player1 != null) { player1.unPausePoll(); }
            if (player2 != null) { player2.unPausePoll(); }
            if (player3 != null) { player3.unPausePoll(); }
            if (player4 != null) { player4.unPausePoll(); }
        }

        private void Rumble_LostFocus(object sender, EventArgs e)
        {
        }

        private void Rumble_GotFocus(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Text that is not an integer is cleared silently. Values from 0 to 255 are kept; larger
        /// and negative values are cleared with a message.
        /// </summary>
        private void Strength_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Parsing runs on every keystroke. int.Parse throws on empty or non-integer text,
                // and the catch then clears the box.
                int strength = int.Parse(Strength.Text);
                // 0 is accepted as it is, so clearing the strength to zero never shows the
                // message.
                if (strength != 0)
                {
                    if (strength <= 0 || strength >= (255 + 1))
                    {
                        Strength.Text = "";
                        MessageBox.Show("Please enter a range from 0 to 255, where 255 is strongest");
                    }
                }
            }
            catch (Exception)
            {
                Strength.Text = "";
            }
        }

        /// <summary>
        /// Stops the large motor by sending zero strength and zero duration. It uses the same path
        /// as the current Effect1 choice, raw command 4 or DirectInput motor 1.
        /// </summary>
        private void stopStrong_Click(object sender, EventArgs e)
        {
            if (Effect1.SelectedIndex == 0)
            {

                if (playerSelect.SelectedIndex == 0)
                    player1?.sendRumble(4, 2, 0, 0, 0);
                if (playerSelect.SelectedIndex == 1)
                    player2?.sendRumble(4, 2, 0, 0, 0);
                if (playerSelect.SelectedIndex == 2)
                    player3?.sendRumble(4, 2, 0, 0, 0);
                if (playerSelect.SelectedIndex == 3)
                    player4?.sendRumble(4, 2, 0, 0, 0);
            }
            else if (Effect1.SelectedIndex > 0)
            {
                    if (playerSelect.SelectedIndex == 0)
                        DirectInputWrapper.Rumble(eo1, 1, 0, 0, 1, 0);
                    if (playerSelect.SelectedIndex == 1)
                        DirectInputWrapper.Rumble(eo1, 2, 0, 0, 1, 0);
                    if (playerSelect.SelectedIndex == 2)
                        DirectInputWrapper.Rumble(eo1, 3, 0, 0, 1, 0);
                    if (playerSelect.SelectedIndex == 3)
                        DirectInputWrapper.Rumble(eo1, 4, 0, 0, 1, 0);

            }
        }

        /// <summary>
        /// Stops the small motor the same way, using command 5 or DirectInput eo2 on motor 2.
        /// </summary>
        private void stopSmall_Click(object sender, EventArgs e)
        {
            if (Effect2.SelectedIndex == 0)
            {

                if (playerSelect.SelectedIndex == 0)
                    player1?.sendRumble(5, 2, 0, 0, 0);
                if (playerSelect.SelectedIndex == 1)
                    player2?.sendRumble(5, 2, 0, 0, 0);
                if (playerSelect.SelectedIndex == 2)
                    player3?.sendRumble(5, 2, 0, 0, 0);
                if (playerSelect.SelectedIndex == 3)
                    player4?.sendRumble(5, 2, 0, 0, 0);
            }
            else if (Effect2.SelectedIndex > 0)
            {
                if (playerSelect.SelectedIndex == 0)
                    DirectInputWrapper.Rumble(eo2, 1, 0, 0, 2, 0);
                if (playerSelect.SelectedIndex == 1)
                    DirectInputWrapper.Rumble(eo2, 2, 0, 0, 2, 0);
                if (playerSelect.SelectedIndex == 2)
                    DirectInputWrapper.Rumble(eo2, 3, 0, 0, 2, 0);
                if (playerSelect.SelectedIndex == 3)
                    DirectInputWrapper.Rumble(eo2, 4, 0, 0, 2, 0);

            }
        }

        /// <summary>
        /// The accepted range is 0 to 4000 ms. Larger and negative values are cleared with a
        /// message, and non-integer text is cleared silently by the catch.
        /// </summary>
        private void time_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int duration = int.Parse(Time.Text);
                if (duration != 0)
                {
                    if (duration <= 0 || duration >= (4000 + 1))
                    {
                        Time.Text = "";
                        MessageBox.Show("Please enter a time in milliseconds (0 to 4000)");
                    }
                }
            }
            catch (Exception)
            {
                Time.Text = "";
            }
        }

        private void Effect1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Builds the effect object for motor 1 from the chosen index and the selected port
            // number, which is the list index plus 1. The object is kept in eo1 for the buttons
            // and timer to use.
            eo1 = DirectInputWrapper.setRumbleType(this, 1, Effect1.SelectedIndex, (playerSelect.SelectedIndex + 1));
        }

        private void Effect2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as Effect1_SelectedIndexChanged for motor 2. The result is stored in eo2.
            eo2 = DirectInputWrapper.setRumbleType(this, 2, Effect2.SelectedIndex, (playerSelect.SelectedIndex + 1));
        }
    }
}
