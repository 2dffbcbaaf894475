/*
 * Wires the main form's per-port buttons to the four device fields alreNia1..alreNia4. A click can
 * open a helper window bound to one port, send a fixed rumble command, reset the port or set its
 * modes. mapperCode builds the button-mapping window and fills its 24 combo boxes from remembered
 * indexes or EEPROM bytes 17..40. It also loads named presets from mappings.cfg and attaches
 * handlers that append presets to that file or write the mapping to the device. portScanner runs
 * from the ps timer started by the auto-set wizard, collects one device per player and then
 * reassigns all four, while readHexFile and readHex parse an Intel HEX image and flash it to a
 * chosen port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Drawing;

namespace ZALRANIX
{
    public partial class Form1 : System.Windows.Forms.Form
    {
		#region BUTTON CONTROLS
		/// <summary>
		/// The window is given the port-4 device before Show, so it opens already bound to that
		/// port.
		/// </summary>
		private void talk4_Click(object sender, System.EventArgs e){
			talk pT = new talk();
			pT.setDevice (alreNia4);
			pT.Show ();
		}
		/// <summary>
		/// Each click creates a new psx window and shows it modelessly, so several can be open for
		/// the same port at once.
		/// </summary>
		private void psx1_Click(object sender, System.EventArgs e)
		{
			psx pX = new psx();
			pX.setDevice (alreNia1);
			pX.Show ();
		}
		private void psx2_Click(object sender, System.EventArgs e)
		{
			psx pX = new psx();
			pX.setDevice (alreNia2);
			pX.Show ();
		}
		private void psx3_Click(object sender, System.EventArgs e)
		{
			psx pX = new psx();
			pX.setDevice (alreNia3);
			pX.Show ();
		}
		private void psx4_Click(object sender, System.EventArgs e)
		{
			psx pX = new psx();
			pX.setDevice (alreNia4);
			pX.Show ();
		}
		/// <summary>
		/// Each port's jolt button sends the same five fixed arguments to sendRumble; only the
		/// target device differs.
		/// </summary>
		private void SendJolt1_Click(object sender, System.EventArgs e){
			alreNia1.sendRumble (4,2,255,200,0);
		}
		private void sendJolt2_Click(object sender, System.EventArgs e){
			alreNia2.sendRumble (4,2,255,200,0);
		}
		private void sendJolt3_Click(object sender, System.EventArgs e){
			alreNia3.sendRumble (4,2,255,200,0);
		}
		private void sendJolt4_Click(object sender, System.EventArgs e){
			alreNia4.sendRumble (4,2,255,200,0);
		}
		/// <summary>
		/// The first argument is the port whose card is handled, and all four devices follow in
		/// port order. Nothing here calls Show on the manager.
		/// </summary>
		private void memcard1_Click(object sender, System.EventArgs e){
		
			memManager mc = new memManager ();
			mc.setDevice (alreNia1, alreNia1, alreNia2, alreNia3, alreNia4);
		}
		private void memcard2_Click(object sender, System.EventArgs e){

			memManager mc = new memManager ();
			mc.setDevice (alreNia2, alreNia1, alreNia2, alreNia3, alreNia4);
		}
		private void memcard3_Click(object sender, System.EventArgs e){

			memManager mc = new memManager ();
			mc.setDevice (alreNia3, alreNia1, alreNia2, alreNia3, alreNia4);
		}
		private void memcard4_Click(object sender, System.EventArgs e){

			memManager mc = new memManager ();
			mc.setDevice (alreNia4, alreNia1, alreNia2, alreNia3, alreNia4);
		}
		private void mapper1_Click(object sender, System.EventArgs e){
			mapperCode (1);
		}
		private void mapper2_Click(object sender, System.EventArgs e){
			mapperCode (2);
		}
		private void mapper3_Click(object sender, System.EventArgs e){
			mapperCode (3);
		}
		private void mapper4_Click(object sender, System.EventArgs e){
			mapperCode (4);
		}
		private void mapperCode(int player){


			byte[] EEProm = null;
			byte[] mapperbuttons=null;
			mapper map=null;
			// Ports 1..3 pick their own version box and any other value gets FMinput4. Its first
			// character is parsed as the version digit further down.
			TextBox fm = player == 1 ? FMinput1 : player == 2 ? FMinput2 : player == 3 ? FMinput3 : FMinput4;

			#region GET MAP DATA

			if (player == 1) {
				// EEProm is read once here and used by both the initial fill and the preset match
				// below. The handlers attached later do not read it again.
				EEProm = alreNia1.getEEProm ();
				// mapperbuttons refers to the port's own array rather than a copy, so the save
				// handler's writes into it are still there the next time this window opens.
				mapperbuttons = mapperbuttons1;


				map = new mapper (this, alreNia1);

			}

			if (player == 2) {
				EEProm = alreNia2.getEEProm ();
				mapperbuttons = mapperbuttons2;

				map = new mapper (this, alreNia2);
			}

			if (player == 3) {
				EEProm = alreNia3.getEEProm ();
				mapperbuttons = mapperbuttons3;

				map = new mapper (this, alreNia3);
			}
			if (player == 4) {
				EEProm = alreNia4.getEEProm ();
				mapperbuttons = mapperbuttons4;

				map = new mapper (this, alreNia4);
			}
			#endregion
		
			#region initialization of variables


			ComboBox cb = null;
			// ck is the window's mappingSave checkbox. Its state chooses the fill source below,
			// and the save-to-device handler passes it to setMapper.
			CheckBox ck = (CheckBox)map.Controls.Find ("mappingSave", true).FirstOrDefault ();
	
				
			// The window is shown and Loader is called before any combo SelectedIndex is set. The
			// index assignments below need those lists to be filled already, or they throw.
			map.Show (this);
			map.Loader ();
			// Byte 16 equal to 1 checks the box. Any other value leaves it unchecked and the
			// remembered indexes are used instead.
			if (EEProm [16] == 1) {
				ck.Checked = true;
			} else {
				ck.Checked = false;
			}
			#endregion
			#region QSET MAPPERS

			// Unchecked: combo button i takes entry i-1 of the port's remembered array, for i from
			// 1 to 24.
			if (!ck.Checked) {
				for (int i = 1; i < 25; i++) {
					cb = (ComboBox)map.Controls.Find ("button" + i, true).FirstOrDefault ();
					cb.SelectedIndex = mapperbuttons [i - 1];
				}
			} else {
				info ("Reading mappers from eeprom");
				// Logs bytes 0..47, the same range readEEPROM displays, before decoding them.
				for (int y = 0; y < 48; y++) {

					info ("debug :" + EEProm [y]);
				}

				for (int i = 1; i < 25; i++) {
			
					info ("mapper :" + i + " set to (" + EEProm [i + 16] + " )");
					cb = (ComboBox)map.Controls.Find ("button" + i, true).FirstOrDefault ();
					// When this port's version starts with a digit above 2, a stored value
					// above 24 shows as the button's own index i. 255 shows as index 0. Anything
					// else is masked to 0..31 before use as a combo index.
					if (EEProm [i + 16] > 24 && int.Parse (fm.Text.Substring (0, 1)) > 2) {
						cb.SelectedIndex = i;
					} else if (EEProm [i + 16] == 255) {
						cb.SelectedIndex = 0;
					} else {
						// Combo button i reads byte i+16, so buttons 1..24 cover bytes 17..40.
						// With version digit 2, a stored 37 gives 37 & 0x1f = 5; with digit 3 it
						// would select index i instead.
						cb.SelectedIndex = EEProm [i + 16] & 0x1f;
					}
				}
			}
			#endregion
			#region MAPPER PRESETS

			try {
				info ("reading mapper file");
				// Any exception in this block, including a missing file, closes the window and
				// ends mapperCode, so none of the handlers below are attached.
				string[] lines = File.ReadAllLines ("mappings.cfg");
				ComboBox presets = (ComboBox)map.Controls.Find ("presets", true).FirstOrDefault ();

				// Only each line's first comma field, its name, goes into the list in file order,
				// so a list index equals the line index used at the match below.
				foreach (string sLine in lines) {	
					string[] dataSet=sLine.Split(',');
					presets.Items.Add (dataSet [0]);
				}
				// The preset change handler is attached only after this block, so this default
				// selection and the match below do not overwrite the combos just filled.
				presets.SelectedIndex = 0;

				if (EEProm [16] == 1) {
					// Rebuilds bytes 17..40 as a leading comma followed by 24 values, the same
					// form as a line's text from its first comma onward. If several lines match,
					// the last one wins.
					string xMapData = "";
					for (int x = 0; x < 24; x++) {
						xMapData = xMapData + "," + EEProm [x + 17];
					}
					for (int i = 0; i < lines.Count (); i++){
						// Substring from IndexOf(",") keeps the comma so it lines up with
						// xMapData. A line with no comma gives -1 and the resulting exception
						// lands in the catch.
						if (lines [i].Substring (lines[i].IndexOf (","))==xMapData) {
							presets.SelectedIndex = i;	
						}		
					}
				}
			} catch (Exception e) {
				mssg ("Please create or replace the missing file mappings.cgf.");
				map.Close ();
				return;
			}

			((ComboBox)map.Controls.Find ("presets", true).FirstOrDefault ()).SelectedIndexChanged += (_sender, _e) => {
			
				// Runs on each preset pick. It records the index in the port's mapperPreset field,
				// rereads mappings.cfg and loads the matching line's codes into the 24 combos.
				ComboBox presets = (ComboBox)map.Controls.Find ("presets", true).FirstOrDefault ();
			
				if (player == 1) {
					mapperPreset1 = presets.SelectedIndex;
				}
				if (player == 2) {
					mapperPreset2 = presets.SelectedIndex;
				}
				if (player == 3) {
					mapperPreset3 = presets.SelectedIndex;
				}
				if (player == 4) {
					mapperPreset4 = presets.SelectedIndex;
				}

				// The array is fresh on each pick, so if no line name matches the selection, all
				// 24 combos get index 0.
				int[] presetCodes = new int[24];

				try {
					info ("Populating presets");
					// The file is reread on every pick, so lines appended by the save handler are
					// found without reopening the window.
					string[] lines = File.ReadAllLines ("mappings.cfg");

					foreach (string sLine in lines) {					
						string[] dataSet=sLine.Split(',');
						// Lines are matched on name. Values beyond the 24th would overflow presetCodes,
						// and missing ones stay 0.
						if (dataSet [0] == presets.SelectedItem.ToString ()) {					
							for (int i = 1; i < dataSet.Length; i++) {
								// Codes are parsed with the invariant culture and used directly as
								// combo indexes in the loop below.
								presetCodes [i - 1] = int.Parse (dataSet [i], System.Globalization.CultureInfo.InvariantCulture);
							}
						}
					}

				} catch (Exception ex2) {
					mssg ("Please create or replace the missing or damaged file mappings.cfg");
					// On a read or parse failure the return comes before the combo loop, so the
					// current selections stay as they were.
					return;
				}
			
				for (int i = 1; i < 25; i++) {
					cb = (ComboBox)map.Controls.Find ("button" + i, true).FirstOrDefault ();
					cb.SelectedIndex = presetCodes [i - 1];
				}
				return;
			};
			#endregion



			#region savemapper


			// Appends the current 24 selections to mappings.cfg as a new line named from
			// mapperName and adds that name to the preset list. An empty name stops before the
			// file is touched.
			map.Controls.Find ("mapperSave", true).FirstOrDefault ().Click += (_sender, _e) => {
				if (map.Controls.Find ("mapperName", true).FirstOrDefault ().Text == "") {
					MessageBox.Show ("Please type in a save name");
					return;
				}
				try{
					// The existing file is read first so the rewrite below keeps every earlier
					// line. If the file is missing, control goes to the catch and nothing is
					// written.
					string[] lines = File.ReadAllLines ("mappings.cfg");

					info ("Saving to mapper file");
					string line = map.Controls.Find ("mapperName", true).FirstOrDefault().Text + ",";
					// Each item's text after its first seven characters becomes the code. The
					// suffixes "p", "own", "eft" and "ight" become 25..28 and "ing" becomes 0. Any
					// other suffix is written as it stands, and the preset handler later parses it
					// with int.Parse.
					for (int i = 1; i < 25; i++) {
						Console.WriteLine(cb.SelectedItem.ToString().Substring(7));
						cb = (ComboBox)map.Controls.Find ("button" + i, true).FirstOrDefault ();
						if (cb.SelectedItem.ToString().Substring(7) == "p") {
							line+="25,";
						}
						else if (cb.SelectedItem.ToString().Substring(7) == "own") {
							line+="26,";
						}
						else if (cb.SelectedItem.ToString().Substring(7) == "eft") {
							line+="27,";
						}
						else if (cb.SelectedItem.ToString().Substring(7) == "ight") {
							line+="28,";
						}
						else if (cb.SelectedItem.ToString().Substring(7) == "ing") {
							line+="0,";
						}
						else {              
							line = line + cb.SelectedItem.ToString().Substring(7) + ",";
						}
					}	

					// Drops the trailing comma so the line is the name followed by 24
					// comma-separated codes.
					line = line.Remove(line.Length-1);


					// Names are not checked for duplicates. The preset handler loads every line
					// with the chosen name in file order, so the newest copy wins.
					Array.Resize(ref lines, lines.Length + 1);
					lines [lines.Length - 1] = line;
					// StreamWriter truncates the file on open, which is why the whole array, old
					// lines plus the new one, is written back.
					var file = new StreamWriter ("mappings.cfg");

					var sb = new StringBuilder ();
					for (int l = 0; l < lines.Length; l++) {			
						sb.Append (lines [l]);
						// The last line gets no newline before WriteLine adds one.
						if (l != lines.Length - 1) {
							sb.Append ("\n");
						}					
					}

					file.WriteLine (sb.ToString ());
					file.Close ();

					((ComboBox)map.Controls.Find ("presets", true).FirstOrDefault()).Items.Add (map.Controls.Find ("mapperName", true).FirstOrDefault().Text);

				} catch (Exception ey) {
					mssg ("Please create or replace the missing file mappings.cgf");
				}
				return;
			};
			#endregion
			
			#region SAVE TO DEVICE

			// Copies the 24 combo indexes into mb and the port's remembered array, sends mb to the
			// device with ck's state, and then sets the port's forced ID depending on the preset.
			map.Controls.Find ("SaveMappings", true).FirstOrDefault ().Click += (_sender, _e) => {
				info ("Saving mappings to device :" + player);

				// mb has 25 bytes, but only the first 24 are filled, so the last byte stays 0.
				byte[] mb = new byte[25];
				for (int i = 1; i < 25; i++) {
					cb = (ComboBox)map.Controls.Find ("button" + i, true).FirstOrDefault ();
					info ("mapper :" + (i - 1) + " set to " + cb.SelectedIndex);
					// The remembered array is written before the version check, so a refused save
					// still updates it up to and including the refused entry.
					mapperbuttons [i - 1] = mb [i - 1] = (byte)cb.SelectedIndex;
					// Codes 25..28 are refused when this port's version starts above 2.
					// The return stops the whole save, so no partial mapping is written.
					if (int.Parse (fm.Text.Substring (0, 1)) > 2 && mb [i - 1] == 25) {
						mb [i - 1] = 0;
						MessageBox.Show ("D-PAD remapping is not supported in 3.0");
						return;
					}
					if (int.Parse (fm.Text.Substring (0, 1)) > 2 && mb [i - 1] == 26) {
						mb [i - 1] = 0;
						MessageBox.Show ("D-PAD remapping is not supported in 3.0");
						return;
					}
					if (int.Parse (fm.Text.Substring (0, 1)) > 2 && mb [i - 1] == 27) {
						mb [i - 1] = 0;
						MessageBox.Show ("D-PAD remapping is not supported in 3.0");
						return;
					}
					if (int.Parse (fm.Text.Substring (0, 1)) > 2 && mb [i - 1] == 28) {
						mb [i - 1] = 0;
						MessageBox.Show ("D-PAD remapping is not supported in 3.0");
						return;
					}
				}
				info ("Saving now....");
				if (player == 1) {
					alreNia1.setMapper (mb,ck.Checked);
				}
				if (player == 2) {
					alreNia2.setMapper (mb,ck.Checked);
				}
				if (player == 3) {
					alreNia3.setMapper (mb,ck.Checked);
				}
				if (player == 4) {
					alreNia4.setMapper (mb,ck.Checked);
				}
				// A preset whose name contains "android" forces ID 14 on this port, but only when
				// device storage is checked. Otherwise the forced ID 0 is sent to this port.
				if (((ComboBox)map.Controls.Find ("presets", true).FirstOrDefault ()).SelectedItem.ToString ().ToLower ().Contains ("android") && ck.Checked) {
					
					if (player == 1) {
						alreNia1.setForcedID (14, 1, false);
					}
					if (player == 2) {
						alreNia2.setForcedID (14, 1, false);
					}
					if (player == 3) {
						alreNia3.setForcedID (14, 1, false);
					}
					if (player == 4) {
						alreNia4.setForcedID (14, 1, false);
					}

				} else {
					port (player).setForcedID (0, 1, false);
				}
				info ("saved");
				return;
			};
			#endregion
		}
		private void eeprom1_Click(object sender, System.EventArgs e)
		{
			readEEPROM (1);
		}
		private void eeprom2_Click(object sender, System.EventArgs e)
		{

			readEEPROM (2);
		}
		private void eeprom3_Click(object sender, System.EventArgs e)
		{

			readEEPROM (3);
		}
		private void eeprom4_Click(object sender, System.EventArgs e)
		{

			readEEPROM (4);
		}
		/// <summary>
		/// Opens an EEPROM window and fills label1..label48 with bytes 0..47 of the chosen port as
		/// two-digit hex. For example, 10 shows as 0x0A and 200 as 0xC8.
		/// </summary>
		private void readEEPROM(int player){

			EEPROM ep = new EEPROM ();
			ep.Show (this);
			Label l = null;

			byte[] EEProm = null;

			if (player == 1) {
				EEProm = alreNia1.getEEProm ();
			}
			if (player == 2) {
				EEProm = alreNia2.getEEProm ();
			}
			if (player == 3) {
				EEProm = alreNia3.getEEProm ();
			}
			if (player == 4) {
				EEProm = alreNia4.getEEProm ();
			}

			for (int i = 0; i < 48; i++) {
				l = (Label)ep.Controls.Find ("label" + (i + 1), true).FirstOrDefault ();

				// ToString("X") drops leading zeros, so values below 16 get an explicit 0 to keep
				// two digits.
				if (EEProm [i] < 16) {
					l.Text = "0x0" + EEProm [i].ToString ("X");
				} else {
					l.Text = "0x" + EEProm [i].ToString ("X");
				}
			}
		}
		private void reset1_Click(object sender, System.EventArgs e)
		{
			alreNia1.reset ();
		}
		private void reset2_Click(object sender, System.EventArgs e)
		{
			alreNia2.reset ();
		}
		private void reset3_Click(object sender, System.EventArgs e)
		{
			alreNia3.reset ();
		}
		private void reset4_Click(object sender, System.EventArgs e)
		{
			alreNia4.reset ();
		}
		private void e_save_1_Click(object sender, System.EventArgs e)
		{
			// Save and reset both call setModes with 255 first. Save passes 1, and reset passes 2
			// and then calls init for that port.
			alreNia1.setModes (255, 1);
		}
		private void e_reset_1_Click(object sender, System.EventArgs e)
		{
			alreNia1.setModes (255, 2);
			init (1);

		}
		private void e_save_2_Click(object sender, System.EventArgs e)
		{
			alreNia2.setModes (255, 1);
		}
		private void e_reset_2_Click(object sender, System.EventArgs e)
		{
			alreNia2.setModes (255, 2);
			init (2);

		}
		private void e_save_3_Click(object sender, System.EventArgs e)
		{
			alreNia3.setModes (255, 1);
		}
		private void e_reset_3_Click(object sender, System.EventArgs e)
		{
			alreNia3.setModes (255, 2);
			init (3);

		}
		private void e_save_4_Click(object sender, System.EventArgs e)
		{
			alreNia4.setModes (255, 1);
		}
		private void e_reset_4_Click(object sender, System.EventArgs e)
		{
			alreNia4.setModes (255, 2);
			init (4);

		}
        /// <summary>
        /// Tick handler of ps during the wizard. psReady gates each tick and is cleared after a
        /// device is captured, so later ticks do nothing until it is set again. For psPlayer 1..4
        /// it turns that player's box green and stores marked once it is non-null; at 5 it
        /// reassigns the four collected devices.
        /// </summary>
        private void portScanner(object sender, EventArgs e)
        {
     
            if (!psReady)
                return;

            // Any repeated entry, such as the same device picked for two players, stops the timer
            // and ends the wizard without changing a port.
            if (psPlayer==5) {
                //Ensure Array has 4 devices with different ports
                if (psPlayerSelection.Length != psPlayerSelection.Distinct().Count())
                {
                    ps.Stop();
                    psReady = false;
                    mssg(@"The wizard did not receive 4 unique ports, please try again.");
                    return;
                }

                // The timer is stopped before reassignment, so no further ticks run this handler.
                ps.Stop();
                System.Threading.Thread.Sleep(500);
                this.info("Re-assigning players ports");

                info pleaseWait = setInfoBox(@"Configuring Ports, please wait...");


            // Each setPlayer is followed by a 4-second blocking sleep and an Update to repaint, so
            // the four steps take at least 16 seconds.
            psPlayerSelection[1].setPlayer (1,1);
                    System.Threading.Thread.Sleep (4000);
                this.Update();

                psPlayerSelection[2].setPlayer (2,1);
                    System.Threading.Thread.Sleep (4000);
                this.Update();

                psPlayerSelection[3].setPlayer (3,1);
                    System.Threading.Thread.Sleep (4000);
                this.Update();

                psPlayerSelection[4].setPlayer (4,1);
                    System.Threading.Thread.Sleep (4000);
                this.Update();

                // The device fields are recreated after reassignment, and each getInfo array is
                // cloned into its pN field before populateInfo runs for that port.
                alreNia1 = new ALRENIA (this, 1);
                p1Data = (byte[])alreNia1.getInfo().Clone();
                populateInfo (1);

                alreNia2 = new ALRENIA (this, 2);
                p2Data=(byte[])alreNia2.getInfo().Clone();
                populateInfo (2);

                alreNia3 = new ALRENIA (this, 3);
                p3Data=(byte[])alreNia3.getInfo().Clone();
                populateInfo (3);

                alreNia4 = new ALRENIA (this, 4);
                p4Data=(byte[])alreNia4.getInfo().Clone();
                populateInfo (4);

                pleaseWait.Close();
                return;
            }

            info("waiting for port :" + psPlayer);
            this.info("Wating for player: " + psPlayer + " reset...");
            if (psPlayer == 1)
            {
                fpgb1.BackColor = Color.Green;
            }
            if (psPlayer == 2)
            {
                fpgb2.BackColor = Color.Green;
            }
            if (psPlayer == 3)
            {
                fpgb3.BackColor = Color.Green;
            }
            if (psPlayer == 4)
            {
                fpgb4.BackColor = Color.Green;
            }
            // marked is not set in this handler. Until it is non-null, the player's box stays
            // green and psPlayer does not advance.
            if (marked != null)
            {

                psPlayerSelection[psPlayer] = marked;
                psPlayer++;
                psReady = false;
                return;           
            }      
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Escape stops ps at any point, whichever scan handler is attached. psPlayer and
                // psReady are left as they are, and the key still reaches base handling.
                ps.Stop();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
		#endregion

		#region SUB-MENU CONTROLS
        private void autoSetPlayersToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("This wizard will flash each player port one by one. When the port flashes, just press the reset button for the port you wish to use for that player. It is recommended to detach all controllers and reset the device when using this feature. Reconfiguring and reset USB devices can be tempermental in the OS, so make sure to follow the directions carefully. You may cancel at anytime by pressing ESCAPE. \n\nWould you like to continue?", @"Confirm!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            psPlayerSelection[1] = null;
            psPlayerSelection[2] = null;
            psPlayerSelection[3] = null;
            psPlayerSelection[4] = null;

            // The timer ticks once a second. Slots 1..4 are cleared so a run never reuses ports
            // from an earlier one, and the timer carries this run's handler alone.
            ps.Tick -= new EventHandler(portScanner);
            ps.Tick -= new EventHandler(singlePortScanner);
            ps.Tick += new EventHandler(portScanner);
            ps.Interval = 1000;
            ps.Start();
            // psPlayer starts at 1 with psReady true, so the first tick after a second handles
            // player 1.
            psPlayer = 1;
            psReady = true;
        }
		private void updatesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Process.Start ("https://www.gamepad-adapter.example/downloads/");
		}	
		private void aboutToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			About a=new About();
			// Every occurrence of the fixed year in the about text is extended into a range ending
			// at today's year.
			a.textBox1.Text=a.textBox1.Text.Replace ("2017","2017-"+DateTime.Today.ToString ("yyyy"));
			a.Show ();
		}
		private void homePageToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Process.Start("https://www.gamepad-adapter.example/pages/manual");
		}
		private void playDocumentationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Process.Start("https://www.gamepad-adapter.example/support/");
		}
		private void onlineAPIManualToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Process.Start("https://docs.google.com/document/d/DOCUMENT_ID/edit?usp=sharing");
		}
		#endregion

		#region MISC EVENT-HANDLERS

		/// <summary>
		/// Tick of destroyTextTip. It clears the info text and stops the timer only once the cursor
		/// has moved on both axes from the stored position; moving along one axis alone keeps the
		/// text.
		/// </summary>
		private void destroyTip(Object sender, EventArgs e)
		{
			var x = Cursor.Position.X;
			var y = Cursor.Position.Y;

			if (x != last_x && y != last_y) {
				info("");
				destroyTextTip.Stop();
			}
		}

		/// <summary>
		/// Stores the cursor position that destroyTip compares against, then starts its timer.
		/// </summary>
		private async void InfoBoxTextChange(object sender, EventArgs e)
		{
			last_x = Cursor.Position.X;
			last_y = Cursor.Position.Y;
			destroyTextTip.Start();
		}
		/// <summary>
		/// Sets all four ports to player 1 with 2-second blocking pauses, at least 8 seconds in
		/// total, then hands over to reset.
		/// </summary>
		private void setAllTo1ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("This will set all ports back to player 1, continue?", "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) {
				return;
			}

			info pleaseWait = setInfoBox("Configuring Ports, please wait...");

			alreNia1.setPlayer(1,1);
			System.Threading.Thread.Sleep(2000);
			this.Update ();

			alreNia2.setPlayer(1,1);
			System.Threading.Thread.Sleep(2000);
			this.Update ();

			alreNia3.setPlayer(1,1);
			System.Threading.Thread.Sleep(2000);
			this.Update ();

			alreNia4.setPlayer(1,1);
			System.Threading.Thread.Sleep(2000);
			this.Update ();

			pleaseWait.Close();

			reset();
		}
		/// <summary>
		/// Polls once a second, up to 100 times, until all four device fields are non-null. If they
		/// are already set, the loop breaks after the first sleep with timer at 1.
		/// </summary>
		private void reset()

		{
			int timer=0;
			do {
				System.Threading.Thread.Sleep (1000);
				timer++;
				if (alreNia1 != null && alreNia2!=null && alreNia3!=null && alreNia4!=null) {
					break;
				}
			} while (timer != 100);

			// A timer value of 100 means every poll ran without a break, so the program exits with
			// code 1.
			if (timer == 100) {
				mssg ("Changes have been made. The API has not detected that all ports are back up. The API will now exit. Once closed, make sure all ports are back up and restart the API");
				Environment.Exit (1);
			
			} else if (MessageBox.Show ("Changes have been made. The API has detected all ports are back up and a restart is needed. Please verify all devices have restarted and/or finished installing before proceeding.\nRestart? (YES to restart NO to exit)", "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) {
				Environment.Exit (1);
			}
			// Reached on Yes: a new process of this executable starts, then this form closes.
			Process.Start (Application.ExecutablePath);
			Close ();
		 

		}
		private void helpForumsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			  Process.Start ("https://www.tapatalk.com/groups/example-forum/");
		}
		private void titleGB_Enter(object sender, System.EventArgs e)
		{

		}
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Ends the process directly with code 1 rather than closing the form.
			Environment.Exit (1);
		}

		private void errorBox_Click(object sender, System.EventArgs e)
		{
			// Shows the form's existing ErrorBox instance modally; clearnPortNames does the same
			// with RegBox.
			ErrorBox.ShowDialog ();
		}

		private void clearnPortNamesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			RegBox.ShowDialog ();
		}
		#endregion

		#region FIRMWARE UPDATER

		/// <summary>
		/// Each port's update button runs readHex and then calls init for that port on every path,
		/// including after a cancelled update.
		/// </summary>
		private void port1Update_Click_1(object sender, EventArgs e)
		{
			readHex (1);
			init (1);

		}

		private void port2Update_Click_1(object sender, EventArgs e)
		{
			readHex (2);
			init (2);

		}

		private void port3Update_Click_1(object sender, EventArgs e)
		{
			readHex (3);
			init (3);

		}

		private void port4Update_Click_1(object sender, EventArgs e)
		{
			readHex (4);
			init (4);

		}

		// Reads an Intel HEX file into a flash image (0xFF where no data record wrote); minaddress
		// and maxaddress bound its data records, maxaddress exclusive. readHex and recoverMenu
		// flash what it returns; a line that cannot be read is reported and null returned.
		public static byte[] readHexFile(string filename, out int minaddress, out int maxaddress){

			StreamReader file=new StreamReader(filename, Encoding.ASCII);

	
			// The image is 64 KiB plus 256 bytes, all preset to 0xFF. A 16-bit record address plus
			// up to 255 data bytes stays inside it: 65535 + 255 = 65790.
			byte[] filedata=new byte[65536+256];
			for (int i = 0; i < filedata.Length; i++) {
				filedata [i] = 0xff;
			}
			// minaddress starts past any reachable address and maxaddress at 0. With no data
			// records they are returned as 65792 and 0.
			minaddress=filedata.Length;
			maxaddress=0;
			int address=0;
			string line="";
			int checksum=0;
			int count, value, lineaddress, type;

			line = "init";

			try {
			while (!file.EndOfStream) {

				line = file.ReadLine ();
				checksum=0;
	
				// Fields are taken by fixed offsets: count at 1, address at 3, type at 7, data
				// from 9 and the checksum byte after the data.
				checksum+=count=Int32.Parse (line.Substring(1,2),System.Globalization.NumberStyles.HexNumber,System.Globalization.CultureInfo.InvariantCulture);

				// The address contributes its high byte plus the full value. Since the full value
				// differs from its low byte by a multiple of 256, the low 8 bits of the sum are
				// unaffected: 0x1234 adds 0x12 + 0x1234, which is 0x12 + 0x34 modulo 256.
				checksum+=(lineaddress = address =Int32.Parse(line.Substring(3,4),System.Globalization.NumberStyles.HexNumber,System.Globalization.CultureInfo.InvariantCulture))>>8;
				checksum+= lineaddress;

				checksum+=     type=Int32.Parse (line.Substring(7,2),System.Globalization.NumberStyles.HexNumber,System.Globalization.CultureInfo.InvariantCulture);
			
				// Only type 0 data records are stored. Every other type is skipped without
				// touching the image or the bounds.
				if (type!=0) {
					Console.WriteLine ("skipping");
				} else {
					for (int i = 0; i < count; i++)
					{
						checksum+=value=Int32.Parse(line.Substring(9+i*2,2),System.Globalization.NumberStyles.HexNumber,System.Globalization.CultureInfo.InvariantCulture);
						filedata[lineaddress++]=(byte)value;
					}
					checksum+=Int32.Parse(line.Substring(9+count*2,2),System.Globalization.NumberStyles.HexNumber);

					// A bad checksum only prints a warning. The record's bytes are already stored
					// and still count toward the bounds.
					if ((checksum&0xff)!=0) {
						Console.WriteLine("Warning: Checksum error between address "+address+" and "+lineaddress+"\n");
					}


					// address keeps the record's start and lineaddress has moved past its last
					// byte, so a 16-byte record at 0x0100 yields bounds 0x0100 and 0x0110.
					if (minaddress>address) {
						minaddress=address;
					}
					if (maxaddress<lineaddress) {
						maxaddress=lineaddress;
					}
				}
			}
			} catch (Exception) {
				// Any parse or substring failure, such as a short line, lands here. line still
				// holds "init" if the very first read failed.
				MessageBox.Show ("This is not a valid update file, this line could not be read: " + line);
				return null;
			} finally {
				// The finally block closes the reader on both the success and the failure return.
				file.Close ();
			}
			return filedata;
		}

		/// <summary>
		/// Marks the port's button as updating, reads the device's GPA flag, asks for a .hex file
		/// and flashes the parsed image. If the dialog is cancelled, filename stays empty,
		/// File.Exists is false, and control falls through to the cancellation message and init of
		/// every non-null port.
		/// </summary>
		private void readHex(int player){

			if (player == 1) {
				port1Update.Text = "Updating....\n Do not release button.";}
			if (player == 2) {
				port2Update.Text = "Updating....\n Do not release button.";}
			if (player == 3) {
				port3Update.Text = "Updating....\n Do not release button.";}
			if (player == 4) {
				port4Update.Text = "Updating....\n Do not release button.";}
			

			bool gpa = false;
			if (player == 1) {
				gpa = alreNia1.GPA;
			}
			if (player == 2) {
				gpa = alreNia2.GPA;
			}
			if (player == 3) {
				gpa = alreNia3.GPA;
			}
			if (player == 4) {
				gpa = alreNia4.GPA;
			}
			info ("Select update file for Port: " + player);

			OpenFileDialog fileDialog = new OpenFileDialog ();
			fileDialog.Filter = "Zalrovia-Box Firmware Updates|*.hex";
			string filename="";
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				filename = fileDialog.FileName;
			}
			this.Update ();
			
			if (File.Exists(filename)){
				
				// With GPA set and no "GPA" in the file name, answering No ends like a cancelled
				// dialog: every non-null port is reinitialised.
				if (gpa && !filename.Contains ("GPA") && MessageBox.Show("This does not look like a GPA file are you sure?", "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) {
						MessageBox.Show ("You canceled the update, release the button now, wait for the green box to change, then hit ok.");
						if (alreNia1 != null) {
							init (1);
						}
						if (alreNia2 != null) {
							init (2);
						}
						if (alreNia3 != null) {
							init (3);
						}
						if (alreNia4 != null) {
							init (4);
						}
						return;
				}

			int minaddress, maxaddress;
			byte[] filedata = readHexFile (filename, out minaddress, out maxaddress);
			// A file that cannot be read flashes nothing and ends as a cancelled update.
			if (filedata != null) {
					if (player == 1) {
						// update is called again for as long as it returns true, and each true
						// result resets the button text. A first result of false leaves the
						// Updating text in place.
						while (alreNia1.update (filedata, minaddress, maxaddress,null,null) == true) {
							port1Update.Text = "Update";
						}
					}
					if (player == 2) {
						while (alreNia2.update (filedata, minaddress, maxaddress,null,null) == true) {
							port2Update.Text = "Update";
						}
					}
					if (player == 3) {
						while (alreNia3.update (filedata, minaddress, maxaddress,null,null) == true) {
							port3Update.Text = "Update";
						}
					}
					if (player == 4) {
						while (alreNia4.update (filedata, minaddress, maxaddress,null,null) == true) {
							port4Update.Text = "Update";
						}
					}


				return;
			}
			}
						MessageBox.Show ("You canceled the update, release the button now, wait for the green box to change, then hit ok.");
						if (alreNia1 != null) {
							init (1);
						}
						if (alreNia2 != null) {
							init (2);
						}
						if (alreNia3 != null) {
							init (3);
						}
						if (alreNia4 != null) {
							init (4);
						}

		}
			
		#endregion

		#region ON HOVER MENU ITEMS
		/// <summary>
		/// Each hover handler writes a fixed help text for its port into InfoBox.
		/// </summary>
		private void pause1_MouseHover(object sender, EventArgs e)
		{
			InfoBox.Text = "Pause Port 1 outputs";
		}

		private void pause2_MouseHover(object sender, EventArgs e)
		{
			InfoBox.Text = "Pause Port 2 outputs";
		}

		private void pause3_MouseHover(object sender, EventArgs e)
		{
			InfoBox.Text = "Pause Port 3 outputs";
		}

		private void pause4_MouseHover(object sender, EventArgs e)
		{
			InfoBox.Text = "Pause Port 4 outputs";
		}

		private void stp1_MouseHover(object sender, EventArgs e)
		{
			InfoBox.Text = "Change player port for player 1";
		}

		private void stp2_MouseHover(object sender, EventArgs e)
		{
			InfoBox.Text = "Change player port for player 2";
		}

		private void stp3_MouseHover(object sender, EventArgs e)
		{
			InfoBox.Text = "Change player port for player 3";
		}

		private void stp4_MouseHover(object sender, EventArgs e)
		{
			InfoBox.Text = "Change player port for player 4";
		}
		#endregion
	}
}
