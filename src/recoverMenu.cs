using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// The recovery window DirectInputWrapper.Initialize opens when it finds controllers that are
    /// not API ports: it lists them and flashes a port through its bootloader.
    /// </summary>
    public partial class recoverMenu : Form
    {
        private List<devices_st> devices;

        public recoverMenu(List<devices_st> devices, Control parent)
        {
            InitializeComponent();
            this.devices = devices;
            foreach (devices_st d in devices)
            {
                string kind = d.alreNia ? "API port" : d.bb15 ? "1.x firmware" : d.nswitch ? "switch adapter" : d.fourplayfix ? "port-fix IDs" : "unknown";
                deviceList.Items.Add(d.name + "  (" + kind + ")");
            }
            if (deviceList.Items.Count > 0) deviceList.SelectedIndex = 0;
        }

        /// <summary>
        /// The port's update button is held: pick the HEX file, open the bootloader (0x0A60 for a
        /// 1.x port, else 0x0A5F) and flash it, with the progress in updateBox.
        /// </summary>
        private void updateButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Zalrovia-Box Firmware Updates|*.hex";
            if (fileDialog.ShowDialog() != DialogResult.OK || !File.Exists(fileDialog.FileName))
                return;
            int minaddress, maxaddress;
            byte[] filedata = Form1.readHexFile(fileDialog.FileName, out minaddress, out maxaddress);
            if (filedata == null)
                return;
            bool bb15 = deviceList.SelectedIndex >= 0 && devices[deviceList.SelectedIndex].bb15;
            ALRENIA bootloader;
            try
            {
                bootloader = new ALRENIA(null, bb15 ? 100 : 101);
            }
            catch (Exception)
            {
                MessageBox.Show("No port is in update mode. Press and hold the port's update button, then click Update again.");
                return;
            }
            bootloader.update(filedata, minaddress, maxaddress, updateBox, this);
        }
    }
}
