/*
 * Form1 is the main window for up to four controller ports. On load it reads APITOOL.cfg, asks
 * DirectInputWrapper.Initialize which ports answered, creates an ALRENIA for each one and fills
 * its panel through init while _INIT is set. After that, each ALRENIA calls updateLoop from its
 * reader thread. updateLoop copies the info reply into that port's pNData, refreshes the type text
 * and mode labels through setters that hop to the window thread, and queues fpgbDraw to repaint
 * the port's picture. Mark, UnMark and UpdateMode recolor a panel, and send_error and get_error
 * read those colors before passing anything to ErrorBox. Clicking a mode label flips one bit of
 * pNData[1] and sends the whole byte back with setModes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ZALRANIX
{
    public partial class Form1 : Form
    {
        // One ALRENIA per port, and the last info reply (getInfo) of each: [0] type, [1] mode flags,
        // [2] firmware major, [4] firmware minor.
        public ALRENIA alreNia1, alreNia2, alreNia3, alreNia4;
        public byte[] p1Data, p2Data, p3Data, p4Data;
        /// <summary>
        /// Indexed by byte 0 of an info reply, so the 256 entries cover every possible byte value;
        /// makeControllerTable fills it in the constructor, before any reply is read.
        /// </summary>
        public string[] controllerType = new string[256];
        // True while a port's panel is being filled from the device, so its handlers send nothing.
        public bool _INIT = false;
        /// <summary>
        /// Raised in init while the forced-mode combo box is filled and reset, so that programmatic
        /// change can be told apart from a user's choice.
        /// </summary>
        private bool preventEvent = false;
        /// <summary>
        /// One reusable surface per port, sized to its picture box. fpgbDraw clears it, draws into
        /// it and then hands it to the box as its Image.
        /// </summary>
        private Bitmap backDrop1, backDrop2, backDrop3, backDrop4;
        /// <summary>
        /// Set by init when the firmware reads 3.0 (major byte 3, minor byte 0). fpgbDraw uses it
        /// to choose which pressure bytes belong to the first stick's four directions.
        /// </summary>
        private bool port1_30, port2_30, port3_30, port4_30;
        /// <summary>
        /// Copied from each port's GPA flag every time init runs for that port.
        /// </summary>
        private bool port1_GPA, port2_GPA, port3_GPA, port4_GPA;
        private byte[] mapperbuttons1 = new byte[24], mapperbuttons2 = new byte[24], mapperbuttons3 = new byte[24], mapperbuttons4 = new byte[24];
        private int mapperPreset1, mapperPreset2, mapperPreset3, mapperPreset4;
        // Port order wizard and single port setter: the port whose drop was seen last (Mark), the
        // player being chosen, and whether the wizard may take the next port.
        private ALRENIA marked = null;
        private System.Windows.Forms.Timer ps = new System.Windows.Forms.Timer();
        private int psPlayer = 1;
        private bool psReady = false;
        private ALRENIA[] psPlayerSelection = new ALRENIA[5];
        private Form formPlayerPortSetter = new Form();
        private int count = 0;
        private int last_x, last_y;
        /// <summary>
        /// Ticks every 500 ms once started and calls destroyTip; the constructor only configures it
        /// and does not start it.
        /// </summary>
        private System.Windows.Forms.Timer destroyTextTip = new System.Windows.Forms.Timer();
        private DLCD DLCD;
        private ErrorBox ErrorBox;
        private RegBox RegBox;

        /// <summary>
        /// InitializeComponent has to run first, because the backdrop bitmaps read the picture
        /// boxes' sizes. makeControllerTable has to run before any port is read, because
        /// populateInfo and fpgbDraw look names up by byte 0.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            makeControllerTable();
            // The drawing code uses fixed coordinates up to about x 208 and y 95, so each bitmap
            // takes the size its box has at construction.
            backDrop1 = new Bitmap(pb1.Width, pb1.Height);
            backDrop2 = new Bitmap(pb2.Width, pb2.Height);
            backDrop3 = new Bitmap(pb3.Width, pb3.Height);
            backDrop4 = new Bitmap(pb4.Width, pb4.Height);
            destroyTextTip.Interval = 500;
            destroyTextTip.Tick += destroyTip;
            DLCD = new DLCD();
            ErrorBox = new ErrorBox();
            RegBox = new RegBox();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Read from the working directory. Each line is "key,value" and only the first two
            // fields matter: a value of "1" checks the matching menu item, any other value
            // unchecks it, and unknown keys are ignored.
            if (File.Exists("APITOOL.cfg"))
            {
                foreach (string line in File.ReadAllLines("APITOOL.cfg"))
                {
                    string[] kv = line.Split(',');
                    if (kv[0] == "autoCheckForUpdates") autoCheckForUpdatesToolStripMenuItem.Checked = kv[1] == "1";
                    if (kv[0] == "SkipCheckForZalroViaTer") checkForZalroViaTerToolStripMenuItem.Checked = kv[1] == "1";
                }
            }
            // All four panels start disabled here. In the shared player 1 case below, panel 2 is
            // enabled again in this method.
            fpgb1.Enabled = fpgb2.Enabled = fpgb3.Enabled = fpgb4.Enabled = false;
            // The result is read at indices 0 to 3. The values 1 to 4 are player numbers, 100
            // marks the shared player 1 cases, and all -1 means recovery was chosen.
            int[] found = DirectInputWrapper.Initialize(this);
            // All -1: recovery was chosen and its window is open; no port is usable.
            if (found.All(x => x == -1))
                return;
            // Two ports share player 1: slot 3 = 100 asks for the renamer, slots 0 and 1 = 100
            // keep both, the second as ALRENIA's player -1 on panel 2 (Initialize enabled panel 1 only).
            if (found[3] == 100 || (found[0] == 100 && found[1] == 100))
            {
                alreNia1 = new ALRENIA(this, 1);
                // port(2) and panel(2) still return this object and panel, so init(2) fills panel
                // 2 for the second device even though its ALRENIA player is -1.
                alreNia2 = new ALRENIA(this, -1);
                fpgb2.Enabled = true;
            }
            else
            {
                // Each player number found anywhere in the array gets its port, so position does
                // not matter: {2, 1, -1, -1} creates ports 1 and 2. A number that is absent leaves
                // that field null, and init skips it.
                if (found.Contains(1)) alreNia1 = new ALRENIA(this, 1);
                if (found.Contains(2)) alreNia2 = new ALRENIA(this, 2);
                if (found.Contains(3)) alreNia3 = new ALRENIA(this, 3);
                if (found.Contains(4)) alreNia4 = new ALRENIA(this, 4);
            }
            // Ports are filled in player order. A null port is skipped here, and init checks again
            // for a port whose device is null.
            _INIT = true;
            if (alreNia1 != null) init(1);
            if (alreNia2 != null) init(2);
            if (alreNia3 != null) init(3);
            if (alreNia4 != null) init(4);
            _INIT = false;
            // The update check waits for the window to be shown: under Mono, a port's thread that
            // reaches populateInfo while Load still runs loops in SetCDinputNText until the stack is gone.
            if (found[3] == 100)
                setOnePlayerPort(2);
            else if (autoCheckForUpdatesToolStripMenuItem.Checked)
                Shown += (s, a) => updatesToolStripMenuItem1_Click(null, null);
        }

        /// <summary>
        /// Nothing is painted on the form itself; each port's picture comes from fpgbDraw through
        /// its picture box.
        /// </summary>
        private void Form1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Any value other than 1, 2 or 3 falls through to port 4, so 0 or 5 returns alreNia4,
        /// which may be null.
        /// </summary>
        private ALRENIA port(int player)
        {
            return player == 1 ? alreNia1 : player == 2 ? alreNia2 : player == 3 ? alreNia3 : alreNia4;
        }

        /// <summary>
        /// Uses the same fallback as port: a player value outside 1 to 3, including -1, selects
        /// fpgb4.
        /// </summary>
        private GroupBox panel(int player)
        {
            return player == 1 ? fpgb1 : player == 2 ? fpgb2 : player == 3 ? fpgb3 : fpgb4;
        }

        /// <summary>
        /// Fills a port's panel from its device: info reply, type and modes, firmware version,
        /// GPA and 3.0 flags, and the forced-mode list (item 0 is off).
        /// </summary>
        public void init(int player)
        {
            // init is called from Form1_Load with _INIT set, and it may also be called again later
            // for a port that returns.
            ALRENIA a = port(player);
            // With no port or no device, the panel keeps whatever it showed before.
            if (a == null || a.device == null)
                return;
            // readInfo stores the copy in pNData before populateInfo runs, because populateInfo
            // reads pNData and not the local array.
            byte[] data = readInfo(player, a);
            populateInfo(player);
            TextBox fm = player == 1 ? FMinput1 : player == 2 ? FMinput2 : player == 3 ? FMinput3 : FMinput4;
            // Shown as major.minor from bytes 2 and 4. Bytes 3 and 0 give "3.0", which is also the
            // only case that sets the port's 3.0 flag below.
            fm.Text = data[2] + "." + data[4];
            bool gpa = a.GPA, v30 = data[2] == 3 && data[4] == 0;
            if (player == 1) { port1_GPA = gpa; port1_30 = v30; }
            if (player == 2) { port2_GPA = gpa; port2_30 = v30; }
            if (player == 3) { port3_GPA = gpa; port3_30 = v30; }
            if (player == 4) { port4_GPA = gpa; port4_30 = v30; }
            ComboBox forced = player == 1 ? forcedID1 : player == 2 ? forcedID2 : player == 3 ? forcedID3 : forcedID4;
            // preventEvent covers both filling the list and resetting the selection, and it is
            // cleared again before init returns.
            preventEvent = true;
            // The list is built only once: "Off" plus "Mode 1" to "Mode 15", 16 items, so an
            // item's index equals its mode number. A later init for the same port only resets the
            // selection to Off.
            if (forced.Items.Count == 0)
            {
                forced.Items.Add("Off");
                for (int i = 1; i < 16; i++) forced.Items.Add("Mode " + i);
            }
            forced.SelectedIndex = 0;
            preventEvent = false;
        }

        /// <summary>A copy of the port's info reply, kept as that port's pNData.</summary>
        private byte[] readInfo(int player, ALRENIA a)
        {
            // Clone gives the window its own array. The mode-label clicks edit pNData[1] in place
            // without touching ALRENIA's buffer, and a new reply from the device does not change
            // pNData until the next readInfo.
            byte[] data = (byte[])a.getInfo().Clone();
            if (player == 1) p1Data = data;
            if (player == 2) p2Data = data;
            if (player == 3) p3Data = data;
            if (player == 4) p4Data = data;
            return data;
        }

        /// <summary>Called by ALRENIA on the HID reader's thread: refresh the info and redraw the panel.</summary>
        public void updateLoop(int player, ALRENIA a)
        {
            // The info is copied before the handle check, so pNData stays current even when the
            // window cannot be updated.
            byte[] data = readInfo(player, a);
            // BeginInvoke needs a window handle, so before the handle exists, or after disposal,
            // the fresh info is kept but nothing is shown.
            if (IsDisposed || !IsHandleCreated)
                return;
            // This runs on the reader thread. populateInfo's text and button setters block this
            // thread until the window thread has applied them.
            populateInfo(player);
            // The button data is read now, on the reader thread; only the drawing itself is queued
            // to the window thread, without waiting for it.
            BeginInvoke(new MethodInvoker(() => fpgbDraw(player, a.getButtonData(), data)));
        }

        public void Log(string text)
        {
            Console.WriteLine(text);
        }

        public void mssg(string text)
        {
            MessageBox.Show(text);
        }

        public void info(string text)
        {
            InfoBox.Text = text;
        }

        /// <summary>A small window showing text at once; the caller closes it.</summary>
        public info setInfoBox(string text)
        {
            // Show(this) makes the main window its owner. Update paints it at once, because the
            // caller may keep the window thread busy before closing it.
            info box = new info(text);
            box.Show(this);
            box.Update();
            return box;
        }

        /// <summary>
        /// From another thread the action is queued and the caller does not wait; on the window
        /// thread it runs straight away.
        /// </summary>
        private void onWindowThread(MethodInvoker m)
        {
            if (InvokeRequired) BeginInvoke(m); else m();
        }

        /// <summary>The port dropped: remember it for the wizards, panel red.</summary>
        public void Mark(ALRENIA a)
        {
            // marked is set at once on the calling thread, and only the color change is queued. A
            // red panel also makes send_error and get_error ignore this port.
            marked = a;
            onWindowThread(() => panel(a.getDevicePlayer()).BackColor = Color.Red);
        }

        /// <summary>The port is back: clear the mark, restore its panel, let the wizard go on.</summary>
        public void UnMark(ALRENIA a)
        {
            // Clears the mark whichever port holds it, not only when that port is a.
            marked = null;
            psReady = true;
            onWindowThread(() => panel(a.getDevicePlayer()).BackColor = Color.Empty);
        }

        /// <summary>The port answers as its bootloader: panel light yellow.</summary>
        public void UpdateMode(ALRENIA a)
        {
            // A light yellow panel, like a red one, makes send_error and get_error skip this port.
            onWindowThread(() => panel(a.getDevicePlayer()).BackColor = Color.LightYellow);
        }

        /// <summary>The product picture of a port (missing art: a blank placeholder).</summary>
        public void SetProductImage(int player, int type)
        {
            // A player outside 1 to 3 selects the fourth image box.
            PictureBox p = player == 1 ? product_image_1 : player == 2 ? product_image_2 : player == 3 ? product_image_3 : product_image_4;
            // Math.Max keeps the bitmap at least 1×1, because a zero-sized picture box would make
            // the Bitmap constructor throw.
            onWindowThread(() => p.Image = new Bitmap(Math.Max(1, p.Width), Math.Max(1, p.Height)));
        }

        /// <summary>
        /// Redraws one port's picture from its button report (data) and pressure bytes: three rows
        /// of eight numbered cells, two stick boxes with crosses, four bars, a dial marker and the
        /// LCD.
        /// </summary>
        private void fpgbDraw(int player, byte[] data, byte[] info)
        {
            // Without a button report nothing is drawn, and the previous image stays in the box.
            if (data == null)
                return;
            PictureBox pb = null;
            Bitmap backDrop = null;
            // Brushes and the font are made on every call and disposed near the end, once all
            // drawing is done.
            SolidBrush redBrush = new SolidBrush(Color.Red);
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            SolidBrush blackBrush = new SolidBrush(Color.Black);

            Font arial7 = new Font("Arial", 7);
            Graphics G = null;
            // Only players 1 to 4 select a surface and a box. The bitmap is reused, so every
            // element has to be drawn again after the Clear below.
            if (player == 1)
            {
                G = Graphics.FromImage(backDrop = backDrop1);
                pb = pb1;
            }
            if (player == 2)
            {
                G = Graphics.FromImage(backDrop=backDrop2);
                pb = pb2;
            }
            if (player == 3)
            {
                G = Graphics.FromImage(backDrop = backDrop3);
                pb = pb3;
            }
            if (player == 4)
            {
                G = Graphics.FromImage(backDrop = backDrop4);
               pb = pb4;
            }

            // Layout: two 40×40 stick boxes at x 5 and 50, a 48×32 LCD box at (160,55), a 30-pixel
            // dial at (125,55), four 64×5 bar outlines at x 95, and three rows of 10×10 cells.
            G.Clear(Color.White);
            //joypstick area
            G.DrawRectangle(Pens.Black, 5, 5, 40, 40);
            G.DrawRectangle(Pens.Black, 50, 5, 40, 40);
            //LCD
            G.DrawRectangle(Pens.Black, 160, 55, 48, 32);
            //Dial
            G.DrawEllipse(Pens.Black, 125, 55, 30, 30);
            //analog shoults
            G.DrawRectangle(Pens.Black, 95, 7, 64, 5);
            G.DrawRectangle(Pens.Black, 95, 17, 64, 5);
            G.DrawRectangle(Pens.Black, 95, 27, 64, 5);
            G.DrawRectangle(Pens.Black, 95, 37, 64, 5);
            //row 1 : 5,20,35,50,65,80,95,110
            G.DrawRectangle(Pens.Black, 5, 50, 10, 10);
            G.DrawRectangle(Pens.Black, 20, 50, 10, 10);
            G.DrawRectangle(Pens.Black, 35, 50, 10, 10);
            G.DrawRectangle(Pens.Black, 50, 50, 10, 10);
            G.DrawRectangle(Pens.Black, 65, 50, 10, 10);
            G.DrawRectangle(Pens.Black, 80, 50, 10, 10);
            G.DrawRectangle(Pens.Black, 95, 50, 10, 10);
            G.DrawRectangle(Pens.Black, 110, 50, 10, 10);

            //row2 
            G.DrawRectangle(Pens.Black, 5, 65, 10, 10);
            G.DrawRectangle(Pens.Black, 20, 65, 10, 10);
            G.DrawRectangle(Pens.Black, 35, 65, 10, 10);
            G.DrawRectangle(Pens.Black, 50, 65, 10, 10);
            G.DrawRectangle(Pens.Black, 65, 65, 10, 10);
            G.DrawRectangle(Pens.Black, 80, 65, 10, 10);
            G.DrawRectangle(Pens.Black, 95, 65, 10, 10);
            G.DrawRectangle(Pens.Black, 110, 65, 10, 10);

            //row3 
            G.DrawRectangle(Pens.Black, 5, 80, 10, 10);
            G.DrawRectangle(Pens.Black, 20, 80, 10, 10);
            G.DrawRectangle(Pens.Black, 35, 80, 10, 10);
            G.DrawRectangle(Pens.Black, 50, 80, 10, 10);
            G.DrawRectangle(Pens.Black, 65, 80, 10, 10);
            G.DrawRectangle(Pens.Black, 80, 80, 10, 10);
            G.DrawRectangle(Pens.Black, 95, 80, 10, 10);
            G.DrawRectangle(Pens.Black, 110, 80, 10, 10);
            // The port's pressure bytes are indexed 0 to 11 here: 4 to 7 for the first stick, 8 to
            // 11 for the second, and 0 to 3 for the dial marker.
            byte[] analogPackage=  new byte[12];
            if (player == 1)
            {
                analogPackage = alreNia1.getPressureData();
            
            }

            else if (player == 2)
            {
                analogPackage = alreNia2.getPressureData();
             
            }
            else if (player == 3)
            {
                analogPackage = alreNia3.getPressureData();
               
            }
            else if (player==4)
            {
                analogPackage = alreNia4.getPressureData();
              
            }
             // Holds the red level for each of the 24 cells. A pressure byte of 0 becomes 255, so
             // a pressed cell with no pressure reading is drawn full red.
             byte[] cellIntensity = new byte[24];
            // On 3.0 firmware the first stick's right, left, up and down come from bytes 6, 5, 7
            // and 4; on other firmware they come from bytes 7, 6, 4 and 5.
            if ((player == 1 && port1_30) || (player == 2 && port2_30) || (player == 3 && port3_30) || (player==4 && port4_30))
            {
                cellIntensity[0] = analogPackage[6] == 0 ? (byte)255 : analogPackage[6];//X1R
                cellIntensity[1] = analogPackage[5] == 0 ? (byte)255 : analogPackage[5];//X1L
                cellIntensity[2] = analogPackage[7] == 0 ? (byte)255 : analogPackage[7];//Y1U
                cellIntensity[3] = analogPackage[4] == 0 ? (byte)255 : analogPackage[4];//Y1D

            }
            else
            {
                cellIntensity[0] = analogPackage[7] == 0 ? (byte)255 : analogPackage[7];//X1R
                cellIntensity[1] = analogPackage[6] == 0 ? (byte)255 : analogPackage[6];//X1L
                cellIntensity[2] = analogPackage[4] == 0 ? (byte)255 : analogPackage[4];//Y1U
                cellIntensity[3] = analogPackage[5] == 0 ? (byte)255 : analogPackage[5];//Y1D
            }
            // Cells without their own pressure byte use 0xFE, which is almost full red.
            cellIntensity[4] = 0xFE;
            cellIntensity[5] = 0xFE;

            cellIntensity[6] = analogPackage[8] == 0 ? (byte)255 : analogPackage[8];//X2R
            cellIntensity[7] = analogPackage[9] == 0 ? (byte)255 : analogPackage[9];//X2L.
            cellIntensity[8] = analogPackage[10] == 0 ? (byte)255 : analogPackage[10];//Y2U
            cellIntensity[9] = analogPackage[11] == 0 ? (byte)255 : analogPackage[11];//Y2D

            cellIntensity[10] = 0xFE;//L Analog UD.
            cellIntensity[11] = 0xFE;//L Analog LR.
            cellIntensity[12] = 0xFE;//R Analog UD.
            cellIntensity[13] = 0xFE;//R Analog LR.

            // Cells 14 to 23 are full red whenever they are pressed.
            for (int i = 14; i < 24; i++)
                cellIntensity[i] = 0xFF;



            // Row 1
            int j = 1;
            // j walks the bit masks 1, 2, 4 … 128, so bit i of data[1] lights cell i + 1. For
            // example, data[1] = 0x05 lights cells 1 and 3.
            for (int i = 0; i < 8; i++)
            {
                Brush pressedBrush;
                // A pressed cell gets a brush of its own, disposed once the cell is filled.
                if ((data[1] & j)>0)
                            pressedBrush = new SolidBrush(Color.FromArgb(0xFF, cellIntensity[i], 0,0));
              
                else
                    pressedBrush = whiteBrush;
                // The fill is 9×9, one pixel inside the 10×10 outline.
                G.FillRectangle(pressedBrush, new Rectangle(6 + i * 15, 51, 9, 9));
                if (pressedBrush != whiteBrush)
                    pressedBrush.Dispose();
                j <<= 1;
            }

            // Row 2            
            j = 1;
            // The second row reads data[2] and takes its intensities from cellIntensity 8..15.
            for (int i = 0; i < 8; i++)
            {
               Brush pressedBrush;
               if ((data[2] & j)>0)
                            pressedBrush = new SolidBrush(Color.FromArgb(0xFF,cellIntensity[8 + i], 0,0));
            
                else
                    pressedBrush = whiteBrush;
                G.FillRectangle(pressedBrush, new Rectangle(6 + i * 15, 66, 9, 9));
                if (pressedBrush != whiteBrush)
                    pressedBrush.Dispose();
                j <<= 1;
            }

            // Row 3            
            j = 1;
            // The third row reads data[3] and takes its intensities from cellIntensity 16..23, all
            // of which are 0xFF.
            for (int i = 0; i < 8; i++)
            {
                Brush pressedBrush;
                if ((data[3] & j)>0)
                       pressedBrush = new SolidBrush(Color.FromArgb(0xFF, cellIntensity[16 + i], 0,0));
                                                              
                else
                    pressedBrush = whiteBrush;
                // Row 3 sits at y 81, inside the outlines drawn at y 80.
                G.FillRectangle(pressedBrush, new Rectangle(6 + i * 15, 81, 9, 9));
                if (pressedBrush != whiteBrush)
                    pressedBrush.Dispose();
                j <<= 1;
            }

            // Grid numbers
            // Row 1
            G.DrawString("1", arial7, blackBrush, 5, 50);
            G.DrawString("2", arial7, blackBrush, 20, 50);
            G.DrawString("3", arial7, blackBrush, 35, 50);
            G.DrawString("4", arial7, blackBrush, 50, 50);
            G.DrawString("5", arial7, blackBrush, 65, 50);
            G.DrawString("6", arial7, blackBrush, 80, 50);
            G.DrawString("7", arial7, blackBrush, 95, 50);
            G.DrawString("8", arial7, blackBrush, 110, 50);
            // Row 2
            G.DrawString("9", arial7, blackBrush, 5, 65);
            G.DrawString("10", arial7, blackBrush, 19, 65);
            G.DrawString("11", arial7, blackBrush, 33, 65);
            G.DrawString("12", arial7, blackBrush, 48, 65);
            G.DrawString("13", arial7, blackBrush, 63, 65);
            G.DrawString("14", arial7, blackBrush, 78, 65);
            G.DrawString("15", arial7, blackBrush, 93, 65);
            G.DrawString("16", arial7, blackBrush, 108, 65);
            // Row 3
            G.DrawString("17", arial7, blackBrush, 3, 80);
            G.DrawString("18", arial7, blackBrush, 19, 80);
            G.DrawString("19", arial7, blackBrush, 33, 80);
            G.DrawString("20", arial7, blackBrush, 48, 80);
            G.DrawString("21", arial7, blackBrush, 63, 80);
            G.DrawString("22", arial7, blackBrush, 78, 80);
            G.DrawString("23", arial7, blackBrush, 93, 80);
            G.DrawString("24", arial7, blackBrush, 108, 80);

            // (X,Y) axis shoults
            int xout = (data[4] >> 3) - 13;
            int yout = (data[5] >> 3) - 15;
            G.DrawString("+", arial7, redBrush, 18 + xout, 18 + yout);

            // The second stick uses bytes 7 and 8 in the same way, in the box that starts at x 50.
            xout = (data[7] >> 3) - 13;
            yout = (data[8] >> 3) - 15;
            G.DrawString("+", arial7, redBrush, 63 + xout, 18 + yout);
            // X,Y values
            G.DrawString(data[4].ToString() + "/" + data[5].ToString(), arial7, blackBrush, 6, 32);
            G.DrawString(data[7].ToString() + "/" + data[8].ToString(), arial7, blackBrush, 51, 32);

            // Analogs L2, R2 and L and R
            G.DrawString(" Zaxs1 " + data[6].ToString(), arial7, blackBrush, 157, 2);
            G.DrawString(" Zaxs2 " + data[9].ToString(), arial7, blackBrush, 157, 12);
            G.DrawString(" Slider  " + data[10].ToString(), arial7, blackBrush, 157, 22);
            G.DrawString(" Dial    " + data[11].ToString(), arial7, blackBrush, 157, 32);
            // The bar width is value >> 2, which is 0 to 63 and fits the 64-wide outline. For
            // example, 200 gives a 50-pixel bar.
            G.FillRectangle(redBrush, 96, 8, data[6] >> 2, 5);
            G.FillRectangle(redBrush, 96, 18, data[9] >> 2, 5);
            G.FillRectangle(redBrush, 96, 28, data[10] >> 2, 5);
            G.FillRectangle(redBrush, 96, 38, data[11] >> 2, 5);

            // PSX Analog shoults
            cellIntensity[10] = analogPackage[2];//L Analog UD
            cellIntensity[11] = analogPackage[3];//L Analog LR
            cellIntensity[12] = analogPackage[1];//R Analog UD
            cellIntensity[13] = analogPackage[0];//R Analog LR

            // The pNData of the player being drawn decides the branch. For PSX_DS2 the marker
            // starts at (135,63) and each nonzero byte moves it by value / 16. For example, up
            // byte 64 and down byte 0 give y = 63 − 4 = 59.
            if ((player == 1 && controllerType[(int)p1Data[0]] == "PSX_DS2")||(player == 2 && controllerType[(int)p2Data[0]] == "PSX_DS2") || (player == 3 && controllerType[(int)p3Data[0]] == "PSX_DS2") || (player == 4 && controllerType[(int)p4Data[0]] == "PSX_DS2"))
            {
                int xbeg = 135;
                int ybeg = 63;
                if (cellIntensity[10] > 0)
                    ybeg = ybeg - cellIntensity[10] / 16;
                if (cellIntensity[11] > 0)
                    ybeg = ybeg + cellIntensity[11] / 16;
                if (cellIntensity[12] > 0)
                    xbeg = xbeg - cellIntensity[12] / 16;
                if (cellIntensity[13] > 0)
                    xbeg = xbeg + cellIntensity[13] / 16;


                G.DrawString("+", arial7, redBrush, xbeg, ybeg);
                    

            }
            else
            {
                // Otherwise data[12] values 0 to 7 each pick one of eight fixed positions around
                // the dial; any other value draws no marker.
                if (data[12] == 7)
                    G.DrawString("+", arial7, redBrush, 135-8, 56);
                else if (data[12] == 3)
                    G.DrawString("+", arial7, redBrush, 145, 73);
                else if (data[12] == 5)
                    G.DrawString("+", arial7, redBrush, 125, 73);
                else if (data[12] == 1)
                    G.DrawString("+", arial7, redBrush, 143, 56);
                else if (data[12] == 0)
                    G.DrawString("+", arial7, redBrush, 135, 53);
                else if (data[12] == 4)
                    G.DrawString("+", arial7, redBrush, 135, 73);
                else if (data[12] == 6)
                    G.DrawString("+", arial7, redBrush, 125, 63);
                else if (data[12] == 2)
                    G.DrawString("+", arial7, redBrush, 145, 63);
       
            }
            // Controller LCD            
            drawLCD(G,player);

            // Disposal happens only after drawLCD, because the font and brushes are used right up
            // to that point.
            arial7.Dispose();
            redBrush.Dispose();
            whiteBrush.Dispose();
            blackBrush.Dispose();
        
            // The box is handed the same bitmap each time; G is released only after the
            // assignment.
            pb.Image = backDrop;
            G.Dispose();
        }

        private delegate void SetTextCallback(string text);
        /// <summary>
        /// Like the other three setters, this uses Invoke rather than BeginInvoke, so the reader
        /// thread waits until the window thread has set the text.
        /// </summary>
        private void SetCDinput1Text(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.CDinput1.InvokeRequired)
            {
                // The delegate points back to this method; on the window thread InvokeRequired is
                // false, so the second call sets the text directly.
                SetTextCallback d = new SetTextCallback(SetCDinput1Text);
                this.Invoke(d, new object[] { text });
            }
            else
                CDinput1.Text = text;
        }

        private void SetCDinput2Text(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.CDinput2.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetCDinput2Text);
                this.Invoke(d, new object[] { text });
            }
            else
                CDinput2.Text = text;
        }

        private void SetCDinput3Text(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.CDinput3.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetCDinput3Text);
                this.Invoke(d, new object[] { text });
            }
            else
               CDinput3.Text = text;
        }

        private void SetCDinput4Text(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.CDinput4.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetCDinput4Text);
                this.Invoke(d, new object[] { text });
            }
            else
                CDinput4.Text = text;
        }


        /// <summary>
        /// Uses Invoke even when called from the window thread, where it runs directly; from other
        /// threads the caller waits until the button is updated.
        /// </summary>
        public static void setButtonEnabledFromThread(Button button, bool enabled)
        {
            button.Invoke(new MethodInvoker(delegate {
                    button.Enabled = enabled;
                }));
        }
        /// <summary>
        /// Nothing happens for a port whose pNData is still null, that is, before its first
        /// readInfo. Byte 0 names the type, and bit 0 of byte 1 replaces the name with
        /// "Searching..".
        /// </summary>
        public void populateInfo(int player)
        {
            // Get Information about connected controllers
            if (player==1 && p1Data!=null)
            {
                // The Length check keeps Substring(0, 3) in range; any type name starting with
                // "PSX" enables that port's PSX button.
                if (controllerType[p1Data[0]].Length > 2 && controllerType[p1Data[0]].Substring(0, 3) == "PSX")
                    setButtonEnabledFromThread(psx1, true);
                else setButtonEnabledFromThread(psx1, false);

                if ((p1Data[1] & 1) == 1)
                    SetCDinput1Text("Searching..");
                else
                    SetCDinput1Text(controllerType[p1Data[0]]);

                // Byte 1 bit 3 colors hsd, bit 4 udlr, bit 5 a2d, bit 6 apd and bit 7 dpad, black
                // when set. For these bits a masked value is 8 to 128, so "> 1" means set. For
                // example, 0x30 turns udlr and a2d black.
                udlrtxt1.ForeColor = ((p1Data[1] & (0x01 << 4)) > 1) ? Color.Black : Color.Gray;
                a2dtxt1.ForeColor = ((p1Data[1] & (0x01 << 5)) > 1) ? Color.Black : Color.Gray;
                apdtxt1.ForeColor = ((p1Data[1] & (0x01 << 6)) > 1) ? Color.Black : Color.Gray;
                dpadtxt1.ForeColor = ((p1Data[1] & (0x01 << 7)) > 1) ? Color.Black : Color.Gray;
                hsdtxt1.ForeColor = ((p1Data[1] & (0x01 << 3)) > 1) ? Color.Black : Color.Gray;

            }
            if (player == 2 && p2Data != null)
            {
                if (controllerType[p2Data[0]].Length > 2 && controllerType[p2Data[0]].Substring(0, 3) == "PSX")
                    setButtonEnabledFromThread(psx2, true);
                else setButtonEnabledFromThread(psx2, false);

                    // The call below, which depends on bit 0, decides the text that stays.
                    SetCDinput2Text(controllerType[p2Data[0]]);

                    if ((p2Data[1] & 1) == 1)
                        SetCDinput2Text("Searching..");
                    else
                        SetCDinput2Text(controllerType[p2Data[0]]);


                udlrtxt2.ForeColor = ((p2Data[1] & (0x01 << 4)) > 1) ? Color.Black : Color.Gray;
                a2dtxt2.ForeColor = ((p2Data[1] & (0x01 << 5)) > 1) ? Color.Black : Color.Gray;
                apdtxt2.ForeColor = ((p2Data[1] & (0x01 << 6)) > 1) ? Color.Black : Color.Gray;
                dpadtxt2.ForeColor = ((p2Data[1] & (0x01 << 7)) > 1) ? Color.Black : Color.Gray;
                hsdtxt2.ForeColor = ((p2Data[1] & (0x01 << 3)) > 1) ? Color.Black : Color.Gray;
                
            }
            if (player == 3 && p3Data != null)
            {
                if (controllerType[p3Data[0]].Length > 2 && controllerType[p3Data[0]].Substring(0, 3) == "PSX")
                    setButtonEnabledFromThread(psx3, true);
                else setButtonEnabledFromThread(psx3, false);
                SetCDinput3Text(controllerType[p3Data[0]]);
                if ((p3Data[1] & 1) == 1)
                    SetCDinput3Text("Searching..");
                else
                    SetCDinput3Text(controllerType[p3Data[0]]);

               udlrtxt3.ForeColor = ((p3Data[1] & (0x01 << 4)) > 1) ? Color.Black : Color.Gray;
                a2dtxt3.ForeColor = ((p3Data[1] & (0x01 << 5)) > 1) ? Color.Black : Color.Gray;
                apdtxt3.ForeColor = ((p3Data[1] & (0x01 << 6)) > 1) ? Color.Black : Color.Gray;
                dpadtxt3.ForeColor = ((p3Data[1] & (0x01 << 7)) > 1) ? Color.Black : Color.Gray;
                hsdtxt3.ForeColor = ((p3Data[1] & (0x01 << 3)) > 1) ? Color.Black : Color.Gray;
                
            }
            if (player == 4 && p4Data != null)
            {
                if (controllerType[p4Data[0]].Length > 2 && controllerType[p4Data[0]].Substring(0, 3) == "PSX")
                    setButtonEnabledFromThread(psx4, true);
                else setButtonEnabledFromThread(psx4, false);

                SetCDinput4Text(controllerType[p4Data[0]]);
                if ((p4Data[1] & 1) == 1)
                    SetCDinput4Text("Searching..");
                else
                    SetCDinput4Text(controllerType[p4Data[0]]);

               udlrtxt4.ForeColor = ((p4Data[1] & (0x01 << 4)) > 1) ? Color.Black : Color.Gray;
                a2dtxt4.ForeColor = ((p4Data[1] & (0x01 << 5)) > 1) ? Color.Black : Color.Gray;
                apdtxt4.ForeColor = ((p4Data[1] & (0x01 << 6)) > 1) ? Color.Black : Color.Gray;
                dpadtxt4.ForeColor = ((p4Data[1] & (0x01 << 7)) > 1) ? Color.Black : Color.Gray;
                hsdtxt4.ForeColor = ((p4Data[1] & (0x01 << 3)) > 1) ? Color.Black : Color.Gray;
                
            }
        }

        /// <summary>
        /// Reports from a port whose panel is red (dropped) or light yellow (bootloader) are
        /// ignored. For a player outside 1 to 4 no panel is checked. Otherwise the errorBox control
        /// turns red and ErrorBox gets the player.
        /// </summary>
        public void send_error(int player)
        {
            // Set in-progress, and and dont need package
            if (player== 1)
                if (fpgb1.BackColor == System.Drawing.Color.Red || fpgb1.BackColor == System.Drawing.Color.LightYellow)
                    return;
            if (player == 2)
                if (fpgb2.BackColor == System.Drawing.Color.Red || fpgb2.BackColor == System.Drawing.Color.LightYellow)
                    return;
            if (player == 3)
                if (fpgb3.BackColor == System.Drawing.Color.Red || fpgb3.BackColor == System.Drawing.Color.LightYellow)
                    return;
            if (player == 4)
                if (fpgb4.BackColor == System.Drawing.Color.Red || fpgb4.BackColor == System.Drawing.Color.LightYellow)
                    return;
            if (ErrorBox == null)
                return;
            
            errorBox.BackColor = System.Drawing.Color.Red;
            ErrorBox.send_error(player);
        }
        /// <summary>
        /// Uses the same panel-color checks as send_error before passing the player to
        /// ErrorBox.get_error.
        /// </summary>
        public void get_error(int player)
        {

            if (player == 1)
                if (fpgb1.BackColor == System.Drawing.Color.Red || fpgb1.BackColor == System.Drawing.Color.LightYellow)
                    return;
            if (player == 2)
                if (fpgb2.BackColor == System.Drawing.Color.Red || fpgb2.BackColor == System.Drawing.Color.LightYellow)
                    return;
            if (player == 3)
                if (fpgb3.BackColor == System.Drawing.Color.Red || fpgb3.BackColor == System.Drawing.Color.LightYellow)
                    return;
            if (player == 4)
                if (fpgb4.BackColor == System.Drawing.Color.Red || fpgb4.BackColor == System.Drawing.Color.LightYellow)
                    return;
            if (ErrorBox == null)
                return;
           
            errorBox.BackColor = System.Drawing.Color.Red;  
            ErrorBox.get_error(player);

        }
        /// <summary>
        /// The label's color is the state. Black clears bit 4 of p1Data[1] and gray sets it, and
        /// then the whole byte goes to the device. Needs p1Data and alreNia1 to exist. For example,
        /// 0x30 becomes 0x20.
        /// </summary>
        private void udlrtxt1_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == udlrtxt1.ForeColor)
            {
                // ~(0x01 << 4) is the int −17, so the unchecked cast yields the mask 0xEF.
                p1Data[1] &=  unchecked((byte)~(0x01 << 4));
                udlrtxt1.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p1Data[1] |= (byte)(0x01 << 4);
                udlrtxt1.ForeColor = System.Drawing.Color.Black;
            }
            alreNia1.setModes(p1Data[1], 0);
        }

        /// <summary>
        /// Same bit 4 toggle for port 2, using p2Data and alreNia2.
        /// </summary>
        private void udlrtxt2_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == udlrtxt2.ForeColor)
            {
                p2Data[1] &= unchecked((byte)~(0x01 << 4));
                udlrtxt2.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p2Data[1] |= (byte)(0x01 << 4);
                udlrtxt2.ForeColor = System.Drawing.Color.Black;
            }
            alreNia2.setModes(p2Data[1], 0);
        }
        private void udlrtxt3_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == udlrtxt3.ForeColor)
            {
                p3Data[1] &= unchecked((byte)~(0x01 << 4));
                udlrtxt3.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p3Data[1] |= (byte)(0x01 << 4);
                udlrtxt3.ForeColor = System.Drawing.Color.Black;
            }
            alreNia3.setModes(p3Data[1], 0);
        }

        private void udlrtxt4_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == udlrtxt4.ForeColor)
            {
                p4Data[1] &= unchecked((byte)~(0x01 << 4));
                udlrtxt4.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p4Data[1] |= (byte)(0x01 << 4);
                udlrtxt4.ForeColor = System.Drawing.Color.Black;
            }
            alreNia4.setModes(p4Data[1], 0);
        }


        /// <summary>
        /// Toggles bit 6 of port 1's mode byte and sends it; the other ports' handlers below work
        /// the same way.
        /// </summary>
        private void apdtxt1_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == apdtxt1.ForeColor)
            {
                p1Data[1] &=  unchecked((byte)~(0x01 << 6));
                apdtxt1.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p1Data[1] |= (byte)(0x01 << 6);
                apdtxt1.ForeColor = System.Drawing.Color.Black;
            }
            alreNia1.setModes(p1Data[1], 0);
        }

        private void apdtxt2_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == apdtxt2.ForeColor)
            {
                p2Data[1] &= unchecked((byte)~(0x01 << 6));
                apdtxt2.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p2Data[1] |= (byte)(0x01 << 6);
                apdtxt2.ForeColor = System.Drawing.Color.Black;
            }
            alreNia2.setModes(p2Data[1], 0);
        }
        private void apdtxt3_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == apdtxt3.ForeColor)
            {
                p3Data[1] &= unchecked((byte)~(0x01 << 6));
                apdtxt3.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p3Data[1] |= (byte)(0x01 << 6);
                apdtxt3.ForeColor = System.Drawing.Color.Black;
            }
            alreNia3.setModes(p3Data[1], 0);
        }
        private void apdtxt4_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == apdtxt4.ForeColor)
            {
                p4Data[1] &= unchecked((byte)~(0x01 << 6));
                apdtxt4.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p4Data[1] |= (byte)(0x01 << 6);
                apdtxt4.ForeColor = System.Drawing.Color.Black;
            }
            alreNia4.setModes(p4Data[1], 0);
        }


        /// <summary>
        /// Toggles bit 5 of port 1's mode byte and sends it; the handlers for ports 2 to 4 below
        /// follow the same pattern.
        /// </summary>
        private void a2dtxt1_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == a2dtxt1.ForeColor)
            {
                p1Data[1] &=  unchecked((byte)~(0x01 << 5));
                a2dtxt1.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p1Data[1] |= (byte)(0x01 << 5);
                a2dtxt1.ForeColor = System.Drawing.Color.Black;
            }
            alreNia1.setModes(p1Data[1], 0);
        }
        private void a2dtxt2_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == a2dtxt2.ForeColor)
            {
                p2Data[1] &= unchecked((byte)~(0x01 << 5));
                a2dtxt2.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p2Data[1] |= (byte)(0x01 << 5);
                a2dtxt2.ForeColor = System.Drawing.Color.Black;
            }
            alreNia2.setModes(p2Data[1], 0);
        }
        private void a2dtxt3_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == a2dtxt3.ForeColor)
            {
                p3Data[1] &= unchecked((byte)~(0x01 << 5));
                a2dtxt3.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p3Data[1] |= (byte)(0x01 << 5);
                a2dtxt3.ForeColor = System.Drawing.Color.Black;
            }
            alreNia3.setModes(p3Data[1], 0);
        }
        private void a2dtxt4_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black == a2dtxt4.ForeColor)
            {
                p4Data[1] &= unchecked((byte)~(0x01 << 5));
                a2dtxt4.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p4Data[1] |= (byte)(0x01 << 5);
                a2dtxt4.ForeColor = System.Drawing.Color.Black;
            }
            alreNia4.setModes(p4Data[1], 0);
        }

        /// <summary>
        /// The warning appears only when the bit is about to be set (the label is not black). The
        /// message box blocks until it is closed, and the bit changes afterward.
        /// </summary>
        private void hsdtxt1_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black != hsdtxt1.ForeColor)
            {
                mssg("Using this feature may have undesirable effects. This will prevent auto searching for controllers (hotswap). To switch to another controller, a reset will be needed. ");
            }

             if (System.Drawing.Color.Black == hsdtxt1.ForeColor)
            {
                p1Data[1] &=  unchecked((byte)~(0x01 << 3));
                hsdtxt1.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p1Data[1] |= (byte)(0x01 << 3);
                hsdtxt1.ForeColor = System.Drawing.Color.Black;
            }
            alreNia1.setModes(p1Data[1], 0);
        }

        /// <summary>
        /// Same warning and bit 3 toggle for port 2.
        /// </summary>
        private void hsdtxt2_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black != hsdtxt2.ForeColor)
            {
                mssg("Using this feature may have undesirable effects. This will prevent auto searching for controllers (hotswap). To switch to another controller, a reset will be needed. ");
            }

           if (System.Drawing.Color.Black == hsdtxt2.ForeColor)
            {
                p2Data[1] &= unchecked((byte)~(0x01 << 3));
                hsdtxt2.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p2Data[1] |= (byte)(0x01 << 3);
                hsdtxt2.ForeColor = System.Drawing.Color.Black;
            }
            alreNia2.setModes(p2Data[1], 0);
        }
        private void hsdtxt3_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black != hsdtxt3.ForeColor)
            {
                mssg("Using this feature may have undesirable effects. This will prevent auto searching for controllers (hotswap). To switch to another controller, a reset will be needed. ");
            }

            if (System.Drawing.Color.Black == hsdtxt3.ForeColor)
            {
                p3Data[1] &= unchecked((byte)~(0x01 << 3));
                hsdtxt3.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p3Data[1] |= (byte)(0x01 << 3);
                hsdtxt3.ForeColor = System.Drawing.Color.Black;
            }
            alreNia3.setModes(p3Data[1], 0);
        }
        private void hsdtxt4_Click(object sender, EventArgs e)
        {
            if (System.Drawing.Color.Black != hsdtxt4.ForeColor)
            {
                mssg("Using this feature may have undesirable effects. This will prevent auto searching for controllers (hotswap). To switch to another controller, a reset will be needed. ");
            }

             if (System.Drawing.Color.Black == hsdtxt4.ForeColor)
            {
                p4Data[1] &= unchecked((byte)~(0x01 << 3));
                hsdtxt4.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                p4Data[1] |= (byte)(0x01 << 3);
                hsdtxt4.ForeColor = System.Drawing.Color.Black;
            }
            alreNia4.setModes(p4Data[1], 0);
        }


        /// <summary>
        /// Draws the LCD only for ports typed DC_PAD; for other types d stays null and the LCD box
        /// remains an empty outline.
        /// </summary>
        private void drawLCD(Graphics G,int player)
        {
            int xBeg=160;
            int yBeg = 55;
            // byte_ix is not reset per row, so a 48×32 frame reads 32 × 6 = 192 bytes in order:
            // byte = y·6 + x/8, bit = x mod 8. Pixel (10,1) is byte 7, bit 2.
            int byte_ix =0;
            if (DLCD == null)
                return;
            byte[] d=null;
            if (player == 1 && ( controllerType[p1Data[0]]=="DC_PAD"))
                  {
                      d= DLCD.getData(1);}
            if (player == 2 && ( controllerType[p2Data[0]]=="DC_PAD"))
                  {
                      d = DLCD.getData(2);
                  }
            if (player == 3 && ( controllerType[p3Data[0]]=="DC_PAD"))
                  {
                      d= DLCD.getData(3);}
            if (player == 4 && ( controllerType[p4Data[0]]=="DC_PAD"))
            {
                d= DLCD.getData(4);}
            if (d == null)
                return;
            for (int y = 0; y < 32; y++)
            {
                for (int x=0;x<(48);x+=8)
                {
                    int bit_ix=0;
                    int x_pos=0;
                    for (int z=0; z<8;z++)
                    {
                        x_pos=x+z;
                        // Bit 0 of each byte is the leftmost of its eight pixels. Every pixel is
                        // drawn, black or white, so the previous frame is covered.
                        if ((d[byte_ix] & (1 << bit_ix))>0 )
                        {
                            // Each pixel is drawn as a short diagonal line from (x,y) to
                            // (x+1,y+1).
                            G.DrawLine(Pens.Black, new Point(x_pos + xBeg, y + yBeg), new Point(x_pos + xBeg+1, y + yBeg+1));
                            
                        }
                        else
                        {
                            G.DrawLine(Pens.White, new Point(x_pos + xBeg, y + yBeg), new Point(x_pos + xBeg+1, y + yBeg+1));
                        }

                        bit_ix++;
                    }
                    byte_ix++;

                }

            }
        }

        #region COMMSADOOR
        /// <summary>
        /// Each click opens a new talk window bound to port 1's ALRENIA; windows already open stay
        /// open.
        /// </summary>
        private void talk1_Click(object sender, EventArgs e)
        {
            talk T = new talk();
            T.setDevice(alreNia1);
            T.Show();
        }
        /// <summary>
        /// Same as above for port 2.
        /// </summary>
        private void talk2_Click(object sender, EventArgs e)
        {
            talk T = new talk();
            T.setDevice(alreNia2);
            T.Show();
        }
        /// <summary>
        /// Same as above for port 3.
        /// </summary>
        private void talk3_Click(object sender, EventArgs e)
        {
            talk T = new talk();
            T.setDevice(alreNia3);
            T.Show();
        }
        #endregion COMMSADOOR
    }
}
