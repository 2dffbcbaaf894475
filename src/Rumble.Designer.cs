namespace ZALRANIX
{
    partial class Rumble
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rumble));
            this.playerSelect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.et1 = new System.Windows.Forms.Label();
            this.Effect1 = new System.Windows.Forms.ComboBox();
            this.et2 = new System.Windows.Forms.Label();
            this.Effect2 = new System.Windows.Forms.ComboBox();
            this.Amount = new System.Windows.Forms.Label();
            this.Strength = new System.Windows.Forms.TextBox();
            this.Test1 = new System.Windows.Forms.Button();
            this.Test2 = new System.Windows.Forms.Button();
            this.Time = new System.Windows.Forms.TextBox();
            this.Durration = new System.Windows.Forms.Label();
            this.spamTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.infL = new System.Windows.Forms.CheckBox();
            this.wheel = new System.Windows.Forms.PictureBox();
            this.dc = new System.Windows.Forms.PictureBox();
            this.n64 = new System.Windows.Forms.PictureBox();
            this.gc = new System.Windows.Forms.PictureBox();
            this.psx = new System.Windows.Forms.PictureBox();
            this.unknown = new System.Windows.Forms.PictureBox();
            this.pole = new System.Windows.Forms.PictureBox();
            this.stopStrong = new System.Windows.Forms.Button();
            this.stopSmall = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.wheel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.n64)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unknown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pole)).BeginInit();
            this.SuspendLayout();
            // 
            // playerSelect
            // 
            this.playerSelect.FormattingEnabled = true;
            this.playerSelect.Location = new System.Drawing.Point(48, 6);
            this.playerSelect.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.playerSelect.Name = "playerSelect";
            this.playerSelect.Size = new System.Drawing.Size(100, 21);
            this.playerSelect.TabIndex = 0;
            this.playerSelect.SelectedIndexChanged += new System.EventHandler(this.playerSelect_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Player :";
            // 
            // et1
            // 
            this.et1.AutoSize = true;
            this.et1.Location = new System.Drawing.Point(0, 182);
            this.et1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.et1.Name = "et1";
            this.et1.Size = new System.Drawing.Size(68, 13);
            this.et1.TabIndex = 3;
            this.et1.Text = "Effect Type :";
            // 
            // Effect1
            // 
            this.Effect1.FormattingEnabled = true;
            this.Effect1.Items.AddRange(new object[] {
            "API motor 1 (large)",
            "DX Constant"});
            this.Effect1.Location = new System.Drawing.Point(0, 202);
            this.Effect1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Effect1.Name = "Effect1";
            this.Effect1.Size = new System.Drawing.Size(94, 21);
            this.Effect1.TabIndex = 2;
            this.Effect1.SelectedIndexChanged += new System.EventHandler(this.Effect1_SelectedIndexChanged);
            // 
            // et2
            // 
            this.et2.AutoSize = true;
            this.et2.Location = new System.Drawing.Point(228, 182);
            this.et2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.et2.Name = "et2";
            this.et2.Size = new System.Drawing.Size(68, 13);
            this.et2.TabIndex = 20;
            this.et2.Text = "Effect Type :";
            // 
            // Effect2
            // 
            this.Effect2.FormattingEnabled = true;
            this.Effect2.Items.AddRange(new object[] {
            "API motor 2 (small)",
            "DX Sine",
            "DX Square"});
            this.Effect2.Location = new System.Drawing.Point(204, 202);
            this.Effect2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Effect2.Name = "Effect2";
            this.Effect2.Size = new System.Drawing.Size(94, 21);
            this.Effect2.TabIndex = 21;
            this.Effect2.SelectedIndexChanged += new System.EventHandler(this.Effect2_SelectedIndexChanged);
            // 
            // Amount
            // 
            this.Amount.AutoSize = true;
            this.Amount.Location = new System.Drawing.Point(0, 228);
            this.Amount.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Amount.Name = "Amount";
            this.Amount.Size = new System.Drawing.Size(58, 13);
            this.Amount.TabIndex = 23;
            this.Amount.Text = "Strength :";
            // 
            // Strength
            // 
            this.Strength.Location = new System.Drawing.Point(54, 228);
            this.Strength.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Strength.Name = "Strength";
            this.Strength.Size = new System.Drawing.Size(22, 22);
            this.Strength.TabIndex = 24;
            this.Strength.TextChanged += new System.EventHandler(this.Strength_TextChanged);
            // 
            // Test1
            // 
            this.Test1.Location = new System.Drawing.Point(0, 156);
            this.Test1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Test1.Name = "Test1";
            this.Test1.Size = new System.Drawing.Size(60, 26);
            this.Test1.TabIndex = 25;
            this.Test1.Text = "Large";
            this.Test1.UseVisualStyleBackColor = true;
            this.Test1.Click += new System.EventHandler(this.Strong_Click);
            // 
            // Test2
            // 
            this.Test2.Location = new System.Drawing.Point(240, 156);
            this.Test2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Test2.Name = "Test2";
            this.Test2.Size = new System.Drawing.Size(60, 26);
            this.Test2.TabIndex = 26;
            this.Test2.Text = "Small";
            this.Test2.UseVisualStyleBackColor = true;
            this.Test2.Click += new System.EventHandler(this.Week_Click);
            // 
            // Time
            // 
            this.Time.Location = new System.Drawing.Point(165, 228);
            this.Time.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Time.Name = "Time";
            this.Time.Size = new System.Drawing.Size(54, 22);
            this.Time.TabIndex = 28;
            this.Time.TextChanged += new System.EventHandler(this.time_TextChanged);
            // 
            // Durration
            // 
            this.Durration.AutoSize = true;
            this.Durration.Location = new System.Drawing.Point(88, 228);
            this.Durration.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Durration.Name = "Durration";
            this.Durration.Size = new System.Drawing.Size(83, 13);
            this.Durration.TabIndex = 27;
            this.Durration.Text = "Durration (ms):";
            // 
            // spamTime
            // 
            this.spamTime.Location = new System.Drawing.Point(113, 276);
            this.spamTime.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.spamTime.Name = "spamTime";
            this.spamTime.Size = new System.Drawing.Size(22, 22);
            this.spamTime.TabIndex = 33;
            this.spamTime.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 278);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "Spam recount test.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(102, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 26);
            this.label3.TabIndex = 36;
            this.label3.Text = "No rumble capable \r\ncontrollers found!";
            // 
            // infL
            // 
            this.infL.AutoSize = true;
            this.infL.Location = new System.Drawing.Point(231, 228);
            this.infL.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.infL.Name = "infL";
            this.infL.Size = new System.Drawing.Size(63, 17);
            this.infL.TabIndex = 30;
            this.infL.Text = "Infinite";
            this.infL.UseVisualStyleBackColor = true;
            this.infL.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // wheel
            // 
            this.wheel.Image = ((System.Drawing.Image)(resources.GetObject("wheel.Image")));
            this.wheel.Location = new System.Drawing.Point(69, 52);
            this.wheel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.wheel.Name = "wheel";
            this.wheel.Size = new System.Drawing.Size(156, 130);
            this.wheel.TabIndex = 19;
            this.wheel.TabStop = false;
            // 
            // dc
            // 
            this.dc.Image = ((System.Drawing.Image)(resources.GetObject("dc.Image")));
            this.dc.Location = new System.Drawing.Point(69, 52);
            this.dc.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.dc.Name = "dc";
            this.dc.Size = new System.Drawing.Size(156, 130);
            this.dc.TabIndex = 18;
            this.dc.TabStop = false;
            // 
            // n64
            // 
            this.n64.Image = ((System.Drawing.Image)(resources.GetObject("n64.Image")));
            this.n64.Location = new System.Drawing.Point(69, 52);
            this.n64.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.n64.Name = "n64";
            this.n64.Size = new System.Drawing.Size(162, 130);
            this.n64.TabIndex = 17;
            this.n64.TabStop = false;
            // 
            // gc
            // 
            this.gc.Image = ((System.Drawing.Image)(resources.GetObject("gc.Image")));
            this.gc.Location = new System.Drawing.Point(69, 52);
            this.gc.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(168, 130);
            this.gc.TabIndex = 16;
            this.gc.TabStop = false;
            // 
            // psx
            // 
            this.psx.Image = ((System.Drawing.Image)(resources.GetObject("psx.Image")));
            this.psx.Location = new System.Drawing.Point(69, 52);
            this.psx.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.psx.Name = "psx";
            this.psx.Size = new System.Drawing.Size(168, 130);
            this.psx.TabIndex = 15;
            this.psx.TabStop = false;
            // 
            // unknown
            // 
            this.unknown.Image = ((System.Drawing.Image)(resources.GetObject("unknown.Image")));
            this.unknown.Location = new System.Drawing.Point(54, 65);
            this.unknown.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.unknown.Name = "unknown";
            this.unknown.Size = new System.Drawing.Size(199, 91);
            this.unknown.TabIndex = 40;
            this.unknown.TabStop = false;
            // 
            // pole
            // 
            this.pole.Image = ((System.Drawing.Image)(resources.GetObject("pole.Image")));
            this.pole.Location = new System.Drawing.Point(54, 58);
            this.pole.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pole.Name = "pole";
            this.pole.Size = new System.Drawing.Size(199, 91);
            this.pole.TabIndex = 41;
            this.pole.TabStop = false;
            // 
            // stopStrong
            // 
            this.stopStrong.Location = new System.Drawing.Point(7, 248);
            this.stopStrong.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.stopStrong.Name = "stopStrong";
            this.stopStrong.Size = new System.Drawing.Size(42, 26);
            this.stopStrong.TabIndex = 42;
            this.stopStrong.Text = "Stop";
            this.stopStrong.UseVisualStyleBackColor = true;
            this.stopStrong.Click += new System.EventHandler(this.stopStrong_Click);
            // 
            // stopSmall
            // 
            this.stopSmall.Location = new System.Drawing.Point(251, 251);
            this.stopSmall.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.stopSmall.Name = "stopSmall";
            this.stopSmall.Size = new System.Drawing.Size(42, 26);
            this.stopSmall.TabIndex = 43;
            this.stopSmall.Text = "Stop";
            this.stopSmall.UseVisualStyleBackColor = true;
            this.stopSmall.Click += new System.EventHandler(this.stopSmall_Click);
            // 
            // Rumble
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.stopSmall);
            this.Controls.Add(this.stopStrong);
            this.Controls.Add(this.pole);
            this.Controls.Add(this.unknown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.spamTime);
            this.Controls.Add(this.infL);
            this.Controls.Add(this.Time);
            this.Controls.Add(this.Durration);
            this.Controls.Add(this.Test2);
            this.Controls.Add(this.Test1);
            this.Controls.Add(this.Strength);
            this.Controls.Add(this.Amount);
            this.Controls.Add(this.Effect2);
            this.Controls.Add(this.et2);
            this.Controls.Add(this.wheel);
            this.Controls.Add(this.dc);
            this.Controls.Add(this.n64);
            this.Controls.Add(this.gc);
            this.Controls.Add(this.psx);
            this.Controls.Add(this.et1);
            this.Controls.Add(this.Effect1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.playerSelect);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.Name = "Rumble";
            this.Text = "Rumble";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Rumble_FormClosing);
            this.Load += new System.EventHandler(this.Rumble_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wheel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.n64)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unknown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pole)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox playerSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label et1;
        private System.Windows.Forms.ComboBox Effect1;
        private System.Windows.Forms.PictureBox gc;
        private System.Windows.Forms.PictureBox psx;
        private System.Windows.Forms.PictureBox n64;
        private System.Windows.Forms.PictureBox wheel;
        private System.Windows.Forms.Label et2;
        private System.Windows.Forms.ComboBox Effect2;
        private System.Windows.Forms.PictureBox dc;
        private System.Windows.Forms.Label Amount;
        private System.Windows.Forms.TextBox Strength;
        private System.Windows.Forms.Button Test1;
        private System.Windows.Forms.Button Test2;
        private System.Windows.Forms.TextBox Time;
        private System.Windows.Forms.Label Durration;
        private System.Windows.Forms.TextBox spamTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox infL;
        private System.Windows.Forms.PictureBox unknown;
        private System.Windows.Forms.PictureBox pole;
        private System.Windows.Forms.Button stopStrong;
        private System.Windows.Forms.Button stopSmall;
    }
}
