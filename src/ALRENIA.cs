using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using USBInterface;
using System.Threading;
using System.Drawing;

namespace ZALRANIX
{
    // main control class
    public class ALRENIA
    {
        // public operating modes
        public const Int32 NORMAL_POLL = 0;
        /// <summary>
        /// Modes 0 to 2 are the values kept by setPollMode and getPollMode; ACTIVE and NOT_ACTIVE
        /// are the values AUTO_PAUSE_STATE takes.
        /// </summary>
        public const Int32 CT_POLL = 1;
        public const Int32 NATIVE_POLL = 2;
        public const Int32 ACTIVE = 3;
        public const Int32 NOT_ACTIVE = 4;

        // poll states
        private bool USB_PAUSE_POLL_STATE=false;
        /// <summary>
        /// While this is set, controllerDataPoll drops incoming reports. Each get* request sets it
        /// before its feature report and clears it right after.
        /// </summary>
        private bool USB_INTERNAL_PAUSE_FLAG = false;
        private Int32 AUTO_PAUSE_STATE = NOT_ACTIVE;
        private Int32 USB_POLL_MODE = NORMAL_POLL;

        // button data buffers
        private Byte[] outputReportBuffer = new Byte[516];
        /// <summary>
        /// Replaced, not copied into, by each report that controllerDataPoll accepts. getButtonData
        /// returns this same reference.
        /// </summary>
        private Byte[] buttonReportBuffer = new Byte[16];
        /// <summary>
        /// Index 0 holds the player byte of the pressure reply. getPressureData returns indexes 1
        /// to 12 only.
        /// </summary>
        private Byte[] pData = new Byte[13];
        
        // misc
        private Int32 writes=0;
        private Int32 updateMode=0;
        /// <summary>
        /// Nonzero while one feature report is in flight. send and get return at once instead of
        /// starting a second transfer.
        /// </summary>
        private Int32 CT_IO = 0;
        private Label InfoBox;
        public USBDevice device = null;
        private Control Parent;
        private System.Windows.Forms.Timer deviceAwake = new System.Windows.Forms.Timer();
        private Form1 mainFormClass;

        //player options
        private Int32 devicePlayer;
        private Int32 getInfoTimer;
        private Int32 getPressureTimer;
        private Int32 playerType;
        private Int32 setForcedIDShown = 2;
        private System.Windows.Forms.Timer ControlTransferPolling=new System.Windows.Forms.Timer();

        private Int32 ZalroViaTer = 0;
        private Int32 productType;
        public bool GPA = false;

