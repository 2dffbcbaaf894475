namespace ZALRANIX
{
    partial class mapper
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.presets = new System.Windows.Forms.ComboBox();
            this.mapperName = new System.Windows.Forms.TextBox();
            this.mapperSave = new System.Windows.Forms.Button();
            this.mappingSave = new System.Windows.Forms.CheckBox();
            this.SaveMappings = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Preset:";
            // 
            // presets
            // 
            this.presets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.presets.Location = new System.Drawing.Point(70, 12);
            this.presets.Name = "presets";
            this.presets.Size = new System.Drawing.Size(130, 21);
            this.presets.TabIndex = 0;
            // 
            // mapperName
            // 
            this.mapperName.Location = new System.Drawing.Point(220, 12);
            this.mapperName.Name = "mapperName";
            this.mapperName.Size = new System.Drawing.Size(110, 20);
            this.mapperName.TabIndex = 1;
            // 
            // mapperSave
            // 
            this.mapperSave.Location = new System.Drawing.Point(340, 11);
            this.mapperSave.Name = "mapperSave";
            this.mapperSave.Size = new System.Drawing.Size(90, 23);
            this.mapperSave.TabIndex = 2;
            this.mapperSave.Text = "Save Preset";
            this.mapperSave.UseVisualStyleBackColor = true;
            // 
            // buttonLabel1 .. buttonLabel24, button1 .. button24
            // 
            for (int i = 0; i < 24; i++)
            {
                this.buttonLabels[i] = new System.Windows.Forms.Label();
                this.buttonLabels[i].AutoSize = true;
                this.buttonLabels[i].Location = new System.Drawing.Point(12 + 220 * (i / 12), 53 + 27 * (i % 12));
                this.buttonLabels[i].Name = "buttonLabel" + (i + 1);
                this.buttonLabels[i].Text = "Button " + (i + 1) + ":";
                this.buttons[i] = new System.Windows.Forms.ComboBox();
                this.buttons[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.buttons[i].Location = new System.Drawing.Point(85 + 220 * (i / 12), 50 + 27 * (i % 12));
                this.buttons[i].Name = "button" + (i + 1);
                this.buttons[i].Size = new System.Drawing.Size(115, 21);
                this.buttons[i].TabIndex = 3 + i;
                this.Controls.Add(this.buttonLabels[i]);
                this.Controls.Add(this.buttons[i]);
            }
            // 
            // mappingSave
            // 
            this.mappingSave.AutoSize = true;
            this.mappingSave.Location = new System.Drawing.Point(12, 381);
            this.mappingSave.Name = "mappingSave";
            this.mappingSave.TabIndex = 27;
            this.mappingSave.Text = "Store the mapping on the device";
            this.mappingSave.UseVisualStyleBackColor = true;
            // 
            // SaveMappings
            // 
            this.SaveMappings.Location = new System.Drawing.Point(315, 377);
            this.SaveMappings.Name = "SaveMappings";
            this.SaveMappings.Size = new System.Drawing.Size(115, 23);
            this.SaveMappings.TabIndex = 28;
            this.SaveMappings.Text = "Save to Port";
            this.SaveMappings.UseVisualStyleBackColor = true;
            // 
            // mapper
            // 
            this.ClientSize = new System.Drawing.Size(445, 412);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.presets);
            this.Controls.Add(this.mapperName);
            this.Controls.Add(this.mapperSave);
            this.Controls.Add(this.mappingSave);
            this.Controls.Add(this.SaveMappings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "mapper";
            this.Text = "Mapper";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox presets;
        private System.Windows.Forms.TextBox mapperName;
        private System.Windows.Forms.Button mapperSave;
        private System.Windows.Forms.Label[] buttonLabels = new System.Windows.Forms.Label[24];
        private System.Windows.Forms.ComboBox[] buttons = new System.Windows.Forms.ComboBox[24];
        private System.Windows.Forms.CheckBox mappingSave;
        private System.Windows.Forms.Button SaveMappings;
    }
}
