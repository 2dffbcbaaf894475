using System;
using System.Linq;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// Sends a native message (typed as hex bytes) to the controller in one port through
    /// ALRENIA.sendData, and shows the answer getData returns.
    /// </summary>
    public partial class talk : Form
    {
        ALRENIA device;

        public talk()
        {
            InitializeComponent();
        }

        public void setDevice(ALRENIA a)
        {
            device = a;
        }

        private void send_Click(object sender, EventArgs e)
        {
            byte[] bytes = null;
            try { bytes = message.Text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray(); }
            catch (FormatException) { }
            catch (OverflowException) { }
            if (bytes == null || bytes.Length == 0 || bytes.Length > 255)
            {
                MessageBox.Show("Type the bytes to send in hex, for example: 01 42 00");
                return;
            }
            // data[0] is the message's length; sendData reads up to data[3] whatever the length.
            byte[] data = new byte[Math.Max(4, bytes.Length + 1)];
            data[0] = (byte)bytes.Length;
            bytes.CopyTo(data, 1);
            device.sendData(data, 1);
            byte[] reply = device.getData(1);
            answer.Text = reply[1] == 0 ? "No answer" : BitConverter.ToString(reply, 2, reply[1]).Replace('-', ' ');
        }
    }
}