        // constructor
        public ALRENIA(Form p, Int32 player)
        {
            // set up player
            devicePlayer = player;
            // A player of -1 opens the same product ID as port 1 but keeps devicePlayer at 2.
            // ZalroViaTer = 1 is later subtracted so the expected player byte stays 4 (2 + 3 - 1).
            if (devicePlayer == -1)
            {
                devicePlayer = 2;
                ZalroViaTer = 1;
            }

            // bootloader only
            if (player == 100)
            {
                device = new USBDevice(0x16f0, 0xa60, null, true, 16);
                return;
            }

            // update only
            if (player == 101)
            {
                device = new USBDevice(0x16f0, 0xa5f, null, true, 16);
                return;
            }

            // normal app defaults
            mainFormClass = (Form1)p;
            mainFormClass.Log("ALRENIA : adding port: " + devicePlayer.ToString());
            InfoBox = mainFormClass.Controls.Find("InfoBox", true).FirstOrDefault() as Label;
            (mainFormClass.Controls.Find("playerID" + devicePlayer.ToString(), true).FirstOrDefault() as Label).Text = "Player ID:" + devicePlayer.ToString();
            
            // try to connect to port and set up HID events
            try
            {
                mainFormClass.Log("ALRENIA : trying port: " + devicePlayer.ToString());
                // Ports 1 to 4 map to product IDs 0xd04 to 0xd07, which is 3331 + port.
                // waitForController relies on the same rule to reopen a port.
                if (devicePlayer == 1){device = new USBDevice(0x16f0, 0xd04, null, true, 16);}
                // This is not an else-if on the port 1 line, so the -1 case replaces anything
                // opened above. Port 2 is only reached through this else.
                if (ZalroViaTer == 1){device = new USBDevice(0x16f0, 0xd04, null, true, 16);}
                else if (devicePlayer == 2) { device = new USBDevice(0x16f0, 0xd05, null, true, 16);}

                if (devicePlayer == 3) { device = new USBDevice(0x16f0, 0xd06, null, true, 16); }
                if (devicePlayer == 4) { device = new USBDevice(0x16f0, 0xd07, null, true, 16); }
                mainFormClass.Log("ALRENIA : setup  port: " + devicePlayer.ToString());
                // A 1 ms read interval makes controllerDataPoll fire for nearly every report. The
                // tick counts there are in reports, not in time.
                device.ReadIntervalInMillisecs = 1;
                device.InputReportArrivedEvent += controllerDataPoll;
                device.StartAsyncRead();
                device.DeviceDisconnecedEvent += disconnected;
                mainFormClass.Log("ALRENIA : completed  port: " + devicePlayer.ToString());
            }
            catch (Exception)
            {
                // Any answer other than No relaunches the executable and closes this form. On No,
                // setup carries on, and device may still be null.
                if (MessageBox.Show("Failed to set up a player port, please make sure all devices are ready and that the hidapi.dll file is in the start up directory then restart the API. Restart? (Yes to restart app, No to continue)","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)!=DialogResult.No)
                {
                    System.Diagnostics.Process.Start(Application.ExecutablePath);
                    mainFormClass.Close();
                }
            }

            // confirm port is not marked
            mainFormClass.UnMark(this);

            // detector for update mode and disconnect
            deviceAwake.Tick += waitForController;
            deviceAwake.Interval = 1000;
            deviceAwake.Start();
            // Runs last so productType and the product image are set once the port is open.
            getEEProm();
        }

        public Int32 getPollMode()
        {
            return USB_POLL_MODE;
        }
        public void setPollMode(Int32 mode)
        {
            USB_POLL_MODE = mode;
        }
        // class functions

        public ALRENIA getInstance()
        {
            return this;
        }

        public Int32 getDevicePlayer()
        {
            return devicePlayer;
        }

        // http://stackoverflow.com/questions/1897555/what-is-the-equivalent-of-memset-in-c
        // pretty quick
        static void MemSet(Byte[] array, Byte value)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            Int32 i = 0; // offset
            // The first loop fills up to 4096 bytes one at a time. Each later block copies from
            // that filled head. For the 516-byte output buffer the first loop alone does
            // everything.
            Int32 c = Math.Min(4096, array.Length); // array length
            while(i<c)
            {
                array[i++] = value;
            }
            c = array.Length;
            for (; i < c; i += 4096)
            {
                Buffer.BlockCopy(array, 0, array, i, Math.Min(4096, c - i));
            }
        }

        // lcd
        public bool sendLCD(Byte[] data)
        {
            MemSet(outputReportBuffer, 0);
            // LCD layout: report 0x14, command 0x24, two zero bytes, then exactly 192 data bytes.
            // data must hold at least 192 bytes.
            outputReportBuffer[0] = 0x14;
            outputReportBuffer[1] = 0x24;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;

            for (int i = 0; i < 192; i++)
            {
                outputReportBuffer[4 + i] = data[i];
            }
            // send adds 5 to the length: 192 becomes a 197-byte feature report.
            return send(192, true);
        }

         // all non native command goes through this one
         // if using more then one byte on 5,6, or 7 you
         // will need to send another 8 packet block aswell
         // use = what area to write to (eeprom, debug, ect)
        public bool sendData(Byte[] data, Int32 use)
        {
            // send main header (first 8 bytes)
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x25;
            outputReportBuffer[2] = 0x00;
            // data[0] is a Byte, so shifting it right by 8 always gives 0. This header byte is
            // always zero, and data[0] itself goes in byte 4.
            outputReportBuffer[3] = (Byte)((data[0]>>8) & 0xff);
            outputReportBuffer[4] = (Byte)((data[0]) & 0xff);
            outputReportBuffer[5] = (Byte)use;
            if (data.Length > 1) { outputReportBuffer[6] = data[1];}
            if (data.Length > 2) { outputReportBuffer[7] = data[2]; }
            Console.WriteLine("data: " + outputReportBuffer[0].ToString() + ","
                                        + outputReportBuffer[1].ToString() + ","
                                        + outputReportBuffer[2].ToString() + ","
                                        + outputReportBuffer[3].ToString() + ","
                                        + outputReportBuffer[4].ToString() + ","
                                        + outputReportBuffer[5].ToString() + ","
                                        + outputReportBuffer[6].ToString() + ","
                                        + outputReportBuffer[7].ToString());
            // send returns true while the feature report call returns true or another transfer is
            // in flight. Each packet is retried until send returns false.
            while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)

            // GPA devices get only the header. Otherwise data[3] goes out alone at index 2, so
            // data must have at least 4 bytes.
            if (!GPA)
            {
                // send secondary packet (assume GPC)
                MemSet(outputReportBuffer, 0);
                outputReportBuffer[0] = 0x12;//report id
                outputReportBuffer[1] = 0x25;//special RID for multi-byte packets
                outputReportBuffer[2] = 0x02; //data indexed 8 bytes in
                outputReportBuffer[3] = data[3];
                while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)
                Console.WriteLine("data: " + outputReportBuffer[0].ToString() + ","
                                            + outputReportBuffer[1].ToString() + ","
                                            + outputReportBuffer[2].ToString() + ","
                                            + outputReportBuffer[3].ToString() + ","
                                            + outputReportBuffer[4].ToString() + ","
                                            + outputReportBuffer[5].ToString() + ","
                                            + outputReportBuffer[6].ToString() + ","
                                            + outputReportBuffer[7].ToString());
            }

