/*
 * Builds a small fixed tool window that shows one message in an auto-sized label, titled "Please
 * wait" and centred on its parent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>A small window that shows one message while the program works (Form1.setInfoBox).</summary>
    public class info : Form
    {
        private Label text;

        public info(string message)
        {
            text = new Label();
            // Layout stays paused until ResumeLayout(false) and PerformLayout at the end, so the
            // label and form are laid out once.
            SuspendLayout();
            text.AutoSize = true;
            text.Location = new Point(12, 20);
            text.Name = "text";
            text.Text = message;
            ClientSize = new Size(300, 60);
            Controls.Add(text);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "info";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Please wait";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
