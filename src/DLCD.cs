using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// Tools > Set Default LCD Image. A picture becomes the 48x32 one-bit image of a DC_PAD's LCD
    /// as Form1.drawLCD reads it: 192 bytes, 6 a row from the top row down, the least significant
    /// bit of a byte the leftmost pixel, a set bit black. Send hands it to ALRENIA.sendLCD of each
    /// port holding a DC_PAD. Form1 makes one window and shows it again each time, so closing it
    /// only hides it.
    /// </summary>
    public partial class DLCD : Form
    {
        private byte[] picture;
        private byte[][] held = new byte[5][];

        public DLCD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The image held for port 1..4: the last one sent from here, else the port's own, read
        /// once with getLCD. Null while there is none (no port, or it went away or did not answer
        /// during the read).
        /// </summary>
        public byte[] getData(int player)
        {
            if (held[player] == null)
            {
                ALRENIA a = port(player);
                if (a == null || a.device == null)
                    return null;
                byte[] reply = a.getLCD();
                // getLCD gives up when the port goes away or after replies that are not the port's
                // (byte 0 is then 0, not its player byte); its reply is then no image.
                if (a.device == null || reply[0] == 0)
                    return null;
                held[player] = reply.Skip(1).Take(192).ToArray();
            }
            return held[player];
        }

        private Form1 main()
        {
            return Application.OpenForms.OfType<Form1>().LastOrDefault();
        }

        private ALRENIA port(int player)
        {
            Form1 f = main();
            if (f == null)
                return null;
            return player == 1 ? f.alreNia1 : player == 2 ? f.alreNia2 : player == 3 ? f.alreNia3 : f.alreNia4;
        }

        private void loadImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Pictures|*.bmp;*.png;*.gif;*.jpg;*.jpeg|All files|*.*";
            if (fileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                using (Image image = Image.FromFile(fileDialog.FileName))
                    picture = toLCD(image);
            }
            catch (Exception)
            {
                status.Text = "Not a picture: " + Path.GetFileName(fileDialog.FileName);
                return;
            }
            preview.Image = draw(picture);
            sendImage.Enabled = true;
            status.Text = "Send it to the ports holding a DC_PAD.";
        }

        private void sendImage_Click(object sender, EventArgs e)
        {
            Form1 f = main();
            string sent = "";
            for (int i = 1; i < 5; i++)
            {
                ALRENIA a = port(i);
                byte[] info = i == 1 ? f.p1Data : i == 2 ? f.p2Data : i == 3 ? f.p3Data : f.p4Data;
                if (a == null || a.device == null || info == null || f.controllerType[info[0]] != "DC_PAD")
                    continue;
                a.sendLCD(picture);
                held[i] = (byte[])picture.Clone();
                sent += " " + i;
            }
            status.Text = sent == "" ? "No port holds a DC_PAD." : "Sent to port" + sent + ".";
        }

        private void DLCD_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>The picture scaled to 48x32; a pixel darker than half brightness is a set bit.</summary>
        private static byte[] toLCD(Image image)
        {
            byte[] data = new byte[192];
            using (Bitmap small = new Bitmap(48, 32))
            {
                using (Graphics g = Graphics.FromImage(small))
                {
                    g.Clear(Color.White);
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = PixelOffsetMode.Half;
                    g.DrawImage(image, new Rectangle(0, 0, 48, 32));
                }
                for (int y = 0; y < 32; y++)
                    for (int x = 0; x < 48; x++)
                        if (small.GetPixel(x, y).GetBrightness() < 0.5f)
                            data[y * 6 + x / 8] |= (byte)(1 << (x % 8));
            }
            return data;
        }

        /// <summary>The preview: the 192 bytes read back as drawLCD reads them, four screen pixels to one.</summary>
        private static Bitmap draw(byte[] data)
        {
            Bitmap b = new Bitmap(192, 128);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                for (int y = 0; y < 32; y++)
                    for (int x = 0; x < 48; x++)
                        if ((data[y * 6 + x / 8] & (1 << (x % 8))) != 0)
                            g.FillRectangle(Brushes.Black, x * 4, y * 4, 4, 4);
            }
            return b;
        }
    }
}
