using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// The 48 EEPROM bytes of a port, in rows of eight: Form1.readEEPROM writes each byte in hex to
    /// label1..label48.
    /// </summary>
    public partial class EEPROM : Form
    {
        public EEPROM()
        {
            InitializeComponent();
        }
    }
}
