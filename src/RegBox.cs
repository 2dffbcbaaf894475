using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZALRANIX
{
    /// <summary>
    /// Tools > Clear Port Names in Registery: the names the system keeps for the adapter's four
    /// ports (value OEMName of each port's joystick entry in the current user's registry), and a
    /// button that clears them.
    /// </summary>
    public partial class RegBox : Form
    {
        private const string OEM = @"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\";
        private static readonly string[] ports = { "VID_16D0&PID_0D04", "VID_16D0&PID_0D05", "VID_16D0&PID_0D06", "VID_16D0&PID_0D07" };

        public RegBox()
        {
            InitializeComponent();
        }

        private void RegBox_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            names.Items.Clear();
            foreach (string p in ports)
            {
                object name = null;
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(OEM + p))
                    if (key != null)
                        name = key.GetValue("OEMName");
                names.Items.Add(p + ": " + (name == null ? "(none)" : name.ToString()));
            }
        }

        private void clearNames_Click(object sender, EventArgs e)
        {
            foreach (string p in ports)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(OEM + p, true))
                    if (key != null)
                        key.DeleteValue("OEMName", false);
            }
            RegBox_VisibleChanged(sender, e);
        }
    }
}
