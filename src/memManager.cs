/*
 * A Windows Forms window that shows up to two memory card images side by side, each loaded from a
 * controller on ports 1 to 4 or from an .mpk file, and saved back to a port or a file. The left
 * side is always present and the right side is shown on request. Most handlers first call
 * changeGroup, which points the shared public aliases (Group, Load, Format, SaveFile, SavePort,
 * LoadFrom, MemoryCard, selectedfile, Side) at one side's controls and data, and then act only
 * through those aliases, so whichever side was selected last decides what later code touches.
 * setDevice must run after construction: it classifies the controller and selects the left port,
 * which starts the first load. An N64Tools instance built with this form does the reading, parsing
 * and writing; memManagerLoadData reads a card only on the N64 path, and device polling is paused
 * before a read and resumed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZALRANIX.Properties;
using System.Drawing;
using System.IO;

namespace ZALRANIX
{
    public class memManager : Form
    {
        /// <summary>
        /// Vertical step that makeBlock adds to gameSaveLinePosition after each block, whatever the
        /// block's own height.
        /// </summary>
        public int _Block_height = 20;
        /// <summary>
        /// Device behind each side, chosen from _device1 to _device4 by that side's port selection.
        /// </summary>
        public ALRENIA _groupLeftDevice = null;
        public ALRENIA _groupRightDevice = null;
        /// <summary>
        /// The four port devices passed to setDevice; a null entry makes the selection handlers
        /// report that port as not active.
        /// </summary>
        public ALRENIA _device1 = null;
        public ALRENIA _device2 = null;
        public ALRENIA _device3 = null;
        public ALRENIA _device4 = null;

        /// <summary>
        /// Created in the constructor with this form as its argument; it does the card I/O and
        /// works through the public members here.
        /// </summary>
        N64Tools N64Tools = null;
        /// <summary>
        /// Side currently selected by the aliases: "none" until changeGroup first runs, then "left"
        /// or "right"; memManagerLoadData, showLoader and hideLoader branch on it.
        /// </summary>
        public string Side = "none";

        private PictureBox Graphic;
        private PictureBox gc;
        /// <summary>
        /// These public fields are aliases that changeGroup points at either the _left or the
        /// _right controls.
        /// </summary>
        public GroupBox Group;
        public Label Code;
        public Label Title;
        public Label Country;
        public Label Publisher;
        public ComboBox LoadFrom;
        public Button Format;
        public Button Load;
        public Button SaveFile;
        public Button SavePort;
        public PictureBox Loader;
        public PictureBox Image;
        public Label LoadingData;
        private PictureBox dc;
        private PictureBox n64;
        private Button AttachedSource;
        private GroupBox Group_left;
        private Label Title_left;
        private Label Code_left;
        private Label Publisher_left;
        private Label Country_left;
        private Button Load_left;
        private Button Format_left;
        private Label LoadingData_left;
        private GroupBox Group_right;
        private ComboBox LoadFrom_right;
        private Label Title_right;
        private Label Code_right;
        private Label Country_right;
        private Label Publisher_right;
        private PictureBox Loader_left;
        private Button Format_right;
        private Button Load_right;
        private PictureBox Loader_right;
        private ComboBox LoadFrom_left;
        private Label LoadingData_right;
        private Button SaveFile_left;
        private Button SavePort_left;
        private Button SaveFile_right;
        private Button SavePort_right;
        private Label Loaded_left;
        private Label Loaded_right;
        /// <summary>
        /// Controller class set by setDevice: 1 GameCube or keyboard, 2 N64, 3 Dreamcast, 4 the
        /// other listed consoles; memManagerLoadData branches on it.
        /// </summary>
        private int controller;
        private int blockCol = 0;
        int PagesLeftSlot1 = 123;
        int PagesLeftSlot2 = 123;
        /// <summary>
        /// Port 1 to 4 held by each side, or -1 when the side uses a file; each side's selection
        /// handler rejects the port held by the other.
        /// </summary>
        int Group1Port = -1;
        int Group2Port = -1;

        /// <summary>
        /// Stays false until setDevice finishes; while it is false, a change in the left selection
        /// starts a load immediately.
        /// </summary>
        bool initLoad = false;
        public byte[] File_left = null;
        public byte[] File_right = null;
        public byte[] selectedfile = null;

        /// <summary>
        /// Y position where makeBlock places the next block; the constructor starts it 90 pixels
        /// above Group_left.Top.
        /// </summary>
        public int gameSaveLinePosition = 0;

        /// <summary>
        /// Alias to MemoryCard1 or MemoryCard2 set by changeGroup; cleanCard and makeBlock's
        /// callers work through it.
        /// </summary>
        public List<GameSave> MemoryCard;
        private IContainer components;
        private PictureBox unknown;

        /// <summary>
        /// Saves of each side; createBlankCard indexes entries 0 to 2 directly, and entries from
        /// index 3 on have their _btn removed or disposed along with them.
        /// </summary>
        public List<GameSave> MemoryCard1 = new List<GameSave>();
        public List<GameSave> MemoryCard2 = new List<GameSave>();

        /// <summary>
        /// The combo entries added below map positions 0 to 3 to ports 1 to 4, position 4 to the
        /// file source and position 5 to no selection; every handler compares SelectedIndex against
        /// these positions, so their order must stay as it is.
        /// </summary>
        public memManager()
        {
            N64Tools = new N64Tools(this);
            InitializeComponent();
            //Hide right by default. It turns on if user choose to open a second source to copy into the first source
            Group_right.Visible = false;

            //Where gameSaves will be drawn inside the Group boxs
            gameSaveLinePosition = Group_left.Top - 90;

            //Add source selection for both sources
            LoadFrom_left.Items.Add("Port: 1");
            LoadFrom_left.Items.Add("Port: 2");
            LoadFrom_left.Items.Add("Port: 3");
            LoadFrom_left.Items.Add("Port: 4");
            LoadFrom_left.Items.Add("form file");
            LoadFrom_left.Items.Add("--No selection--");
            LoadFrom_right.Items.Add("Port: 1");
            LoadFrom_right.Items.Add("Port: 2");
            LoadFrom_right.Items.Add("Port: 3");
            LoadFrom_right.Items.Add("Port: 4");
            LoadFrom_right.Items.Add("form file");
            LoadFrom_right.Items.Add("--No selection--");
            // Leaves the aliases pointing at the right side, turns off its Load and save buttons
            // and clears MemoryCard2; setDevice later repoints only LoadFrom.
            DisableControls("right");
        }


        /// <summary>
        /// Must be called once after construction: it stores the devices, shows the matching
        /// controller picture and picks the left port, which loads the first card.
        /// </summary>
        public void setDevice(ALRENIA _init, ALRENIA _d1, ALRENIA _d2, ALRENIA _d3, ALRENIA _d4)
        {
            _groupLeftDevice = _init;
            _device1 = _d1;
            _device2 = _d2;
            _device3 = _d3;
            _device4 = _d4;
            LoadFrom = LoadFrom_left;
            gc.Hide(); n64.Hide(); dc.Hide();
            unknown.Hide();

            // Maps the raw id from getInfo()[0] to the internal class, e.g. 19 shows the n64
            // picture and sets controller to 2; an id outside every list closes the form.
            controller = _groupLeftDevice.getInfo()[0];
            if (controller == 18 || controller == 9) { gc.Show(); controller = 1; }//gamecube + keybord
            else if (controller == 19) { n64.Show(); controller = 2; }
            else if (controller == 16) { dc.Show(); controller = 3; } //dreamcast
            else if (controller == 12 || controller == 51 || controller == 227
                    || controller == 65 || controller == 115 || controller == 121
                    || controller == 83) //ps2, ps3, ps4, ps1, xbox, switch, wii
            { controller = 4; }
            else {
                MessageBox.Show("This controller has no memory card option.");
                Close(); return;
            }

            // Player 1 to 4 becomes index 0 to 3. Setting SelectedIndex raises
            // SelectedIndexChanged on the left combo while initLoad is still false, so the handler
            // calls Load_Click and the card loads; e.g. player 3 gives index 2, port 3 and
            // _device3. Any other player number selects nothing.
            if (_groupLeftDevice.getDevicePlayer() == 1) { LoadFrom.SelectedIndex = 0; }
            if (_groupLeftDevice.getDevicePlayer() == 2) { LoadFrom.SelectedIndex = 1; }
            if (_groupLeftDevice.getDevicePlayer() == 3) { LoadFrom.SelectedIndex = 2; }
            if (_groupLeftDevice.getDevicePlayer() == 4) { LoadFrom.SelectedIndex = 3; }
            initLoad = true;
        }

        /// <summary>
        /// Reads the card of the current Side's device and returns false on any failure, after
        /// which Load_Click disables that side. Polling stays paused on return and is resumed only
        /// in memManager_FormClosing.
        /// </summary>
        private bool memManagerLoadData(int group)
        {
            ALRENIA _tmpDevice = null;
            if (Side == "left")
                _tmpDevice = _groupLeftDevice;
            else _tmpDevice = _groupRightDevice;

            //pause polling
            _tmpDevice.pausePoll();
            // The check passes when getInfo()[2] is 3 or at least 4, e.g. 2 fails and closes the
            // form, while 3 and 5 pass.
            if (_tmpDevice.getInfo()[2] != 3 && _tmpDevice.getInfo()[2] < 4) {
                MessageBox.Show("4.x is required for this feature!");
                Close(); return false;
            }

            // Shows and repaints the form before the blocking device reads that follow.
            Show();
            BringToFront();
            Update();
            if (controller == 1)
            {
            }
            else if (controller == 2)//n64
            {
                // Sends a 4-byte request whose first byte is 1 and reads the reply; byte 4 of the
                // reply must be 1 for a card to count as present.
                byte[] data = new byte[4];
                data[0] = 1; data[1] = 0; data[2] = 0;
                _tmpDevice.sendData(data, 1);
                data = _tmpDevice.getData(1);
                if (data[4] != 1) //don't check n64 mic
                {
                    MessageBox.Show("No card found!");
                    return false;
                }
                else
                {
                    //read 32kb card
                    data = N64Tools.getN64Data("controller", 32768, -1, "", "");
                    // getN64Data returns null when the 32768-byte read fails.
                    if (data == null)
                    {
                        MessageBox.Show("Error reading card data! Please try to reload");
                        return false;
                    }
                    else
                    {
                        //check for rumble pack
                        if (data[2] == 128 && data[34] == 184)
                        {
                            // Reached when bytes 2 and 34 of the read hold 128 and 184; the data
                            // is then not parsed.
                            MessageBox.Show("Looks like a rumble pack!");
                            return false;
                        }

                        //read the file and turn it into game saves
                        if (N64Tools.readData("controller") == 0)//Done but check pages since its just zero
                        {
                            // When readData returns 0, the side is enabled and wiped with
                            // createBlankCard, which needs at least three entries in that side's
                            // list.
                            MessageBox.Show("No Game data found on this card. A blank card will open.");
                            EnableControls(Side);
                            createBlankCard(Side);
                            return true;
                        }
                        else//Done
                        {
                            if (Side == "Left")
                            {
                                SaveFile_left.Enabled = false;
                                SavePort_left.Enabled = false;
                            }
                            else if (Side == "Right")
                            {
                                SaveFile_right.Enabled = false;
                                SavePort_right.Enabled = false;
                            }
                            else changeGroup(Side);   // the loaded side keeps its group
                        }
                    }
                }
            }
            else if (controller == 3)//dreamcast
            { }
            else if (controller == 4)//psx
            {
                // Class 4 stops here with false; classes 1 and 3 fall through to true without
                // reading anything.
                MessageBox.Show("In developement");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Builds a 141-byte request with ID at index 5 and every byte from 6 to 140 zero, sends it
        /// to the left device only, and returns the reply unchanged.
        /// </summary>
        private byte[] getPSX(int ID)
        {
            byte[] request = new byte[141];
            request[0] = 140; request[1] = 129; request[2] = 0x52;
            request[3] = 0; request[4] = 0; request[5] = (byte)ID;
            request[6] = 0; request[7] = 0; request[8] = 0;
            request[9] = 0; request[10] = 0;
            for (int i = 0; i < 128; i++) request[11 + i] = 0;
            request[138] = 0; request[139] = 0;

            _groupLeftDevice.sendData(request, 1);
            return _groupLeftDevice.getData(1);
        }

        /// <summary>
        /// Does nothing for LightGray; otherwise places a 300-wide block of the given height at x
        /// 10 and y line in the current Group, then moves gameSaveLinePosition down by
        /// _Block_height.
        /// </summary>
        public void makeBlock(Button Block, int count, int size, Color color, int line)
        {
            if (color == Color.LightGray)
                return;

            Block.Size = new Size(300, size);
            Block.Location = new Point(10, line);
            Block.BackColor = color;
            Group.Controls.Add(Block);
            gameSaveLinePosition += _Block_height;
        }
        /// <summary>
        /// Any side other than "right" wipes MemoryCard1. Entries 0 to 2 are wiped and flagged
        /// blankData, so the list must already hold at least three entries or indexing throws.
        /// </summary>
        public void createBlankCard(string side)
        {
            if (side == "right")
            {
                MemoryCard2[0].wipe(); MemoryCard2[0].blankData = true;
                MemoryCard2[1].wipe(); MemoryCard2[1].blankData = true;
                MemoryCard2[2].wipe(); MemoryCard2[2].blankData = true;
            }
            else
            {
                MemoryCard1[0].wipe(); MemoryCard1[0].blankData = true;
                MemoryCard1[1].wipe(); MemoryCard1[1].blankData = true;
                MemoryCard1[2].wipe(); MemoryCard1[2].blankData = true;
            }
        }

        /// <summary>
        /// Group_right is disabled while the left side shows its loader (see showLoader), so
        /// attaching is refused during a left load.
        /// </summary>
        private void AttachedSecondSource(object sender, EventArgs e)
        {
            if (!(Group_right.Enabled)) {
                MessageBox.Show("Sorry, the activation must wait for the loading operation to complete. ");
                return;
            }
            Group_right.Visible = true;//turn on isolate memory card
            AttachedSource.Visible = false;
            Loader_right.Visible = false;
            // Index 5 is the no-selection entry. The right combo handles SelectionChangeCommitted,
            // which WinForms raises only on user changes, so setting it here runs no handler.
            LoadFrom_right.SelectedIndex = 5;
            changeGroup("right");
        }

        /// <summary>
        /// Routes by the parent group's Name, so renaming Group_left in the designer would send
        /// every change to the right handler; a null sender goes left.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null || (sender as ComboBox).Parent.Name == "Group_left")
                SelectedIndexChanged_Left(sender, e);
            else SelectedIndexChanged_Right(sender, e);
        }

        /// <summary>
        /// Index 0 to 3 takes a port and enables the side, index 4 clears Group1Port for file use,
        /// and index 5 disables the side.
        /// </summary>
        private void SelectedIndexChanged_Left(object sender, EventArgs e)
        {
            if (LoadFrom_left.SelectedIndex == -1) return;

            //Check for port doubles
            if ((LoadFrom_left.SelectedIndex + 1) < 5)
                if ((LoadFrom_left.SelectedIndex + 1) == Group2Port)
                {
                    MessageBox.Show("Port : " + Group2Port + " is in use");
                    // This programmatic reset raises SelectedIndexChanged again, and the nested
                    // call disables the left side; this call then continues with index 5 and ends
                    // in the final else branch.
                    LoadFrom_left.SelectedIndex = 5;
                }

            if ((LoadFrom_left.SelectedIndex + 1) != 5
                && (LoadFrom_left.SelectedIndex) < 5)
            {
                // E.g. index 2 gives port 3, which takes _device3.
                Group1Port = LoadFrom_left.SelectedIndex + 1;

                //Check for port overlaps
                if (Group1Port == 1) _groupLeftDevice = _device1;
                if (Group1Port == 2) _groupLeftDevice = _device2;
                if (Group1Port == 3) _groupLeftDevice = _device3;
                if (Group1Port == 4) _groupLeftDevice = _device4;

                //Check if port is connected
                if (_groupLeftDevice == null)
                {
                    MessageBox.Show("This port is not active");
                    LoadFrom_left.SelectedIndex = 5;
                    return;
                }

                //Check if its a N64 device
                if (_groupLeftDevice == null)
                {
                    MessageBox.Show("This port does not have a N64 controller attached");
                    LoadFrom_left.SelectedIndex = 5;
                    return;
                }

                EnableControls("left");
            }
            //Handle none selection
            else if ((LoadFrom_left.SelectedIndex + 1) == 5)
            {
                // Index 4 is the file entry: no port is held, and the enabled Load button opens a
                // file dialog in Load_Click.
                Group1Port = -1;
                EnableControls("left");

            }
            else
            {
                DisableControls("left");
                return;
            }

            // Auto-loads only before setDevice has finished; after that the user must press
            // Re/Load.
            if (!initLoad)
                Load_Click(Load_left, null);
        }
        /// <summary>
        /// Mirrors the left rules but never starts a load. Its reset to 5 raises no event, because
        /// the combo handles SelectionChangeCommitted, so it falls straight into the disabling
        /// branch.
        /// </summary>
        private void SelectedIndexChanged_Right(object sender, EventArgs e)
        {
            if (LoadFrom_right.SelectedIndex == -1) return;

            //Check for port doubles
            if ((LoadFrom_right.SelectedIndex + 1) < 5)
                if ((LoadFrom_right.SelectedIndex + 1) == Group1Port)
                {
                    MessageBox.Show("Port : " + Group1Port + " is in use");
                    LoadFrom_right.SelectedIndex = 5;
                }

            //Handle port selection
            if ((LoadFrom_right.SelectedIndex + 1) != 5
                && (LoadFrom_right.SelectedIndex) < 5)
            {
                Group2Port = LoadFrom_right.SelectedIndex + 1;

                //Check for port overlaps
                if (Group2Port == 1) _groupRightDevice = _device1;
                if (Group2Port == 2) _groupRightDevice = _device2;
                if (Group2Port == 3) _groupRightDevice = _device3;
                if (Group2Port == 4) _groupRightDevice = _device4;

                //Check if port is connected
                if (_groupRightDevice == null)
                {
                    MessageBox.Show("This port is not active");
                    LoadFrom_right.SelectedIndex = 5;
                    return;
                }

                //Check if its a N64 device
                if (_groupRightDevice == null)
                {
                    MessageBox.Show("This port does not have a N64 controller attached");
                    LoadFrom_right.SelectedIndex = 5;
                    return;
                }

                EnableControls("right");
            }
            //Handle none selection
            else if ((LoadFrom_right.SelectedIndex + 1) == 5)
            {
                EnableControls("right");
                Group2Port = -1;
            }
            else
            {
                DisableControls("right");
                return;
            }
        }

        /// <summary>
        /// Goes by the Side field to choose which group to lock, and disables the opposite group so
        /// it cannot act while this side is loading.
        /// </summary>
        public void showLoader(string side = "")
        {
            Loader.Show();
            LoadingData.Show();
            LoadingData.Text = "";
            if (Side == "right") Group_left.Enabled = false;
            else Group_right.Enabled = false;
        }
        /// <summary>
        /// Undoes showLoader: hides the current side's loader and re-enables the opposite group.
        /// </summary>
        public void hideLoader(string side = "")
        {
            Loader.Hide();
            LoadingData.Hide();
            if (Side == "right") Group_left.Enabled = true;
            else Group_right.Enabled = true;
        }
        /// <summary>
        /// Leaves the aliases on the given side, turns off its Load and save buttons while Format
        /// stays usable, and empties that side's list through cleanCard.
        /// </summary>
        public void DisableControls(string side)
        {
            changeGroup(side);
            SaveFile.Enabled = SavePort.Enabled = Load.Enabled = false;
            changeGroup(side);
            cleanCard();
            if (side == "left") Loaded_left.Text = "";
            else Loaded_right.Text = "";
        }
        /// <summary>
        /// Turns on all four action buttons of the given side and leaves the aliases pointing at
        /// it.
        /// </summary>
        public void EnableControls(string side)
        {
            changeGroup(side);
            Format.Enabled = Load.Enabled = SavePort.Enabled = SaveFile.Enabled = true;
            changeGroup(side);
        }

        /// <summary>
        /// Only "left" selects the left set; any other string selects the right set and sets Side
        /// to "right".
        /// </summary>
        public void changeGroup(string side)
        {
            if (side == "left")
            {
                SaveFile = SaveFile_left;
                SavePort = SavePort_left;
                Side = "left";
                selectedfile = File_left;
                Group = Group_left;
                Title = Title_left;
                Code = Code_left;
                Publisher = Publisher_left;
                Country = Country_left;
                LoadFrom = LoadFrom_left;
                Format = Format_left;
                Load = Load_left;
                Loader = Loader_left;
                LoadingData = LoadingData_left;
                MemoryCard = MemoryCard1;
            }
            else
            {
                SaveFile = SaveFile_right;
                SavePort = SavePort_right;
                Side = "right";
                selectedfile = File_right;
                Group = Group_right;
                Title = Title_right;
                Code = Code_right;
                Country = Country_right;
                Publisher = Publisher_right;
                LoadFrom = LoadFrom_right;
                Format = Format_right;
                Load = Load_right;
                Loader = Loader_right;
                LoadingData = LoadingData_right;
                MemoryCard = MemoryCard2;
            }
        }
        /// <summary>
        /// Only the exact string "left" rebuilds _groupLeftDevice; any other value rebuilds
        /// _groupRightDevice. Indexes 4 and 5 leave the device null.
        /// </summary>
        private void setDeviceforGroup(string group)
        {
            if (group == "left")//Setup memManager for one source
            {
                _groupLeftDevice = null;
                if (LoadFrom_left.SelectedIndex + 1 == 1) _groupLeftDevice = _device1;
                if (LoadFrom_left.SelectedIndex + 1 == 2) _groupLeftDevice = _device2;
                if (LoadFrom_left.SelectedIndex + 1 == 3) _groupLeftDevice = _device3;
                if (LoadFrom_left.SelectedIndex + 1 == 4) _groupLeftDevice = _device4;
            }
            else//Setup memManger for two sources
            {
                _groupRightDevice = null;
                if (LoadFrom_right.SelectedIndex + 1 == 1) _groupRightDevice = _device1;
                if (LoadFrom_right.SelectedIndex + 1 == 2) _groupRightDevice = _device2;
                if (LoadFrom_right.SelectedIndex + 1 == 3) _groupRightDevice = _device3;
                if (LoadFrom_right.SelectedIndex + 1 == 4) _groupRightDevice = _device4;
            }
        }

        /// <summary>
        /// Removes the buttons of entries from index 3 on from the current Group, then clears the
        /// whole list, including entries 0 to 2.
        /// </summary>
        public void cleanCard()
        {
            for (int i = 3; i < MemoryCard.Count; i++)
                Group.Controls.Remove(MemoryCard[i]._btn);
            MemoryCard.Clear();
        }

        /// <summary>
        /// Picks the side from the button's parent Name, then reads either from the selected port
        /// or from an .mpk file chosen in a dialog.
        /// </summary>
        private void Load_Click(object sender, EventArgs e)
        {
            //Check for Group settings
            if (sender == null || (sender as Button).Parent.Name == "Group_left")
            {
                changeGroup("left");
                setDeviceforGroup("Left");
            }
            else
            {
                changeGroup("right");
                setDeviceforGroup("right");
            }

            //Selected Device (always)
            if (LoadFrom.SelectedIndex + 1 <= 4)
            {
                cleanCard();
                Load.Visible = Format.Visible = true;
                // On success the label shows the held port; on failure the side's controls are
                // turned off and its list emptied.
                if (memManagerLoadData(LoadFrom.SelectedIndex))
                {
                    if (Side == "left") Loaded_left.Text = "Port:" + Group1Port;
                    else Loaded_right.Text = "Port:" + Group2Port;
                }
                else
                    DisableControls(Side);
            }
            else//Source selected
            {
                // The card is cleared only when the dialog returns OK; a cancel returns and leaves
                // the loaded card as it was.
                OpenFileDialog openSave = new OpenFileDialog
                {
                    Filter = "N64 MPK Files|*.mpk"
                };
                string path = "";
                if (openSave.ShowDialog() == DialogResult.OK)
                {
                    cleanCard();
                    path = openSave.FileName;
                }

                if (path == "")
                    return;

                if (File.Exists(path))
                {
                    // The bytes are stored in the public selectedfile field before
                    // N64Tools.readData("file") runs; N64Tools was given this form at
                    // construction.
                    selectedfile = File.ReadAllBytes(path);
                    Load.Visible = Format.Visible = true;
                    N64Tools.readData("file");
                    // Keeps the text after the last backslash; a path without one gives index -1 +
                    // 1 = 0, so the whole path is shown.
                    if (Side == "left") Loaded_left.Text = "File:" + path.Substring(path.LastIndexOf('\\') + 1);
                    else Loaded_right.Text = "File:" + path.Substring(path.LastIndexOf('\\') + 1);
                }
            }
        }
        /// <summary>
        /// An empty list gets a new empty card from N64Tools; otherwise the card is wiped and
        /// trimmed back to its first three entries.
        /// </summary>
        private void Format_right_Click(object sender, EventArgs e)
        {
            if (MemoryCard2.Count == 0)
                N64Tools.makeEmptyCard("right");
            else//Clear card
            {
                // Asks for confirmation only when there are more than three entries.
                if (MemoryCard2.Count > 3)
                    if (MessageBox.Show("All loaded data will be lost, proceed?",
                                "Confirm!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                                == DialogResult.No) return;

                createBlankCard("right");

                //remove everything after three (just string label and picutre would remain)
                for (int i = MemoryCard2.Count, j = 3; j < i; j++)
                {
                    // The loop runs Count - 3 times, each pass disposing and removing index 3;
                    // e.g. 7 entries give 4 passes, leaving entries 0 to 2.
                    MemoryCard2[3]._btn.Dispose();
                    MemoryCard2.RemoveAt(3);
                }
            }
        }
        /// <summary>
        /// Unlike the right side, this asks for confirmation whenever the list is not empty; an
        /// empty list gets a new empty card instead.
        /// </summary>
        private void Format_left_Click(object sender, EventArgs e)
        {
            if (MemoryCard1.Count > 0)
            {
                if (MessageBox.Show("All loaded data will be lost, proceed?",
                            "Confirm!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                            == DialogResult.No) return;
            }
            else
            {
                N64Tools.makeEmptyCard("left");
                return;
            }

            createBlankCard("left");

            //remove everything after three (just string label and picutre would remain)
            for (int i = MemoryCard1.Count, j = 3; j < i; j++)
            {
                MemoryCard1[3]._btn.Dispose();
                MemoryCard1.RemoveAt(3);
            }
        }

        private void memManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resumes the polling that memManagerLoadData paused, on either side's port.
            if (!IsDisposed && _groupLeftDevice != null) _groupLeftDevice.unPausePoll();
            if (!IsDisposed && _groupRightDevice != null) _groupRightDevice.unPausePoll();
        }

        //used for conversion in N64Tools
        public byte[] getDataFromFile(byte[] data, byte[] file)
        {
            // Builds a 35-byte packet: byte 0 is 1, byte 1 is 0x20 (32), bytes 2 to 33 copy 32
            // bytes of the file, and byte 34 stays zero.
            byte[] sendData = new byte[35]; sendData[0] = 1; sendData[1] = 0x20;
            // Clears the low five bits of data[3] in the caller's array, aligning the offset to
            // 32; e.g. data[2] 0x01 and data[3] 0x25 give 0x20, offset 0x0120 (288), and a copy of
            // file bytes 288 to 319.
            data[3] = (byte)(data[3] & 0xE0);
            // The offset is big-endian, with data[2] as the high byte; the file must hold at least
            // offset + 32 bytes or the copy throws.
            int offset = (data[2] << 8) | data[3];
            int t = 2;
            for (int i = offset; i < offset + 32; i++)
            {
                sendData[t] = file[i];
                t++;
            }
            return sendData;
        }

        private void colorAllTo(List<GameSave> m, Color c)
        {
            foreach (GameSave save in m)
            {
                // Recolors only saves whose StartPage is at least 0x500; the others keep their
                // color.
                if (save.StartPage >= 0x500) save._btn.BackColor = c;
            }
        }

        private void SavePort_left_Click(object sender, EventArgs e)
        {
            // Index 4 or 5 means a file or nothing is selected, so there is no port to write to.
            if (LoadFrom_left.SelectedIndex > 3)
            {
                MessageBox.Show("Plese select a port");
                return;
            }
            if (MessageBox.Show("All data will be over written with the information above, proceed?",
            "Confirm!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
            == DialogResult.No) return;

            //turn save into in-use color
            colorAllTo(MemoryCard1, Color.GreenYellow);

            N64Tools.writeToPort("left", _groupLeftDevice);
        }

        private void SaveFile_left_Click(object sender, EventArgs e)
        {
            // Recolors only when writeFile reports a write; a null array from N64Tools returns
            // false without a dialog.
            if (writeFile(N64Tools.makeDataArrayFromMCSlot("left")))
                colorAllTo(MemoryCard1, Color.GreenYellow);
        }

        private void SavePort_right_Click(object sender, EventArgs e)
        {
            // Same checks and order as the left side, using MemoryCard2 and _groupRightDevice.
            if (LoadFrom_right.SelectedIndex > 3)
            {
                MessageBox.Show("Plese select a port");
                return;
            }
            if (MessageBox.Show("All data will be over written with the information above, proceed?",
            "Confirm!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
            == DialogResult.No) return;

            //turn save into in-use color
            colorAllTo(MemoryCard2, Color.GreenYellow);

            N64Tools.writeToPort("right", _groupRightDevice);
        }

        private void SaveFile_right_Click(object sender, EventArgs e)
        {
            if (writeFile(N64Tools.makeDataArrayFromMCSlot("right")))
                colorAllTo(MemoryCard2, Color.GreenYellow);
        }

        /// <summary>
        /// Returns false for null data or a cancelled dialog and true after the bytes are written;
        /// file I/O exceptions are not caught here.
        /// </summary>
        public bool writeFile(byte[] data)
        {
            if (data == null) return false;

            //Access the dialog in order to save on a directory - allow user to point
            SaveFileDialog saveDialog = new SaveFileDialog { Filter = "N64 MPK Files|*.mpk" };
            string path = "";
            if (saveDialog.ShowDialog() == DialogResult.OK)
                path = saveDialog.FileName;

            if (path == "")
                return false;

            // Creates and closes an empty file when the path does not exist yet, then writes the
            // whole array over it.
            if (!File.Exists(path))
                File.Create(path).Close();

            File.WriteAllBytes(path, data);
            return true;
        }

        public bool IsAttachedSourceVisible()
        {
            // False once the second side has been attached by AttachedSecondSource.
            return AttachedSource.Visible;
        }

        //Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The left combo handles SelectedIndexChanged and the right one SelectionChangeCommitted.
        /// Both Re/Load buttons share Load_Click and both combos share SelectedIndexChanged, which
        /// tell the sides apart by the Name "Group_left", so the group names set here must stay as
        /// they are.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(memManager));
            LoadFrom_right = new ComboBox();
            LoadingData_left = new Label();
            Format_left = new Button();
            Title_left = new Label();
            Code_left = new Label();
            Country_left = new Label();
            Publisher_left = new Label();
            Group_left = new GroupBox();
            Loaded_left = new Label();
            SaveFile_left = new Button();
            SavePort_left = new Button();
            LoadFrom_left = new ComboBox();
            Loader_left = new PictureBox();
            Load_left = new Button();
            Load_right = new Button();
            Format_right = new Button();
            Title_right = new Label();
            Country_right = new Label();
            Code_right = new Label();
            Publisher_right = new Label();
            Group_right = new GroupBox();
            Loaded_right = new Label();
            SaveFile_right = new Button();
            SavePort_right = new Button();
            LoadingData_right = new Label();
            Loader_right = new PictureBox();
            AttachedSource = new Button();
            n64 = new PictureBox();
            dc = new PictureBox();
            gc = new PictureBox();
            Graphic = new PictureBox();
            unknown = new PictureBox();
            Group_left.SuspendLayout();
            ((ISupportInitialize)Loader_left).BeginInit();
            Group_right.SuspendLayout();
            ((ISupportInitialize)Loader_right).BeginInit();
            ((ISupportInitialize)n64).BeginInit();
            ((ISupportInitialize)dc).BeginInit();
            ((ISupportInitialize)gc).BeginInit();
            ((ISupportInitialize)Graphic).BeginInit();
            ((ISupportInitialize)unknown).BeginInit();
            SuspendLayout();
            // 
            // LoadFrom_right
            // 
            LoadFrom_right.FormattingEnabled = true;
            LoadFrom_right.Location = new System.Drawing.Point(143, 23);
            LoadFrom_right.Name = "LoadFrom_right";
            LoadFrom_right.Size = new System.Drawing.Size(156, 21);
            LoadFrom_right.TabIndex = 17;
            LoadFrom_right.SelectionChangeCommitted += SelectedIndexChanged;
            // 
            // LoadingData_left
            // 
            LoadingData_left.AutoSize = true;
            LoadingData_left.Location = new System.Drawing.Point(16, 379);
            LoadingData_left.Name = "LoadingData_left";
            LoadingData_left.Size = new System.Drawing.Size(16, 13);
            LoadingData_left.TabIndex = 13;
            LoadingData_left.Text = "...";
            // 
            // Format_left
            // 
            Format_left.Location = new System.Drawing.Point(142, 48);
            Format_left.Name = "Format_left";
            Format_left.Size = new System.Drawing.Size(75, 23);
            Format_left.TabIndex = 25;
            Format_left.Text = "Format";
            Format_left.UseVisualStyleBackColor = true;
            Format_left.Click += Format_left_Click;
            // 
            // Title_left
            // 
            Title_left.AutoSize = true;
            Title_left.Location = new System.Drawing.Point(5, 7);
            Title_left.Name = "Title_left";
            Title_left.Size = new System.Drawing.Size(29, 13);
            Title_left.TabIndex = 23;
            Title_left.Text = "Title";
            // 
            // Code_left
            // 
            Code_left.AutoSize = true;
            Code_left.Location = new System.Drawing.Point(16, 29);
            Code_left.Name = "Code_left";
            Code_left.Size = new System.Drawing.Size(34, 13);
            Code_left.TabIndex = 22;
            Code_left.Text = "Code";
            // 
            // Country_left
            // 
            Country_left.AutoSize = true;
            Country_left.Location = new System.Drawing.Point(16, 47);
            Country_left.Name = "Country_left";
            Country_left.Size = new System.Drawing.Size(44, 13);
            Country_left.TabIndex = 19;
            Country_left.Text = "Region";
            // 
            // Publisher_left
            // 
            Publisher_left.AutoSize = true;
            Publisher_left.Location = new System.Drawing.Point(16, 65);
            Publisher_left.Name = "Publisher_left";
            Publisher_left.Size = new System.Drawing.Size(55, 13);
            Publisher_left.TabIndex = 20;
            Publisher_left.Text = "Publisher";
            // 
            // Group_left
            // 
            Group_left.BackColor = System.Drawing.Color.White;
            Group_left.Controls.Add(Loaded_left);
            Group_left.Controls.Add(SaveFile_left);
            Group_left.Controls.Add(SavePort_left);
            Group_left.Controls.Add(LoadingData_left);
            Group_left.Controls.Add(LoadFrom_left);
            Group_left.Controls.Add(Loader_left);
            Group_left.Controls.Add(Load_left);
            Group_left.Controls.Add(Format_left);
            Group_left.Controls.Add(Title_left);
            Group_left.Controls.Add(Publisher_left);
            Group_left.Controls.Add(Code_left);
            Group_left.Controls.Add(Country_left);
            Group_left.Location = new System.Drawing.Point(23, 204);
            Group_left.Name = "Group_left";
            Group_left.Size = new System.Drawing.Size(322, 486);
            Group_left.TabIndex = 13;
            Group_left.TabStop = false;
            // 
            // Loaded_left
            // 
            Loaded_left.AutoSize = true;
            Loaded_left.Location = new System.Drawing.Point(187, 90);
            Loaded_left.Name = "Loaded_left";
            Loaded_left.Size = new System.Drawing.Size(16, 13);
            Loaded_left.TabIndex = 30;
            Loaded_left.Text = "...";
            // 
            // SaveFile_left
            // 
            SaveFile_left.Location = new System.Drawing.Point(99, 85);
            SaveFile_left.Name = "SaveFile_left";
            SaveFile_left.Size = new System.Drawing.Size(82, 23);
            SaveFile_left.TabIndex = 29;
            SaveFile_left.Text = "Save To File";
            SaveFile_left.UseVisualStyleBackColor = true;
            SaveFile_left.Click += SaveFile_left_Click;
            // 
            // SavePort_left
            // 
            SavePort_left.Location = new System.Drawing.Point(11, 85);
            SavePort_left.Name = "SavePort_left";
            SavePort_left.Size = new System.Drawing.Size(82, 23);
            SavePort_left.TabIndex = 28;
            SavePort_left.Text = "Write To Port";
            SavePort_left.UseVisualStyleBackColor = true;
            SavePort_left.Click += SavePort_left_Click;
            // 
            // LoadFrom_left
            // 
            LoadFrom_left.FormattingEnabled = true;
            LoadFrom_left.Location = new System.Drawing.Point(142, 21);
            LoadFrom_left.Name = "LoadFrom_left";
            LoadFrom_left.Size = new System.Drawing.Size(156, 21);
            LoadFrom_left.TabIndex = 27;
            LoadFrom_left.SelectedIndexChanged += SelectedIndexChanged;
            // 
            // Loader_left
            // 
            Loader_left.Image = Resources.loading;
            Loader_left.InitialImage = ((System.Drawing.Image)(resources.GetObject("Loader_left.InitialImage")));
            Loader_left.Location = new System.Drawing.Point(79, 264);
            Loader_left.Name = "Loader_left";
            Loader_left.Size = new System.Drawing.Size(208, 141);
            Loader_left.TabIndex = 2;
            Loader_left.TabStop = false;
            Loader_left.Text = "...";
            // 
            // Load_left
            // 
            Load_left.Location = new System.Drawing.Point(223, 48);
            Load_left.Name = "Load_left";
            Load_left.Size = new System.Drawing.Size(75, 23);
            Load_left.TabIndex = 26;
            Load_left.Text = "Re/Load";
            Load_left.UseVisualStyleBackColor = true;
            Load_left.Click += Load_Click;
            // 
            // Load_right
            // 
            Load_right.Location = new System.Drawing.Point(224, 52);
            Load_right.Name = "Load_right";
            Load_right.Size = new System.Drawing.Size(75, 23);
            Load_right.TabIndex = 34;
            Load_right.Text = "Re/Load";
            Load_right.UseVisualStyleBackColor = true;
            Load_right.Click += Load_Click;
            // 
            // Format_right
            // 
            Format_right.Location = new System.Drawing.Point(143, 52);
            Format_right.Name = "Format_right";
            Format_right.Size = new System.Drawing.Size(75, 23);
            Format_right.TabIndex = 33;
            Format_right.Text = "Format";
            Format_right.UseVisualStyleBackColor = true;
            Format_right.Click += Format_right_Click;
            // 
            // Title_right
            // 
            Title_right.AutoSize = true;
            Title_right.Location = new System.Drawing.Point(6, 10);
            Title_right.Name = "Title_right";
            Title_right.Size = new System.Drawing.Size(29, 13);
            Title_right.TabIndex = 31;
            Title_right.Text = "Title";
            // 
            // Country_right
            // 
            Country_right.AutoSize = true;
            Country_right.Location = new System.Drawing.Point(21, 47);
            Country_right.Name = "Country_right";
            Country_right.Size = new System.Drawing.Size(44, 13);
            Country_right.TabIndex = 28;
            Country_right.Text = "Region";
            // 
            // Code_right
            // 
            Code_right.AutoSize = true;
            Code_right.Location = new System.Drawing.Point(21, 29);
            Code_right.Name = "Code_right";
            Code_right.Size = new System.Drawing.Size(34, 13);
            Code_right.TabIndex = 30;
            Code_right.Text = "Code";
            // 
            // Publisher_right
            // 
            Publisher_right.AutoSize = true;
            Publisher_right.Location = new System.Drawing.Point(21, 65);
            Publisher_right.Name = "Publisher_right";
            Publisher_right.Size = new System.Drawing.Size(55, 13);
            Publisher_right.TabIndex = 28;
            Publisher_right.Text = "Publisher";
            // 
            // Group_right
            // 
            Group_right.BackColor = System.Drawing.Color.White;
            Group_right.Controls.Add(Loaded_right);
            Group_right.Controls.Add(SaveFile_right);
            Group_right.Controls.Add(SavePort_right);
            Group_right.Controls.Add(LoadingData_right);
            Group_right.Controls.Add(Loader_right);
            Group_right.Controls.Add(Load_right);
            Group_right.Controls.Add(Format_right);
            Group_right.Controls.Add(Title_right);
            Group_right.Controls.Add(Country_right);
            Group_right.Controls.Add(Code_right);
            Group_right.Controls.Add(Publisher_right);
            Group_right.Controls.Add(LoadFrom_right);
            Group_right.Location = new System.Drawing.Point(351, 204);
            Group_right.Name = "Group_right";
            Group_right.Size = new System.Drawing.Size(322, 486);
            Group_right.TabIndex = 14;
            Group_right.TabStop = false;
            // 
            // Loaded_right
            // 
            Loaded_right.AutoSize = true;
            Loaded_right.Location = new System.Drawing.Point(188, 89);
            Loaded_right.Name = "Loaded_right";
            Loaded_right.Size = new System.Drawing.Size(16, 13);
            Loaded_right.TabIndex = 31;
            Loaded_right.Text = "...";
            // 
            // SaveFile_right
            // 
            SaveFile_right.Location = new System.Drawing.Point(98, 85);
            SaveFile_right.Name = "SaveFile_right";
            SaveFile_right.Size = new System.Drawing.Size(82, 23);
            SaveFile_right.TabIndex = 31;
            SaveFile_right.Text = "Save To File";
            SaveFile_right.UseVisualStyleBackColor = true;
            SaveFile_right.Click += SaveFile_right_Click;
            // 
            // SavePort_right
            // 
            SavePort_right.Location = new System.Drawing.Point(10, 85);
            SavePort_right.Name = "SavePort_right";
            SavePort_right.Size = new System.Drawing.Size(82, 23);
            SavePort_right.TabIndex = 30;
            SavePort_right.Text = "Write To Port";
            SavePort_right.UseVisualStyleBackColor = true;
            SavePort_right.Click += SavePort_right_Click;
            // 
            // LoadingData_right
            // 
            LoadingData_right.AutoSize = true;
            LoadingData_right.Location = new System.Drawing.Point(21, 379);
            LoadingData_right.Name = "LoadingData_right";
            LoadingData_right.Size = new System.Drawing.Size(16, 13);
            LoadingData_right.TabIndex = 37;
            LoadingData_right.Text = "...";
            // 
            // Loader_right
            // 
            Loader_right.Image = Resources.loading;
            Loader_right.InitialImage = null;
            Loader_right.Location = new System.Drawing.Point(75, 264);
            Loader_right.Name = "Loader_right";
            Loader_right.Size = new System.Drawing.Size(209, 141);
            Loader_right.TabIndex = 35;
            Loader_right.TabStop = false;
            Loader_right.Text = "...";
            // 
            // AttachedSource
            // 
            AttachedSource.Location = new System.Drawing.Point(375, 298);
            AttachedSource.Name = "AttachedSource";
            AttachedSource.Size = new System.Drawing.Size(260, 47);
            AttachedSource.TabIndex = 20;
            AttachedSource.Text = "Attach Another Source";
            AttachedSource.UseVisualStyleBackColor = true;
            AttachedSource.Click += AttachedSecondSource;
            // 
            // n64
            // 
            n64.Image = ((System.Drawing.Image)(resources.GetObject("n64.Image")));
            n64.InitialImage = ((System.Drawing.Image)(resources.GetObject("n64.InitialImage")));
            n64.Location = new System.Drawing.Point(12, 23);
            n64.Name = "n64";
            n64.Size = new System.Drawing.Size(218, 161);
            n64.SizeMode = PictureBoxSizeMode.Zoom;
            n64.TabIndex = 4;
            n64.TabStop = false;
            // 
            // dc
            // 
            dc.Image = ((System.Drawing.Image)(resources.GetObject("dc.Image")));
            dc.InitialImage = ((System.Drawing.Image)(resources.GetObject("dc.InitialImage")));
            dc.Location = new System.Drawing.Point(12, 23);
            dc.Name = "dc";
            dc.Size = new System.Drawing.Size(218, 161);
            dc.SizeMode = PictureBoxSizeMode.Zoom;
            dc.TabIndex = 3;
            dc.TabStop = false;
            // 
            // gc
            // 
            gc.Image = ((System.Drawing.Image)(resources.GetObject("gc.Image")));
            gc.InitialImage = ((System.Drawing.Image)(resources.GetObject("gc.InitialImage")));
            gc.Location = new System.Drawing.Point(12, 23);
            gc.Name = "gc";
            gc.Size = new System.Drawing.Size(218, 161);
            gc.SizeMode = PictureBoxSizeMode.StretchImage;
            gc.TabIndex = 2;
            gc.TabStop = false;
            // 
            // Graphic
            // 
            Graphic.Image = ((System.Drawing.Image)(resources.GetObject("Graphic.Image")));
            Graphic.InitialImage = ((System.Drawing.Image)(resources.GetObject("Graphic.InitialImage")));
            Graphic.Location = new System.Drawing.Point(248, 23);
            Graphic.Name = "Graphic";
            Graphic.Size = new System.Drawing.Size(419, 161);
            Graphic.TabIndex = 0;
            Graphic.TabStop = false;
            // 
            // unknown
            // 
            unknown.Image = ((System.Drawing.Image)(resources.GetObject("unknown.Image")));
            unknown.InitialImage = ((System.Drawing.Image)(resources.GetObject("unknown.InitialImage")));
            unknown.Location = new System.Drawing.Point(12, 23);
            unknown.Name = "unknown";
            unknown.Size = new System.Drawing.Size(218, 161);
            unknown.SizeMode = PictureBoxSizeMode.Zoom;
            unknown.TabIndex = 11;
            unknown.TabStop = false;
            // 
            // memManager
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(694, 797);
            Controls.Add(AttachedSource);
            Controls.Add(Group_right);
            Controls.Add(Group_left);
            Controls.Add(unknown);
            Controls.Add(n64);
            Controls.Add(dc);
            Controls.Add(gc);
            Controls.Add(Graphic);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "memManager";
            Text = "Memory Card Manager";
            FormClosing += memManager_FormClosing;
            Group_left.ResumeLayout(false);
            Group_left.PerformLayout();
            ((ISupportInitialize)Loader_left).EndInit();
            Group_right.ResumeLayout(false);
            Group_right.PerformLayout();
            ((ISupportInitialize)Loader_right).EndInit();
            ((ISupportInitialize)n64).EndInit();
            ((ISupportInitialize)dc).EndInit();
            ((ISupportInitialize)gc).EndInit();
            ((ISupportInitialize)Graphic).EndInit();
            ((ISupportInitialize)unknown).EndInit();
            ResumeLayout(false);

        }
    }
}
