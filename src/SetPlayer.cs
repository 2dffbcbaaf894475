using System;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// Set player dialog (Form1.stpN_Click): SetToPlayer holds Player 1..Player 4 and the caller
    /// preselects the port's own player. The caller applies the choice when ShowDialog does not
    /// return OK, so closing the dialog, by Set or by its close box, applies it; leaving the
    /// port's own player changes nothing.
    /// </summary>
    public partial class SetPlayer : Form
    {
        public SetPlayer()
        {
            InitializeComponent();
        }

        void setButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
