using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>Help > About. textBox1 holds the version "d.d.d" at offset 31, read by DirectInputWrapper and the update check.</summary>
    public class About : Form
    {
        public TextBox textBox1;

        public About()
        {
            textBox1 = new TextBox();
            SuspendLayout();
            textBox1.Location = new System.Drawing.Point(12, 12);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new System.Drawing.Size(360, 90);
            textBox1.Text = "Zalrovia-Box API Tool, version 1.4.2. Copyright (c) 2017 Zalrovia-Box. All rights reserved.";
            ClientSize = new System.Drawing.Size(384, 114);
            Controls.Add(textBox1);
            Name = "About";
            Text = "About";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
