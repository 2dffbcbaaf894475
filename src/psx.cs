using System;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// Default PSX pressure buttons of one port (Form1.psxN_Click, enabled for PSX types): Set
    /// sends the four values with ALRENIA.setPressure (command 0x20).
    /// </summary>
    public partial class psx : Form
    {
        ALRENIA device;

        public psx()
        {
            InitializeComponent();
        }

        public void setDevice(ALRENIA a)
        {
            device = a;
            Text = "PSX pressure, port " + a.getDevicePlayer();
        }

        void setPressure_Click(object sender, EventArgs e)
        {
            device.setPressure((byte)pressure[0].Value, (byte)pressure[1].Value, (byte)pressure[2].Value, (byte)pressure[3].Value);
        }
    }
}
