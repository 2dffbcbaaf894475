namespace ZALRANIX
{
    partial class SetPlayer
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SetToPlayer = new System.Windows.Forms.ComboBox();
            this.setButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Set this port to:";
            // 
            // SetToPlayer
            // 
            this.SetToPlayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetToPlayer.Items.AddRange(new object[] { "Player 1", "Player 2", "Player 3", "Player 4" });
            this.SetToPlayer.Location = new System.Drawing.Point(110, 12);
            this.SetToPlayer.Name = "SetToPlayer";
            this.SetToPlayer.Size = new System.Drawing.Size(90, 21);
            this.SetToPlayer.TabIndex = 0;
            // 
            // setButton
            // 
            this.setButton.Location = new System.Drawing.Point(110, 45);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(75, 23);
            this.setButton.TabIndex = 1;
            this.setButton.Text = "Set";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            // 
            // SetPlayer
            // 
            this.ClientSize = new System.Drawing.Size(220, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SetToPlayer);
            this.Controls.Add(this.setButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPlayer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set player";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox SetToPlayer;
        private System.Windows.Forms.Button setButton;
    }
}
