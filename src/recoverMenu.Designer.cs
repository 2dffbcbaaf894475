namespace ZALRANIX
{
    partial class recoverMenu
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
            this.label1 = new System.Windows.Forms.Label();
            this.deviceList = new System.Windows.Forms.ListBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.updateBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "These devices are not ready for the API. To flash a port: select it, press and hold " +
    "the port's update button, click Update and pick the firmware file.";
            // 
            // deviceList
            // 
            this.deviceList.FormattingEnabled = true;
            this.deviceList.Location = new System.Drawing.Point(12, 56);
            this.deviceList.Name = "deviceList";
            this.deviceList.Size = new System.Drawing.Size(400, 95);
            this.deviceList.TabIndex = 1;
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(12, 160);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(112, 30);
            this.updateButton.TabIndex = 2;
            this.updateButton.Text = "Update";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // updateBox
            // 
            this.updateBox.Location = new System.Drawing.Point(130, 160);
            this.updateBox.Multiline = true;
            this.updateBox.Name = "updateBox";
            this.updateBox.ReadOnly = true;
            this.updateBox.Size = new System.Drawing.Size(282, 60);
            this.updateBox.TabIndex = 3;
            // 
            // recoverMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 232);
            this.Controls.Add(this.updateBox);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.deviceList);
            this.Controls.Add(this.label1);
            this.Name = "recoverMenu";
            this.Text = "Recovery";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox deviceList;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.TextBox updateBox;
    }
}
