using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// Button mapping of one port. Form1.mapperCode finds the controls by name and wires them:
    /// button1..button24 (what each button sends), presets (lines of mappings.cfg), mapperName and
    /// mapperSave (save the mapping as a preset line), mappingSave (store it on the device) and
    /// SaveMappings (send it to the port with ALRENIA.setMapper).
    /// </summary>
    public partial class mapper : Form
    {
        Form1 main;
        ALRENIA device;

        public mapper(Form1 f, ALRENIA a)
        {
            InitializeComponent();
            main = f;
            device = a;
            Text = "Mapper, port " + a.getDevicePlayer();
        }

        /// <summary>
        /// Fills each button combo so that the item index is the mapping code and the text from
        /// its 8th character gives the code back, as the preset save reads it: "No Mapping" (0),
        /// "Button 1".."Button 24" (1..24), "D-Pad Up", "D-Pad Down", "D-Pad Left", "D-Pad Right"
        /// (25..28).
        /// </summary>
        public void Loader()
        {
            foreach (ComboBox cb in buttons)
            {
                cb.Items.Add("No Mapping");
                for (int i = 1; i < 25; i++)
                    cb.Items.Add("Button " + i);
                cb.Items.AddRange(new object[] { "D-Pad Up", "D-Pad Down", "D-Pad Left", "D-Pad Right" });
            }
        }
    }
}
