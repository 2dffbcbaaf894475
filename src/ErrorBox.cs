using System.Drawing;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// The Conflicts window: the send and receive errors ALRENIA reported for each port
    /// (Form1.send_error / get_error), shown with ShowDialog from the Conflicts button.
    /// </summary>
    public class ErrorBox : Form
    {
        private int[] sendErrors = new int[5];
        private int[] getErrors = new int[5];
        private TextBox errors;

        public ErrorBox()
        {
            errors = new TextBox();
            SuspendLayout();
            errors.Location = new Point(12, 12);
            errors.Multiline = true;
            errors.Name = "errors";
            errors.ReadOnly = true;
            errors.Size = new Size(300, 80);
            ClientSize = new Size(324, 104);
            Controls.Add(errors);
            Name = "ErrorBox";
            Text = "Conflicts";
            VisibleChanged += (s, e) => { if (Visible) errors.Text = report(); };
            ResumeLayout(false);
            PerformLayout();
        }

        public void send_error(int player)
        {
            sendErrors[player]++;
        }

        public void get_error(int player)
        {
            getErrors[player]++;
        }

        private string report()
        {
            string text = "";
            for (int i = 1; i < 5; i++)
                text += "Port " + i + ": " + sendErrors[i] + " send errors, " + getErrors[i] + " receive errors\r\n";
            return text;
        }
    }
}