            // test if more room is required and send if it does (eeprom only)
            if (data[0] > 2)
            {
                // reworked packet creation
                MemSet(outputReportBuffer, 0);
                outputReportBuffer[0] = 0x12;
                outputReportBuffer[1] = 0x25;

                Int32 i = 3;
                // Packet count is ceil((data[0] - 1) / 5), with a minimum of 1. Example: data[0] =
                // 12 gives 11, which is 2 full packets and 1 left over, so 3 packets with index 2,
                // 7 and 0xff.
                Int32 len = (data[0]);
                Byte index = 2;
                len -=2 ;
                len++;
                bool extra = false;
                if ((len % 5)>0){ extra = true; }
                len /= 5;
                if (extra) { len++; }
                if (len == 0) { len=1;}
                // Payload is read from data[3] on, 5 bytes per packet. Bytes past the end of data
                // are sent as zero.
                for (Int32 j = 0; j < len; j++)
                {
                    for (Int32 x = 3; x < 8; x++) { outputReportBuffer[x] = 0x00; }
                    if (j == len - 1)
                    {
                        outputReportBuffer[2] = 0xff;
                    }
                    else
                    {
                        outputReportBuffer[2] = index;
                    }
                    // index is a Byte and wraps past 255. That only matters above about 50
                    // packets.
                    index += 5;
                    if (i < data.Length) { outputReportBuffer[3] = data[i]; }
                    i++;
                    if (i < data.Length) { outputReportBuffer[4] = data[i]; }
                    i++;
                    if (i < data.Length) { outputReportBuffer[5] = data[i]; }
                    i++;
                    if (i < data.Length) { outputReportBuffer[6] = data[i]; }
                    i++;
                    if (i < data.Length) { outputReportBuffer[7] = data[i]; }
                    i++;
                    while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)
                    Console.WriteLine("data: " + outputReportBuffer[0].ToString() + ","
                                            + outputReportBuffer[1].ToString() + ","
                                            + outputReportBuffer[2].ToString() + ","
                                            + outputReportBuffer[3].ToString() + ","
                                            + outputReportBuffer[4].ToString() + ","
                                            + outputReportBuffer[5].ToString() + ","
                                            + outputReportBuffer[6].ToString() + ","
                                            + outputReportBuffer[7].ToString());
                }
            }
            // Always false. Callers cannot tell from this whether any packet got through.
            return false;
        }

        // rumble = normal rumble
        // state = rising edge timing techs
        public void sendRumble(Byte type, Byte state, Byte amount=0xff, Byte loopL=0xff, Byte loopH=0xff)//def on 'amount' should be scalled down
        {
            Console.WriteLine("**********************");
            Console.WriteLine(type);
            Console.WriteLine(state.ToString());
            Console.WriteLine(amount.ToString());
            Console.WriteLine(loopL.ToString());
            Console.WriteLine(loopH.ToString());
            Console.WriteLine("**********************");
            if (type == 0x04)
            {
                Console.WriteLine("large");
            }
            if (type == 0x05)
            {
                Console.WriteLine("small");
            }
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            // type is the command byte; 0x04 and 0x05 are the two motors logged above. loopL and
            // loopH fill bytes 6 and 7 as a low/high pair.
            outputReportBuffer[1] = type;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            outputReportBuffer[4] = state;
            outputReportBuffer[5] = amount;
            outputReportBuffer[6] = loopL;
            outputReportBuffer[7] = loopH;
            while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)
        }


        // sets operating modes
        public void setModes(Byte modes, Byte option)
        {
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x01;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            outputReportBuffer[4] = modes;
            outputReportBuffer[5] = option;
            while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)
            // An option of 2 is treated as a factory reset of the EEPROM. The message shows even
            // if the send was only retried, not confirmed.
            if (option == 2) { MessageBox.Show("EEprom has been restored to factory settings!"); }
        }
        public void setPressure( Byte p1, Byte p2, Byte p3, Byte p4)
        {
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x20;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            outputReportBuffer[4] = p1;
            outputReportBuffer[5] = p2;
            outputReportBuffer[6] = p3;
            outputReportBuffer[7] = p4;
            while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)
        }
        //map interface packet for 12 button/2 axis GPC/GPA
        // save saves the data, damages eeprom
        // save and set allows for new data over USB/BT without save but costs RAM
        public void setMapper(Byte[] data, bool save)
        {
            MemSet(outputReportBuffer, 0);
            // The mapper uses report 0x13 and a 24-byte payload at offsets 4 to 27, with the save
            // flag at 28. data needs at least 24 bytes.
            outputReportBuffer[0] = 0x13;
            outputReportBuffer[1] = 0x02;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            for (int i = 0; i < 24; i++)
            {
                outputReportBuffer[4 + i] = data[i];
            }
            writes++;
            if (writes > 100) { mainFormClass.mssg("Do not make many mapping changes! Flash memory is limited to 10,000 Write a life span. Consider mapping without saving."); }
            outputReportBuffer[28] = (save ? (Byte)0x01 : (Byte)0x00);
            // send(24) sends 29 bytes, which reaches the save flag at offset 28.
            while (send(24, true)) { } //send(bytes sent including report id, no CT io based wait)
        }
        //in the case a hotkey was saved to the eeprom, if yoiu want it back
        public void setHotKey()
        {
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x80;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)
        }
        //GP can handle the auto turbo stuff already so just send it at the full spd
        // 0 (0) - 9 (2^12) reports // 255 is off
        public void setTurbo(byte speed)//(number of games) 0 off, 1 = sonic like tempos , 2 mayby 
        {
            // 255 is lowered to 254 before sending, so 255 itself never reaches the device.
            if (speed == 255) { speed--; }
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x03;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            outputReportBuffer[4] = speed;
            while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)
        }

        public void setExtended(byte value, byte location)
        {
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x02;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            outputReportBuffer[4] = value;
            outputReportBuffer[5] = location;
            // Sent directly without send, so the CT_IO guard and retry loop do not apply. 4 + 5 =
            // 9 bytes, the same size as send(4).
            device.SendFeatureReport(outputReportBuffer, 4 + 5, true);
        }

        //Controller Range Selection in Analog Mode
        public void setRangeSelection(byte bitmask)//bitmask B0=0, B1=2, B2=4, Balance=6
        {
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x06;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            outputReportBuffer[4] = bitmask;
            while (send(4, true)) { } //send(bytes sent including report id, no CT io based wait)
        }

        public void setPlayer( byte player, byte reset = 0)
        {//0= P3, 7=P10
            // The caller passes a zero-based index and the device gets index + 3: 0 goes out as 3,
            // 7 as 10.
            player += 3;
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x08;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            outputReportBuffer[4] = player;
            outputReportBuffer[5] = reset;
            writes++;
            if (writes > 100) { mainFormClass.mssg("Do not make many Player ID changes! Flash memory is limited to 10,000 Write a life span. Consider mapping without saving."); }
            device.SendFeatureReport(outputReportBuffer, 4 + 5, true);
        }

        public void setForcedID(byte ID, byte save=0, bool warn=false)
        {
            
            // Looks up this port's forceSave checkbox by name. If it is missing, forceSaveBox is null and a
            // warning request would throw.
            CheckBox forceSaveBox = mainFormClass.Controls.Find("forceSave" + devicePlayer.ToString(), true).FirstOrDefault() as CheckBox;
            if (ID > 0) //dont do on 'off'
            {
                // The confirmation appears only when warn is set and the box is ticked. Declining
                // unticks the box and sends nothing.
                if (warn && forceSaveBox.Checked) { if (MessageBox.Show("This is an advanced feature and should only be used with great caution.You cna only bring back to port with a safe mode flash. Are you sure you want to proceed?", "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) { forceSaveBox.Checked = false; return; } }
            }
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x40;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            outputReportBuffer[4] = ID;
            outputReportBuffer[5] = save;
            device.SendFeatureReport(outputReportBuffer, 4 + 5, true);
        }

        //gpc
        private Boolean GPA_CMD(byte addrLow, byte addrHigh, byte Action1, byte action2, byte count, Byte[] dataBuffer, Int32 startAddr, Int32 endAddr, TextBox updateBox = null, recoverMenu win = null)
        {
            Byte[] tmpBuf = new Byte[65];
            tmpBuf[0] = 0;
            tmpBuf[1] = 3;
            tmpBuf[2] = addrLow;
            tmpBuf[3] = addrHigh;
            tmpBuf[4] = Action1;
            tmpBuf[5] = action2;
            tmpBuf[6] = count;
            // Copies count - 6 bytes from startAddr into offsets 7 to count. Example: count 64
            // copies 58 bytes, and count 18 copies 12, matching the steps in update.
            for (Int32 p = 7; p < count + 1; p++)
            {
                tmpBuf[p] = dataBuffer[startAddr + p - 7];
            }
            // A true result from Write is treated as the button having been released: wait 2 s,
            // warn, and tell the caller to stop.
            if (device.Write(tmpBuf))
            {
                Thread.Sleep(2000);
                if (InfoBox != null)
                { mainFormClass.mssg("Button was released prematurely, press and hold the button firmly and hit OK to retry."); }
                else
                {
                    if (win != null)
                    {
                        MessageBox.Show("Button was released prematurely, press and hold the button firmly and hit OK to retry.");
                    }
                }
                return true;
            }
            return false;
        }

        public Boolean update(Byte[] dataBuffer, Int32 startAddr, Int32 endAddr, TextBox updateBox = null, recoverMenu win = null)
        {
            Button updateButton=null;
            // With InfoBox present, progress is drawn on this port's "port<N>Update" button.
            // Otherwise text goes to updateBox, but only when win is also given.
            if (InfoBox != null) {InfoBox.Text = "Updating port : " + devicePlayer.ToString() + " ..."; mainFormClass.Update(); updateButton = mainFormClass.Controls.Find("port" + devicePlayer.ToString()+"Update", true).FirstOrDefault() as Button; }
            else
            {
                if (win != null)
                {
                    updateBox.Text = "Updating...";
                    win.Update();
                }

            }
            if (device == null) { Console.WriteLine("The Adapter is not in Update mode. Was the button released? Please keep the button down until it is finished."); return false; }
            // * Sanitize start and end addresses.
            //  First "round" the address down to nearest 128 byte boundary
            //  and the address up nearest 128 byte boundary (so after this
            //  the address is actually 2 address for an atomic write)
            Int32 sizeOfFlash = 32768; 
            // The limit is 32768 - 2048 = 30720 bytes. Any larger image stops here and returns
            // false, whatever the answer to the dialog.
            if (endAddr > (sizeOfFlash-(64*32))){
                if (MessageBox.Show("File Too large, make sure you selected the correct HEX file. continuing may brick device. Continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.No)
                {
                    MessageBox.Show("Flashibng oversided files will currupt the bootloader, to continue, make sure the button is pressed down and press OK");
                    mainFormClass?.Log("Force flash ran.");
                 }
                return false;
            }
            // Rounds to 128-byte pages: start 0x1234 becomes 0x1200, and end 0x1281 becomes
            // 0x1300.
            startAddr &= ~(128 - 1);
            endAddr = (endAddr + 128 - 1) & ~(128 - 1);

            Console.WriteLine("Uploading " + (endAddr - startAddr) + " (0x" + (endAddr - startAddr).ToString() + ") bytes starting at " + startAddr + " (0x" + startAddr.ToString() + ")\n");
            // The GPA path sends 58 + 58 + 12 = 128 bytes per page, then page commands addressed
            // by addr, which starts at 0. When it ends, startAddr is at endAddr, so the loop below
            // does not run.
            if (GPA)
            {
                Int32 addr = 0;
                if (GPA_CMD(0, 0, 3, 17, 7, dataBuffer, startAddr, endAddr, updateBox, win)) { return true; }
                while (startAddr < endAddr)
                { 
                    // startAddr / 128 is at most 240 under the size limit above, so it stays
                    // inside the 0 to 255 that Color.FromArgb accepts.
                    Int32 percentage = startAddr / 128;
                    if (InfoBox != null)
                    {
                        updateButton.BackColor = Color.FromArgb(percentage, percentage, percentage); updateButton.Update();
                        updateButton.UseVisualStyleBackColor = true;
                    }
                    else
                    {
                        if (win != null)
                        {
                            updateBox.Text += ">";
                            win.Update();
                        }
                    }
                    if (GPA_CMD((byte)(startAddr & 0xff), (byte)((startAddr >> 8) & 0xff), 1, 0, 64, dataBuffer, startAddr, endAddr, updateBox, win)) { return true; }
                    startAddr += 58;
                    if (GPA_CMD((byte)(startAddr & 0xff), (byte)((startAddr >> 8) & 0xff), 1, 0, 64, dataBuffer, startAddr, endAddr, updateBox, win)) { return true; }
                    startAddr += 58;
                    if (GPA_CMD((byte)(startAddr & 0xff), (byte)((startAddr >> 8) & 0xff), 1, 0, 18, dataBuffer, startAddr, endAddr, updateBox, win)) { return true; }
                    startAddr += 12;
                    
                    if (GPA_CMD((byte)(addr & 0xff), (byte)((addr >> 8) & 0xff), 5, 17, 7, dataBuffer, startAddr, endAddr, updateBox, win)) { return true; }
                    addr += 128;
                    if (GPA_CMD((byte)(addr & 0xff), (byte)((addr >> 8) & 0xff), 3, 17, 7, dataBuffer, startAddr, endAddr, updateBox, win)) { return true; }
                }
                // Closing packet: command 5 with 63 bytes of 0xff.
                Byte[] tmpBf = new Byte[65];
                tmpBf[0] = 0;
                tmpBf[1] = 5;
                for (Int32 f = 2; f < 65; f++)
                {
                    tmpBf[f] = 0xff;
                }
                device.Write(tmpBf);
            }
            while (startAddr < endAddr)
            {
                Int32 percentage = startAddr / 128;
                if (InfoBox != null)
                {
                    updateButton.BackColor = Color.FromArgb(percentage, percentage, percentage); updateButton.Update();
                    updateButton.UseVisualStyleBackColor = true;
                }
                else
                {
                    if (win != null)
                    {
                        updateBox.Text += ">";
                        win.Update();
                    }
                }
                outputReportBuffer[0] = 0x02;
                // Address is little-endian in bytes 1 and 2; byte 3 stays as left in the buffer.
                // Page data starts at offset 4.
                outputReportBuffer[1] = (Byte)startAddr;
                outputReportBuffer[2] = (Byte)(startAddr >> 8);
                for (Int32 f = 0; f < 128; f++)
                {
                    outputReportBuffer[4 + f] = dataBuffer[startAddr + f];
                }
                // continues = false means a true result is returned once, without a retry. That
                // true is taken as a failed page.
                if (send(128, false))
                {
                    Thread.Sleep(2000);
                    if (InfoBox != null)
                    { mainFormClass.mssg("Button was released prematurely, press and hold the button firmly and hit OK to retry."); }
                    else
                    {
                        if (win != null)
                        {
                            MessageBox.Show("Button was released prematurely, press and hold the button firmly and hit OK to retry.");
                        }
                    }
                    
                    //lets do something basic and reliable for now. just restart the app after restoring bootloaer
                    try
                    {
                        updateMode = 1;
                        // Releases the old device and reopens the update-mode one, then calls update
                        // again from the failed page onward. That call's result is dropped, and this
                        // call returns false.
                        if (device != null) { device.Dispose(); device = null; }
                        device = new USBDevice(0x16f0, 0xa5f, null, true, 16);
                    }
                    catch (Exception)
                    {
                        {
                            if (InfoBox != null)
                            { mainFormClass.mssg("The API Tool was unable to recover. Use the following steps to correct the issue. \r\n    1) Unplug the USB leading to the adapter.\r\n    2) Press and hold the reset/update button.\r\n    3) Plug the USB cable back in and be certain to keep the reset button down.\r\n    4) Click OK.\r\n                        "); }
                            else
                            {
                                if (win != null)
                                {
                                    MessageBox.Show("The API Tool was unable to recover. Use the following steps to correct the issue. \r\n    1) Unplug the USB leading to the apadter.\r\n    2) Press and hold the reset/update button.\r\n    3) Plug the USB cable back in and be certain to keep the reset button down.\r\n    4) Click OK.\r\n                        ");
                                }
                            }
                            // A second attempt. If the device still cannot be opened, the update
                            // stops here.
                            try { device = new USBDevice(0x16f0, 0xa5f, null, true, 16); }
                            catch (Exception) { return false; }
                        }
                    }
                    update(dataBuffer, startAddr, endAddr, updateBox, win);
                    return false;
                }
                startAddr += 128;

            }

            if (InfoBox != null)
            { mainFormClass.mssg("This port is complete, please release the button now and then click OK!"); }
            else
            {
                if (win != null)
                {
                    MessageBox.Show("This port is complete, please release the button now and then click OK!");
                }
            }
            return false;
        }

        //for revamp
        // this is jsut the function used to initialize the controller data, old USBComms.cs get_info (yeah I changed a few names directly... until consistent. aka use mine? lol)
        public Byte[] getInfo() { //-> this will take the settings currentwindow attempts to load, previouswindow revert to last load or cancel (cance, restore settings/RestoreAssumre)
            USB_INTERNAL_PAUSE_FLAG = true;
            Byte[] inputReportBuffer = new Byte[5];
            MemSet(inputReportBuffer, 0);
            Int32 error_count = 0;

            // Each get* reply is matched on its player byte, which is port + 3. Example: port 2
            // expects 5. A mismatched or busy reply is zeroed and tried again.
            Int32 expectedPlayer = devicePlayer + 3 - ZalroViaTer;

            Int32 retries = 20;
            while (device != null)
            {

                inputReportBuffer[0] = 0x11;
                inputReportBuffer = get(inputReportBuffer);
                USB_INTERNAL_PAUSE_FLAG = false;
                retries--;
                // A match is only accepted while retries is above 0. Byte 2 equal to 4 marks the
                // device as GPA for the rest of the session, until a normal reconnect clears it.
                if (retries>0 && expectedPlayer.ToString() == inputReportBuffer[3].ToString())
                {
                    playerType = inputReportBuffer[0];
                    if (inputReportBuffer[2] == 4) { GPA = true; }
                    return inputReportBuffer;
                }
                else
                {
                    MemSet(inputReportBuffer, 0);
                }
                error_count++;
                // error_count stops the loop after 11 misses, so an unanswered port returns an
                // all-zero buffer.
                if (error_count > 10)
                {
                    Console.WriteLine("Timerout waiting for get info, player:" + expectedPlayer.ToString());
                    break;
                }

            }
            return inputReportBuffer;
        }

        // get eeprom data
        public Byte[] getEEProm() //-> this will take the settings currentwindow attempts to load, previouswindow revert to last load or cancel (cance, restore settings/RestoreAssumre)
        {
            USB_INTERNAL_PAUSE_FLAG = true;
            Byte[] inputReportBuffer = new Byte[48];
            MemSet(inputReportBuffer, 0);
            Int32 error_count = 10;
            Int32 expectedPlayer = devicePlayer + 3 - ZalroViaTer;
            while (device != null)
            {

                inputReportBuffer[0] = 0x17;
                // get returns the same array it was given, so the reassignment keeps the 48-byte
                // size.
                inputReportBuffer = get(inputReportBuffer);
                USB_INTERNAL_PAUSE_FLAG = false;
                if (expectedPlayer.ToString() == inputReportBuffer[1].ToString())
                {
                    productType = inputReportBuffer[10];
                    // Byte 10 of the EEPROM reply is the product type used to pick the image on
                    // the form.
                    mainFormClass.SetProductImage(devicePlayer, productType);
                    Console.WriteLine(inputReportBuffer.ToString());
                    return inputReportBuffer;
                }
                else
                {
                    MemSet(inputReportBuffer, 0);
                }
                error_count--;
                if (error_count == 0)
                {
                    Console.WriteLine("Timerout waiting for get info");
                    break;
                }
            }
            return inputReportBuffer;
        }

        // get lcd data
        public Byte[] getLCD() //-> this will take the settings currentwindow attempts to load, previouswindow revert to last load or cancel (cance, restore settings/RestoreAssumre)
        {
            USB_INTERNAL_PAUSE_FLAG = true;
            Byte[] inputReportBuffer = new Byte[193];
            MemSet(inputReportBuffer, 0);
            Int32 expectedPlayer = devicePlayer + 3 - ZalroViaTer;
            // The exits are a matching player byte, device turning null, or 20 replies without a
            // match, which return zeros.
            Int32 retries = 20;
            while (device != null)
            {

                inputReportBuffer[0] = 0x18;
                inputReportBuffer = get(inputReportBuffer);
                USB_INTERNAL_PAUSE_FLAG = false;
                retries--;
                if (expectedPlayer.ToString() == inputReportBuffer[0].ToString())
                {
                    return inputReportBuffer;
                }
                else
                {
                    MemSet(inputReportBuffer, 0);  
                    if (retries == 0) { break; }
                }
            }
            return inputReportBuffer;
        }

        // req pressure data
        public Byte[] getPressureData()
        {
            Byte[] tempBuffer = new Byte[12];
            for (Int32 i = 1; i < 13; i++)
            {
                tempBuffer[i - 1] = pData[i];
            }
            return tempBuffer;
        }

        public Byte[] getPerMapData()
        {
            if (!GPA) { return null; }
            USB_INTERNAL_PAUSE_FLAG = true;
            Byte[] inputReportBuffer = new Byte[129];
            MemSet(inputReportBuffer, 0);
            // The player byte expected here is port + 3, less ZalroViaTer as in the other get*
            // calls. The call is skipped entirely for non-GPA devices.
            Int32 expectedPlayer = devicePlayer + 3 - ZalroViaTer;
            Int32 retries = 20;
            while (device != null )
            {

                inputReportBuffer[0] = 0x19;
                inputReportBuffer = get(inputReportBuffer);

                USB_INTERNAL_PAUSE_FLAG = false;
                retries--;
                if (expectedPlayer.ToString() == inputReportBuffer[0].ToString())
                {
                    return inputReportBuffer;
                }
                else
                {
                     MemSet(inputReportBuffer, 0);
                     if(retries==0){break; }
                }
            }
                return inputReportBuffer;
        }
        
        // get current pad data
        public Byte[] getPadData() 
        {
            USB_INTERNAL_PAUSE_FLAG = true;
            Byte[] inputReportBuffer = new Byte[13];
            // The reply is copied into a 14-byte array with byte 0 forced to 1 and byte 13 to 0.
            // That is the shape returned on a match.
            Byte[] buttonData = new Byte[14];
            MemSet(inputReportBuffer, 0);
            Int32 expectedPlayer = devicePlayer + 3 - ZalroViaTer;
            Int32 retries = 20;
            while (device != null)
            {

                inputReportBuffer[0] = 0x10;
                inputReportBuffer = get(inputReportBuffer);

                USB_INTERNAL_PAUSE_FLAG = false;
                retries--;
                for (Int32 i = 0; i < 13; i++)
                {
                    buttonData[i] = inputReportBuffer[i];
                }
                buttonData[0] = 1;
                buttonData[13] = 0;
                if (expectedPlayer.ToString() == inputReportBuffer[0].ToString())
                {
                    return buttonData;
                }
                else
                {
                    MemSet(buttonData, 0);
                    // After 20 replies without a match, the zeroed 14-byte array.
                    if (retries == 0) { return buttonData; }
                }
            }
            // Reached only once device is null, and returns the raw 13-byte buffer, not the
            // 14-byte one.
            return inputReportBuffer;
        }

        // get pressure data
        public Byte[] getPressure() { //-> this will take the settings currentwindow attempts to load, previouswindow revert to last load or cancel (cance, restore settings/RestoreAssumre)
            USB_INTERNAL_PAUSE_FLAG = true;
            Byte[] inputReportBuffer = new Byte[13];
            MemSet(inputReportBuffer, 0);
            Int32 expectedPlayer = devicePlayer + 3 - ZalroViaTer;
            Int32 retries = 20;
            while (device != null)
            {

                inputReportBuffer[0] = 0x15;
                inputReportBuffer = get(inputReportBuffer);
                
                USB_INTERNAL_PAUSE_FLAG = false;
                retries--;
                if (expectedPlayer.ToString() == inputReportBuffer[0].ToString())
                {
                    return inputReportBuffer;
                }
                else
                {
                    MemSet(inputReportBuffer, 0);
                    if (retries == 0) {  break; }
                }
            }
            return inputReportBuffer;
        }
        
        //generincely gets any data, not used for anything critical so no repeat factor get(bol)
        public Byte[] getData(Int32 use)
        {
            USB_INTERNAL_PAUSE_FLAG = true;
            Byte[] inputReportBuffer = new Byte[256];
            MemSet(inputReportBuffer, 0);
            Int32 expectedPlayer = devicePlayer + 3 - ZalroViaTer;
            Int32 retries = 20;
            while (device != null)
            {
                inputReportBuffer[0] = 0x16; 
                inputReportBuffer = get(inputReportBuffer);

                USB_INTERNAL_PAUSE_FLAG = false;
                // drop buffer[1] and shift all once over
                if (inputReportBuffer[2] > 0 && inputReportBuffer[1] == (Byte)use && expectedPlayer.ToString() == inputReportBuffer[0].ToString())
                {
                    List<Byte> finalBuffer = new List<Byte>(inputReportBuffer);
                    finalBuffer.RemoveAt(1);//drop 1, left items(1+)
                    return finalBuffer.ToArray();
                }
                else if (inputReportBuffer[1] ==0 && expectedPlayer.ToString() == inputReportBuffer[0].ToString()) { MemSet(inputReportBuffer, 0); return inputReportBuffer; }
                else
                {
                    retries--;
                    MemSet(inputReportBuffer, 0);
                    if (retries == 0) { return inputReportBuffer; }
                    // A 20 ms pause per miss: 20 misses take at least 400 ms before the zero
                    // buffer is returned.
                    System.Threading.Thread.Sleep(20);
                }
            }
            return inputReportBuffer;
        }

        // gets local copy of button data (updated in poll loop)
        public Byte[] getButtonData()
        {
            return buttonReportBuffer;

        }

        //when enabled disables the controler polling loop does not effect start up create a delay
        public void pausePoll()
        {
            USB_PAUSE_POLL_STATE = true;
        }

        public void unPausePoll()
        {
            USB_PAUSE_POLL_STATE = false;
        }
        
        //when sending many packets round robbin, there is no need to send a request for
        //button data to be sent to the host. For example sending effect data or going back
        //and forth to read the controller settings
        public void AutoPauseMode(bool state)
        {
            // While ACTIVE, the poll loop skips its periodic pressure request, so bursts of
            // commands are not interleaved with it.
            if (state) {AUTO_PAUSE_STATE = ACTIVE;}
            else { AUTO_PAUSE_STATE = NOT_ACTIVE;}
        }

        // poll event handler
        // updates buttonReportBuffer
        // polls anything else as needed
        // NOTHING ELSE SHOULD GET A PADDATA packet
        public void controllerDataPoll(object s, ReportEventArgs a)
        {
            // This handler runs on the reader's callback, not the UI thread, and the flags are
            // plain fields. A pause seen here only skips this one report.
            if (USB_PAUSE_POLL_STATE || USB_INTERNAL_PAUSE_FLAG) { return; }
            buttonReportBuffer = a.Data;
            if (USB_INTERNAL_PAUSE_FLAG) { return; }
            getInfoTimer++;
            getPressureTimer++;
            // Counts are in reports. The form's update loop runs after 101 reports on GPA devices
            // and after 11 otherwise.
            int getInfoTimerThreshold = 100;
            if (!GPA) { getInfoTimerThreshold = 10; } // force change modes
            if (getInfoTimer > getInfoTimerThreshold)
            {
                getInfoTimer = 0;
                mainFormClass.updateLoop(devicePlayer, this);
            }
            // Pressure is read every 6 reports, only when the controller type at this port is
            // "PSX_DS2".
            if (getPressureTimer > 5 && mainFormClass.controllerType[playerType] == "PSX_DS2")
            {
                getPressureTimer = 0;
                if (AUTO_PAUSE_STATE == ALRENIA.NOT_ACTIVE)
                {
                    pData=getPressure();
                }
            }
        }

        // a new device was added
        public void enter(object s, EventArgs a)
        {
            Console.WriteLine("device arrived");
        }

        // a device was removed
        public void disconnected(object s, EventArgs a)
        {
            Console.WriteLine("device 1 removed");
            // Marks the port on the form first, then unhooks both events before Dispose so no
            // callback reaches the disposed device.
            mainFormClass.Mark(this);
            if (device != null)
            {
                device.StopAsyncRead();
                device.InputReportArrivedEvent -= controllerDataPoll;
                device.DeviceDisconnecedEvent -= disconnected;
                device.Dispose();
                device = null;
            }
            // Clearing updateMode lets waitForController decide again on the next tick between
            // bootloader and normal reconnect.
            updateMode = 0;
        }

        //rebot the controller, not a flaw but an intentional feature
        // really only used in recovery code
        public void reset()
        {
            MemSet(outputReportBuffer, 0);
            outputReportBuffer[0] = 0x12;
            outputReportBuffer[1] = 0x10;
            outputReportBuffer[2] = 0x00;
            outputReportBuffer[3] = 0x00;
            // 64 + 5 = 69 bytes, sent directly without the CT_IO guard. Only the first four bytes
            // are set.
            device.SendFeatureReport(outputReportBuffer, 64 + 5, true); 
        }

        // waits for a controller if it might have been disconnected
        // it uses the bootloader vid to determine if update was ran
        // could be faked as the python can use an identical vid
        private void waitForController(object sender, EventArgs e)
        {
            USBDevice controllerFinder = null;
            try
            {
                //controller finder
                controllerFinder = new USBDevice(0x16f0, (ushort)(3331 + devicePlayer - ZalroViaTer), null, true, 16);
            }
            catch(Exception){ }
            // In update mode, a device that no longer reports a product string is treated as gone
            // and released, so the lines below can reopen it.
            if (updateMode == 1 && device != null && device.GetProductString() == null) { device.Dispose(); device = null; }// just disco
            // Nothing to do while a device is open, but the finder's handle is closed. Port 0 is never reopened here.
            if (device != null || devicePlayer == 0) { if (controllerFinder != null) { controllerFinder.Dispose(); } return; }
            // check for update mode
            try
            {
                // The throw jumps to the catch below, which sets up the normal device. A present
                // controller therefore wins over the update-mode check.
                if (controllerFinder != null) { throw new InvalidOperationException("Trigger error to find the device and set it up"); }
                if (GPA)
                {
                    device = new USBDevice(0x16f0, 0x4fb, null, true, 16);
                }
                else
                {
                    device = new USBDevice(0x16f0, 0xa5f, null, true, 16);
                }
                // The form is told about update mode before updateMode is set. The block at the
                // end then skips polling setup.
                mainFormClass.UpdateMode(this);
                updateMode = 1;
            }
            catch (Exception)//ooposite here as we now attempt to catch a connected device insted of a bootloader device
            {
                if (controllerFinder != null) { controllerFinder.Dispose(); }
                // if not update mode, search for controllers
                try
                {
                    updateMode = 0;
                    device = new USBDevice(0x16f0, (ushort)(3331 + devicePlayer - ZalroViaTer), null, true, 16);
                    mainFormClass.UnMark(this);
                    // A reconnect as a normal controller clears GPA until getInfo sees type 4
                    // again.
                    GPA = false; // guilty once, no longer
                }
                catch (Exception)
                {
                    Console.WriteLine("error Waiting for controller: " + devicePlayer.ToString());
                    return;
                }
            }
            if (updateMode == 0)
            {
                // _INIT is held true only around init, so form handlers can tell setup from user
                // changes.
                mainFormClass._INIT = true;
                if (device != null) {mainFormClass.init(devicePlayer); }
                mainFormClass._INIT = false;
                // restart poll
                if (device != null)
                {
                    // Handlers are added only after init, so reports do not reach the form while
                    // it reloads the port.
                    device.InputReportArrivedEvent += controllerDataPoll;
                    device.StartAsyncRead();
                    device.DeviceDisconnecedEvent += disconnected;
                }
            }
        }

        // HID send packet
        public bool send(Int32 length, bool continues = true)
        {
            // A busy port returns true at once, and callers' while(send) loops retry until the
            // other transfer ends. A port with no device sends nothing and ends them.
            if (device == null) { return false; }
            if (Interlocked.CompareExchange(ref CT_IO, 1, 0) > 0) { return true; }// new command , do this so it wont spam (we cant send or receive command if an i/o is in progress)
            // Sends length + 5 bytes: send(4) sends 9 bytes, and send(128) sends 133 bytes.
            if (device.SendFeatureReport(outputReportBuffer, (length+1)+4, false)) // 65 total, 0 added for hid, 1 (or the byte array position+1 in ude on first entry, 63 more for data size)
            {
                if (!continues) { CT_IO = 0; return true; } //this is for io that only happens once... and is not checked
                // With continues set, a true result reports an error to the form and sends again
                // recursively. The outer call still returns false.
                if (device != null) { mainFormClass.send_error(devicePlayer); }
                CT_IO = 0; send(length);

            }
            else {
                CT_IO = 0;
           }
            return false; //recurcive...
        }

        // HID getpacket (multipart packets not supported)
        public Byte[] get( Byte[] inputReportBuffer)
        {
            // When busy, the buffer comes back unchanged. Its first byte is still the request ID,
            // not a player byte, so callers' checks fail and they retry.
            if (Interlocked.CompareExchange(ref CT_IO, 1, 0) > 0) { return inputReportBuffer; }// retrun bad data, tellin GO AWAY its me... or if it does happen, valid packet but no data
            if (device.GetFeatureReport(inputReportBuffer, inputReportBuffer.Length+1))
            {
                // On a true result, waits 100 ms and reports an error to the form. The buffer is
                // returned whether or not it was filled.
                Thread.Sleep(100);
                if (device != null) { mainFormClass.get_error(devicePlayer); }
                else { Console.WriteLine("failed to get feature report"); }
                CT_IO = 0;
                return inputReportBuffer;
            }
            CT_IO = 0;
            return inputReportBuffer;
        }

       }


}
