namespace ZALRANIX
{
    partial class psx
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.setPressure = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Default pressure of the PSX buttons (0 - 255):";
            // 
            // pressure1 .. pressure4
            // 
            for (int i = 0; i < 4; i++)
            {
                this.pressureLabel[i] = new System.Windows.Forms.Label();
                this.pressureLabel[i].AutoSize = true;
                this.pressureLabel[i].Location = new System.Drawing.Point(12, 37 + 28 * i);
                this.pressureLabel[i].Name = "pressureLabel" + (i + 1);
                this.pressureLabel[i].Text = "Pressure " + (i + 1) + ":";
                this.pressure[i] = new System.Windows.Forms.NumericUpDown();
                this.pressure[i].Location = new System.Drawing.Point(90, 35 + 28 * i);
                this.pressure[i].Maximum = 255;
                this.pressure[i].Name = "pressure" + (i + 1);
                this.pressure[i].Size = new System.Drawing.Size(60, 20);
                this.pressure[i].TabIndex = i;
                this.Controls.Add(this.pressureLabel[i]);
                this.Controls.Add(this.pressure[i]);
            }
            // 
            // setPressure
            // 
            this.setPressure.Location = new System.Drawing.Point(90, 150);
            this.setPressure.Name = "setPressure";
            this.setPressure.Size = new System.Drawing.Size(75, 23);
            this.setPressure.TabIndex = 4;
            this.setPressure.Text = "Set";
            this.setPressure.UseVisualStyleBackColor = true;
            this.setPressure.Click += new System.EventHandler(this.setPressure_Click);
            // 
            // psx
            // 
            this.ClientSize = new System.Drawing.Size(290, 185);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.setPressure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "psx";
            this.Text = "PSX pressure";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label[] pressureLabel = new System.Windows.Forms.Label[4];
        private System.Windows.Forms.NumericUpDown[] pressure = new System.Windows.Forms.NumericUpDown[4];
        private System.Windows.Forms.Button setPressure;
    }
}
