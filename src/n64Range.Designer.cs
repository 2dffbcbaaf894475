namespace ZALRANIX
{
    partial class n64Range
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.range = new System.Windows.Forms.ComboBox();
            this.setRange = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Stick range:";
            // 
            // range
            // 
            this.range.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.range.Items.AddRange(new object[] { "B0", "B1", "B2", "Balance" });
            this.range.Location = new System.Drawing.Point(90, 12);
            this.range.Name = "range";
            this.range.Size = new System.Drawing.Size(90, 21);
            this.range.TabIndex = 0;
            // 
            // setRange
            // 
            this.setRange.Location = new System.Drawing.Point(90, 45);
            this.setRange.Name = "setRange";
            this.setRange.Size = new System.Drawing.Size(75, 23);
            this.setRange.TabIndex = 1;
            this.setRange.Text = "Set";
            this.setRange.UseVisualStyleBackColor = true;
            this.setRange.Click += new System.EventHandler(this.setRange_Click);
            // 
            // n64Range
            // 
            this.ClientSize = new System.Drawing.Size(220, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.range);
            this.Controls.Add(this.setRange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "n64Range";
            this.Text = "N64 range";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox range;
        private System.Windows.Forms.Button setRange;
    }
}
