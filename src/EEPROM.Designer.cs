namespace ZALRANIX
{
    partial class EEPROM
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // label1 .. label48
            // 
            for (int i = 0; i < 48; i++)
            {
                this.label[i] = new System.Windows.Forms.Label();
                this.label[i].Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
                this.label[i].Location = new System.Drawing.Point(12 + 44 * (i % 8), 12 + 24 * (i / 8));
                this.label[i].Name = "label" + (i + 1);
                this.label[i].Size = new System.Drawing.Size(42, 20);
                this.Controls.Add(this.label[i]);
            }
            // 
            // EEPROM
            // 
            this.ClientSize = new System.Drawing.Size(372, 160);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "EEPROM";
            this.Text = "EEPROM";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label[] label = new System.Windows.Forms.Label[48];
    }
}
