using System;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// N64 stick range of one port (Form1.n64RangeN_Click): Set sends the chosen range with
    /// ALRENIA.setRangeSelection, bitmask B0 = 0, B1 = 2, B2 = 4, Balance = 6 (item index * 2).
    /// </summary>
    public partial class n64Range : Form
    {
        ALRENIA device;

        public n64Range(ALRENIA a)
        {
            InitializeComponent();
            device = a;
            Text = "N64 range, port " + a.getDevicePlayer();
            range.SelectedIndex = 0;
        }

        void setRange_Click(object sender, EventArgs e)
        {
            device.setRangeSelection((byte)(range.SelectedIndex * 2));
        }
    }
}
