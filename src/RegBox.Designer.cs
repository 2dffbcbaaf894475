namespace ZALRANIX
{
    partial class RegBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.names = new System.Windows.Forms.ListBox();
            this.clearNames = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // names
            // 
            this.names.FormattingEnabled = true;
            this.names.Location = new System.Drawing.Point(12, 12);
            this.names.Name = "names";
            this.names.Size = new System.Drawing.Size(360, 69);
            this.names.TabIndex = 0;
            // 
            // clearNames
            // 
            this.clearNames.Location = new System.Drawing.Point(262, 90);
            this.clearNames.Name = "clearNames";
            this.clearNames.Size = new System.Drawing.Size(110, 26);
            this.clearNames.TabIndex = 1;
            this.clearNames.Text = "Clear Names";
            this.clearNames.UseVisualStyleBackColor = true;
            this.clearNames.Click += new System.EventHandler(this.clearNames_Click);
            // 
            // RegBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 128);
            this.Controls.Add(this.clearNames);
            this.Controls.Add(this.names);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegBox";
            this.Text = "Port Names in Registery";
            this.VisibleChanged += new System.EventHandler(this.RegBox_VisibleChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox names;
        private System.Windows.Forms.Button clearNames;
    }
}
