using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace ZALRANIX
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.titleGB = new System.Windows.Forms.GroupBox();
            this.ad = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.fourplayGB = new System.Windows.Forms.GroupBox();
            this.port4Update = new System.Windows.Forms.Button();
            this.port3Update = new System.Windows.Forms.Button();
            this.port1Update = new System.Windows.Forms.Button();
            this.port2Update = new System.Windows.Forms.Button();
            this.fpgb4 = new System.Windows.Forms.GroupBox();
            this.e_reset_4 = new System.Windows.Forms.Button();
            this.Latency4 = new System.Windows.Forms.ComboBox();
            this.Latency_l4 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.n64Range4 = new System.Windows.Forms.Button();
            this.product_image_4 = new System.Windows.Forms.PictureBox();
            this.t_txt_4 = new System.Windows.Forms.Label();
            this.turbo4 = new System.Windows.Forms.TextBox();
            this.HK4 = new System.Windows.Forms.Button();
            this.forceSave4 = new System.Windows.Forms.CheckBox();
            this.forcedID4 = new System.Windows.Forms.ComboBox();
            this.playerID4 = new System.Windows.Forms.Label();
            this.memcard4 = new System.Windows.Forms.Button();
            this.pause4 = new System.Windows.Forms.Button();
            this.psx4 = new System.Windows.Forms.Button();
            this.talk4 = new System.Windows.Forms.Button();
            this.hsdtxt4 = new System.Windows.Forms.Label();
            this.dpadtxt4 = new System.Windows.Forms.Label();
            this.a2dtxt4 = new System.Windows.Forms.Label();
            this.e_save_4 = new System.Windows.Forms.Button();
            this.reset4 = new System.Windows.Forms.Button();
            this.SendJolt4 = new System.Windows.Forms.Button();
            this.eeprom4 = new System.Windows.Forms.Button();
            this.mapper4 = new System.Windows.Forms.Button();
            this.pb4 = new System.Windows.Forms.PictureBox();
            this.apdtxt4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.CDinput4 = new System.Windows.Forms.TextBox();
            this.FMinput4 = new System.Windows.Forms.TextBox();
            this.udlrtxt4 = new System.Windows.Forms.Label();
            this.label2fmversiontxt4 = new System.Windows.Forms.Label();
            this.dcontrollertxt4 = new System.Windows.Forms.Label();
            this.fpgb3 = new System.Windows.Forms.GroupBox();
            this.e_reset_3 = new System.Windows.Forms.Button();
            this.Latency3 = new System.Windows.Forms.ComboBox();
            this.stp3 = new System.Windows.Forms.Button();
            this.Latency_l3 = new System.Windows.Forms.Label();
            this.n64Range3 = new System.Windows.Forms.Button();
            this.product_image_3 = new System.Windows.Forms.PictureBox();
            this.t_txt_3 = new System.Windows.Forms.Label();
            this.turbo3 = new System.Windows.Forms.TextBox();
            this.HK3 = new System.Windows.Forms.Button();
            this.forceSave3 = new System.Windows.Forms.CheckBox();
            this.forcedID3 = new System.Windows.Forms.ComboBox();
            this.playerID3 = new System.Windows.Forms.Label();
            this.memcard3 = new System.Windows.Forms.Button();
            this.pause3 = new System.Windows.Forms.Button();
            this.psx3 = new System.Windows.Forms.Button();
            this.talk3 = new System.Windows.Forms.Button();
            this.hsdtxt3 = new System.Windows.Forms.Label();
            this.dpadtxt3 = new System.Windows.Forms.Label();
            this.a2dtxt3 = new System.Windows.Forms.Label();
            this.stp4 = new System.Windows.Forms.Button();
            this.reset3 = new System.Windows.Forms.Button();
            this.sendJolt3 = new System.Windows.Forms.Button();
            this.eeprom3 = new System.Windows.Forms.Button();
            this.mapper3 = new System.Windows.Forms.Button();
            this.pb3 = new System.Windows.Forms.PictureBox();
            this.apdtxt3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.FMinput3 = new System.Windows.Forms.TextBox();
            this.fmversiontxt3 = new System.Windows.Forms.Label();
            this.CDinput3 = new System.Windows.Forms.TextBox();
            this.udlrtxt3 = new System.Windows.Forms.Label();
            this.dcontrollertxt3 = new System.Windows.Forms.Label();
            this.fpgb2 = new System.Windows.Forms.GroupBox();
            this.e_reset_2 = new System.Windows.Forms.Button();
            this.Latency2 = new System.Windows.Forms.ComboBox();
            this.Latency_l2 = new System.Windows.Forms.Label();
            this.stp2 = new System.Windows.Forms.Button();
            this.n64Range2 = new System.Windows.Forms.Button();
            this.product_image_2 = new System.Windows.Forms.PictureBox();
            this.t_txt_2 = new System.Windows.Forms.Label();
            this.turbo2 = new System.Windows.Forms.TextBox();
            this.HK2 = new System.Windows.Forms.Button();
            this.forceSave2 = new System.Windows.Forms.CheckBox();
            this.forcedID2 = new System.Windows.Forms.ComboBox();
            this.playerID2 = new System.Windows.Forms.Label();
            this.memcard2 = new System.Windows.Forms.Button();
            this.pause2 = new System.Windows.Forms.Button();
            this.psx2 = new System.Windows.Forms.Button();
            this.talk2 = new System.Windows.Forms.Button();
            this.hsdtxt2 = new System.Windows.Forms.Label();
            this.dpadtxt2 = new System.Windows.Forms.Label();
            this.a2dtxt2 = new System.Windows.Forms.Label();
            this.reset2 = new System.Windows.Forms.Button();
            this.e_save_2 = new System.Windows.Forms.Button();
            this.sendJolt2 = new System.Windows.Forms.Button();
            this.eeprom2 = new System.Windows.Forms.Button();
            this.mapper2 = new System.Windows.Forms.Button();
            this.pb2 = new System.Windows.Forms.PictureBox();
            this.apdtxt2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.FMinput2 = new System.Windows.Forms.TextBox();
            this.fmversiontxt2 = new System.Windows.Forms.Label();
            this.CDinput2 = new System.Windows.Forms.TextBox();
            this.udlrtxt2 = new System.Windows.Forms.Label();
            this.dcontrollertxt2 = new System.Windows.Forms.Label();
            this.fpgb1 = new System.Windows.Forms.GroupBox();
            this.t_txt_1 = new System.Windows.Forms.Label();
            this.stp1 = new System.Windows.Forms.Button();
            this.pause1 = new System.Windows.Forms.Button();
            this.Latency1 = new System.Windows.Forms.ComboBox();
            this.Latency_l1 = new System.Windows.Forms.Label();
            this.n64Range1 = new System.Windows.Forms.Button();
            this.product_image_1 = new System.Windows.Forms.PictureBox();
            this.turbo1 = new System.Windows.Forms.TextBox();
            this.HK1 = new System.Windows.Forms.Button();
            this.forceSave1 = new System.Windows.Forms.CheckBox();
            this.forcedID1 = new System.Windows.Forms.ComboBox();
            this.playerID1 = new System.Windows.Forms.Label();
            this.memcard1 = new System.Windows.Forms.Button();
            this.psx1 = new System.Windows.Forms.Button();
            this.talk1 = new System.Windows.Forms.Button();
            this.hsdtxt1 = new System.Windows.Forms.Label();
            this.dpadtxt1 = new System.Windows.Forms.Label();
            this.a2dtxt1 = new System.Windows.Forms.Label();
            this.e_reset_1 = new System.Windows.Forms.Button();
            this.e_save_1 = new System.Windows.Forms.Button();
            this.reset1 = new System.Windows.Forms.Button();
            this.SendJolt1 = new System.Windows.Forms.Button();
            this.eeprom1 = new System.Windows.Forms.Button();
            this.mapper1 = new System.Windows.Forms.Button();
            this.pb1 = new System.Windows.Forms.PictureBox();
            this.apdtxt1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.FMinput1 = new System.Windows.Forms.TextBox();
            this.CDinput1 = new System.Windows.Forms.TextBox();
            this.fmversiontxt1 = new System.Windows.Forms.Label();
            this.udlrtxt1 = new System.Windows.Forms.Label();
            this.dcontrollertxt1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fILEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoSetPlayersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAPlayPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.player1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.player2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.player3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.player4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAllTo1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearnPortNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedRumbleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDefaultLCDImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.autoCheckForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForZalroViaTerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpForumsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playDocumentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineAPIManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoBox = new System.Windows.Forms.Label();
            this.errorBox = new System.Windows.Forms.Button();
            this.titleGB.SuspendLayout();
            this.fourplayGB.SuspendLayout();
            this.fpgb4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.product_image_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb4)).BeginInit();
            this.fpgb3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.product_image_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb3)).BeginInit();
            this.fpgb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.product_image_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb2)).BeginInit();
            this.fpgb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.product_image_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleGB
            // 
            this.titleGB.Controls.Add(this.ad);
            this.titleGB.Controls.Add(this.label1);
            this.titleGB.Controls.Add(this.fourplayGB);
            this.titleGB.Location = new System.Drawing.Point(0, 107);
            this.titleGB.Name = "titleGB";
            this.titleGB.Size = new System.Drawing.Size(815, 524);
            this.titleGB.TabIndex = 7;
            this.titleGB.TabStop = false;
            this.titleGB.Text = "API Control App";
            this.titleGB.Enter += new System.EventHandler(this.titleGB_Enter);
            // 
            // ad
            // 
            this.ad.AutoSize = true;
            this.ad.Location = new System.Drawing.Point(107, 18);
            this.ad.Name = "ad";
            this.ad.Size = new System.Drawing.Size(204, 13);
            this.ad.TabIndex = 57;
            this.ad.TabStop = true;
            this.ad.Text = "Still using the: ADAPTER, consider the:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(452, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(386, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Press and hold down the upgrade/reset button to upgrade the firmware. ";
            // 
            // fourplayGB
            // 
            this.fourplayGB.Controls.Add(this.port4Update);
            this.fourplayGB.Controls.Add(this.port3Update);
            this.fourplayGB.Controls.Add(this.port1Update);
            this.fourplayGB.Controls.Add(this.port2Update);
            this.fourplayGB.Controls.Add(this.fpgb4);
            this.fourplayGB.Controls.Add(this.fpgb3);
            this.fourplayGB.Controls.Add(this.fpgb2);
            this.fourplayGB.Controls.Add(this.fpgb1);
            this.fourplayGB.Location = new System.Drawing.Point(6, 37);
            this.fourplayGB.Name = "fourplayGB";
            this.fourplayGB.Size = new System.Drawing.Size(797, 480);
            this.fourplayGB.TabIndex = 6;
            this.fourplayGB.TabStop = false;
            this.fourplayGB.Text = "4-Play info";
            // 
            // port4Update
            // 
            this.port4Update.Location = new System.Drawing.Point(621, 391);
            this.port4Update.Name = "port4Update";
            this.port4Update.Size = new System.Drawing.Size(112, 54);
            this.port4Update.TabIndex = 45;
            this.port4Update.Text = "Update";
            this.port4Update.UseVisualStyleBackColor = true;
            this.port4Update.Click += new System.EventHandler(this.port4Update_Click_1);
            // 
            // port3Update
            // 
            this.port3Update.Location = new System.Drawing.Point(621, 276);
            this.port3Update.Name = "port3Update";
            this.port3Update.Size = new System.Drawing.Size(112, 54);
            this.port3Update.TabIndex = 44;
            this.port3Update.Text = "Update";
            this.port3Update.UseVisualStyleBackColor = true;
            this.port3Update.Click += new System.EventHandler(this.port3Update_Click_1);
            // 
            // port1Update
            // 
            this.port1Update.Location = new System.Drawing.Point(624, 50);
            this.port1Update.Name = "port1Update";
            this.port1Update.Size = new System.Drawing.Size(112, 54);
            this.port1Update.TabIndex = 42;
            this.port1Update.Text = "Update";
            this.port1Update.UseVisualStyleBackColor = true;
            this.port1Update.Click += new System.EventHandler(this.port1Update_Click_1);
            // 
            // port2Update
            // 
            this.port2Update.Location = new System.Drawing.Point(622, 162);
            this.port2Update.Name = "port2Update";
            this.port2Update.Size = new System.Drawing.Size(112, 54);
            this.port2Update.TabIndex = 43;
            this.port2Update.Text = "Update";
            this.port2Update.UseVisualStyleBackColor = true;
            this.port2Update.Click += new System.EventHandler(this.port2Update_Click_1);
            // 
            // fpgb4
            // 
            this.fpgb4.Controls.Add(this.e_reset_4);
            this.fpgb4.Controls.Add(this.Latency4);
            this.fpgb4.Controls.Add(this.Latency_l4);
            this.fpgb4.Controls.Add(this.button4);
            this.fpgb4.Controls.Add(this.n64Range4);
            this.fpgb4.Controls.Add(this.product_image_4);
            this.fpgb4.Controls.Add(this.t_txt_4);
            this.fpgb4.Controls.Add(this.turbo4);
            this.fpgb4.Controls.Add(this.HK4);
            this.fpgb4.Controls.Add(this.forceSave4);
            this.fpgb4.Controls.Add(this.forcedID4);
            this.fpgb4.Controls.Add(this.playerID4);
            this.fpgb4.Controls.Add(this.memcard4);
            this.fpgb4.Controls.Add(this.pause4);
            this.fpgb4.Controls.Add(this.psx4);
            this.fpgb4.Controls.Add(this.talk4);
            this.fpgb4.Controls.Add(this.hsdtxt4);
            this.fpgb4.Controls.Add(this.dpadtxt4);
            this.fpgb4.Controls.Add(this.a2dtxt4);
            this.fpgb4.Controls.Add(this.e_save_4);
            this.fpgb4.Controls.Add(this.reset4);
            this.fpgb4.Controls.Add(this.SendJolt4);
            this.fpgb4.Controls.Add(this.eeprom4);
            this.fpgb4.Controls.Add(this.mapper4);
            this.fpgb4.Controls.Add(this.pb4);
            this.fpgb4.Controls.Add(this.apdtxt4);
            this.fpgb4.Controls.Add(this.label9);
            this.fpgb4.Controls.Add(this.CDinput4);
            this.fpgb4.Controls.Add(this.FMinput4);
            this.fpgb4.Controls.Add(this.udlrtxt4);
            this.fpgb4.Controls.Add(this.label2fmversiontxt4);
            this.fpgb4.Controls.Add(this.dcontrollertxt4);
            this.fpgb4.ForeColor = System.Drawing.Color.Green;
            this.fpgb4.Location = new System.Drawing.Point(8, 361);
            this.fpgb4.Name = "fpgb4";
            this.fpgb4.Size = new System.Drawing.Size(782, 111);
            this.fpgb4.TabIndex = 12;
            this.fpgb4.TabStop = false;
            this.fpgb4.Text = "4-Play: Player4";
            this.fpgb4.Enter += new System.EventHandler(this.fpgb4_Enter);
            // 
            // e_reset_4
            // 
            this.e_reset_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.e_reset_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.e_reset_4.ForeColor = System.Drawing.Color.Crimson;
            this.e_reset_4.Location = new System.Drawing.Point(276, 81);
            this.e_reset_4.Name = "e_reset_4";
            this.e_reset_4.Size = new System.Drawing.Size(95, 25);
            this.e_reset_4.TabIndex = 60;
            this.e_reset_4.Text = "Restore Defaults";
            this.e_reset_4.Click += new System.EventHandler(this.e_reset_4_Click);
            // 
            // Latency4
            // 
            this.Latency4.FormattingEnabled = true;
            this.Latency4.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64",
            "128"});
            this.Latency4.Location = new System.Drawing.Point(140, 19);
            this.Latency4.Name = "Latency4";
            this.Latency4.Size = new System.Drawing.Size(40, 21);
            this.Latency4.TabIndex = 59;
            this.Latency4.SelectedIndexChanged += new System.EventHandler(this.Latency4_SelectedIndexChanged);
            this.Latency4.MouseHover += new System.EventHandler(this.Latency4_MouseHover);
            // 
            // Latency_l4
            // 
            this.Latency_l4.AutoSize = true;
            this.Latency_l4.Location = new System.Drawing.Point(93, 25);
            this.Latency_l4.Name = "Latency_l4";
            this.Latency_l4.Size = new System.Drawing.Size(45, 13);
            this.Latency_l4.TabIndex = 58;
            this.Latency_l4.Text = "Latency";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(148, -7);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(86, 23);
            this.button4.TabIndex = 55;
            this.button4.Text = "Set to Player";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.stp4_Click);
            this.button4.MouseHover += new System.EventHandler(this.stp4_MouseHover);
            // 
            // n64Range4
            // 
            this.n64Range4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.n64Range4.Location = new System.Drawing.Point(275, 48);
            this.n64Range4.Name = "n64Range4";
            this.n64Range4.Size = new System.Drawing.Size(96, 25);
            this.n64Range4.TabIndex = 55;
            this.n64Range4.Text = "Set Stick Range";
            this.n64Range4.Click += new System.EventHandler(this.n64Range4_Click);
            this.n64Range4.MouseHover += new System.EventHandler(this.n64Range4_MouseHover);
            // 
            // product_image_4
            // 
            this.product_image_4.Location = new System.Drawing.Point(6, 19);
            this.product_image_4.Name = "product_image_4";
            this.product_image_4.Size = new System.Drawing.Size(29, 26);
            this.product_image_4.TabIndex = 53;
            this.product_image_4.TabStop = false;
            // 
            // t_txt_4
            // 
            this.t_txt_4.AutoSize = true;
            this.t_txt_4.ForeColor = System.Drawing.Color.DimGray;
            this.t_txt_4.Location = new System.Drawing.Point(379, 13);
            this.t_txt_4.Name = "t_txt_4";
            this.t_txt_4.Size = new System.Drawing.Size(43, 13);
            this.t_txt_4.TabIndex = 51;
            this.t_txt_4.Text = "TURBO";
            // 
            // turbo4
            // 
            this.turbo4.Location = new System.Drawing.Point(384, 27);
            this.turbo4.Name = "turbo4";
            this.turbo4.Size = new System.Drawing.Size(47, 22);
            this.turbo4.TabIndex = 50;
            this.turbo4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.turbo4_KeyPress);
            this.turbo4.MouseEnter += new System.EventHandler(this.turbo4_MouseEnter);
            // 
            // HK4
            // 
            this.HK4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HK4.Location = new System.Drawing.Point(373, 48);
            this.HK4.Name = "HK4";
            this.HK4.Size = new System.Drawing.Size(67, 25);
            this.HK4.TabIndex = 48;
            this.HK4.Text = "HotKey";
            this.HK4.Click += new System.EventHandler(this.HK4_Click);
            this.HK4.MouseHover += new System.EventHandler(this.HK4_MouseHover);
            // 
            // forceSave4
            // 
            this.forceSave4.AutoSize = true;
            this.forceSave4.ForeColor = System.Drawing.Color.Black;
            this.forceSave4.Location = new System.Drawing.Point(5, 49);
            this.forceSave4.Name = "forceSave4";
            this.forceSave4.Size = new System.Drawing.Size(93, 17);
            this.forceSave4.TabIndex = 46;
            this.forceSave4.Text = " Force Mode ";
            this.forceSave4.UseVisualStyleBackColor = true;
            this.forceSave4.MouseEnter += new System.EventHandler(this.forceSave4_MouseEnter);
            this.forceSave4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.forceSave4_MouseUp);
            // 
            // forcedID4
            // 
            this.forcedID4.FormattingEnabled = true;
            this.forcedID4.Location = new System.Drawing.Point(96, 46);
            this.forcedID4.Name = "forcedID4";
            this.forcedID4.Size = new System.Drawing.Size(84, 21);
            this.forcedID4.TabIndex = 45;
            this.forcedID4.SelectedIndexChanged += new System.EventHandler(this.forcedID4_SelectedIndexChanged);
            // 
            // playerID4
            // 
            this.playerID4.AutoSize = true;
            this.playerID4.ForeColor = System.Drawing.Color.Black;
            this.playerID4.Location = new System.Drawing.Point(36, 27);
            this.playerID4.Name = "playerID4";
            this.playerID4.Size = new System.Drawing.Size(54, 13);
            this.playerID4.TabIndex = 43;
            this.playerID4.Text = "Player ID:";
            // 
            // memcard4
            // 
            this.memcard4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.memcard4.Location = new System.Drawing.Point(505, 15);
            this.memcard4.Name = "memcard4";
            this.memcard4.Size = new System.Drawing.Size(62, 25);
            this.memcard4.TabIndex = 42;
            this.memcard4.Text = "MemCard";
            this.memcard4.Click += new System.EventHandler(this.memcard4_Click);
            this.memcard4.MouseHover += new System.EventHandler(this.memcard4_MouseHover);
            // 
            // pause4
            // 
            this.pause4.Location = new System.Drawing.Point(90, -7);
            this.pause4.Name = "pause4";
            this.pause4.Size = new System.Drawing.Size(52, 23);
            this.pause4.TabIndex = 40;
            this.pause4.Text = "Pause";
            this.pause4.UseVisualStyleBackColor = true;
            this.pause4.Click += new System.EventHandler(this.pause4_Click);
            this.pause4.MouseHover += new System.EventHandler(this.pause4_MouseHover);
            // 
            // psx4
            // 
            this.psx4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.psx4.Enabled = false;
            this.psx4.Location = new System.Drawing.Point(441, 81);
            this.psx4.Name = "psx4";
            this.psx4.Size = new System.Drawing.Size(62, 25);
            this.psx4.TabIndex = 39;
            this.psx4.Text = "PSX";
            this.psx4.Click += new System.EventHandler(this.psx4_Click);
            this.psx4.MouseHover += new System.EventHandler(this.psx4_MouseHover);
            // 
            // talk4
            // 
            this.talk4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.talk4.Location = new System.Drawing.Point(441, 48);
            this.talk4.Name = "talk4";
            this.talk4.Size = new System.Drawing.Size(62, 25);
            this.talk4.TabIndex = 38;
            this.talk4.Text = "Talk";
            this.talk4.Click += new System.EventHandler(this.talk4_Click);
            this.talk4.MouseHover += new System.EventHandler(this.talk4_MouseHover);
            // 
            // hsdtxt4
            // 
            this.hsdtxt4.AutoSize = true;
            this.hsdtxt4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hsdtxt4.ForeColor = System.Drawing.Color.Gray;
            this.hsdtxt4.Location = new System.Drawing.Point(177, 65);
            this.hsdtxt4.Name = "hsdtxt4";
            this.hsdtxt4.Size = new System.Drawing.Size(101, 13);
            this.hsdtxt4.TabIndex = 37;
            this.hsdtxt4.Text = "Hotswap Disabled";
            this.hsdtxt4.Click += new System.EventHandler(this.hsdtxt4_Click);
            // 
            // dpadtxt4
            // 
            this.dpadtxt4.AutoSize = true;
            this.dpadtxt4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dpadtxt4.ForeColor = System.Drawing.Color.Gray;
            this.dpadtxt4.Location = new System.Drawing.Point(181, 50);
            this.dpadtxt4.Name = "dpadtxt4";
            this.dpadtxt4.Size = new System.Drawing.Size(65, 13);
            this.dpadtxt4.TabIndex = 37;
            this.dpadtxt4.Text = "D-Pad Only";
            // 
            // a2dtxt4
            // 
            this.a2dtxt4.AutoSize = true;
            this.a2dtxt4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.a2dtxt4.ForeColor = System.Drawing.Color.Gray;
            this.a2dtxt4.Location = new System.Drawing.Point(262, 33);
            this.a2dtxt4.Name = "a2dtxt4";
            this.a2dtxt4.Size = new System.Drawing.Size(122, 13);
            this.a2dtxt4.TabIndex = 36;
            this.a2dtxt4.Text = "Analog to Dpad Mode";
            this.a2dtxt4.Click += new System.EventHandler(this.a2dtxt4_Click);
            // 
            // e_save_4
            // 
            this.e_save_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.e_save_4.Location = new System.Drawing.Point(185, 81);
            this.e_save_4.Name = "e_save_4";
            this.e_save_4.Size = new System.Drawing.Size(84, 25);
            this.e_save_4.TabIndex = 36;
            this.e_save_4.Text = "Save Modes";
            this.e_save_4.Click += new System.EventHandler(this.e_save_4_Click);
            this.e_save_4.MouseHover += new System.EventHandler(this.e_save_4_MouseHover);
            // 
            // reset4
            // 
            this.reset4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.reset4.ForeColor = System.Drawing.Color.Crimson;
            this.reset4.Location = new System.Drawing.Point(373, 81);
            this.reset4.Name = "reset4";
            this.reset4.Size = new System.Drawing.Size(67, 25);
            this.reset4.TabIndex = 30;
            this.reset4.Text = "Reset Port";
            this.reset4.Click += new System.EventHandler(this.reset4_Click);
            this.reset4.MouseHover += new System.EventHandler(this.reset4_MouseHover);
            // 
            // SendJolt4
            // 
            this.SendJolt4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SendJolt4.Location = new System.Drawing.Point(441, 15);
            this.SendJolt4.Name = "SendJolt4";
            this.SendJolt4.Size = new System.Drawing.Size(62, 25);
            this.SendJolt4.TabIndex = 27;
            this.SendJolt4.Text = "Rumble";
            this.SendJolt4.Click += new System.EventHandler(this.sendJolt4_Click);
            this.SendJolt4.MouseHover += new System.EventHandler(this.SendJolt4_MouseHover);
            // 
            // eeprom4
            // 
            this.eeprom4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.eeprom4.Location = new System.Drawing.Point(505, 81);
            this.eeprom4.Name = "eeprom4";
            this.eeprom4.Size = new System.Drawing.Size(62, 25);
            this.eeprom4.TabIndex = 25;
            this.eeprom4.Text = "EEPROM";
            this.eeprom4.Click += new System.EventHandler(this.eeprom4_Click);
            this.eeprom4.MouseHover += new System.EventHandler(this.eeprom4_MouseHover);
            // 
            // mapper4
            // 
            this.mapper4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mapper4.Location = new System.Drawing.Point(505, 48);
            this.mapper4.Name = "mapper4";
            this.mapper4.Size = new System.Drawing.Size(62, 25);
            this.mapper4.TabIndex = 24;
            this.mapper4.Text = "Mapper";
            this.mapper4.Click += new System.EventHandler(this.mapper4_Click);
            this.mapper4.MouseHover += new System.EventHandler(this.mapper4_MouseHover);
            // 
            // pb4
            // 
            this.pb4.Location = new System.Drawing.Point(567, 13);
            this.pb4.Name = "pb4";
            this.pb4.Size = new System.Drawing.Size(209, 92);
            this.pb4.TabIndex = 23;
            this.pb4.TabStop = false;
            // 
            // apdtxt4
            // 
            this.apdtxt4.AutoSize = true;
            this.apdtxt4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.apdtxt4.ForeColor = System.Drawing.Color.Gray;
            this.apdtxt4.Location = new System.Drawing.Point(268, 17);
            this.apdtxt4.Name = "apdtxt4";
            this.apdtxt4.Size = new System.Drawing.Size(110, 13);
            this.apdtxt4.TabIndex = 23;
            this.apdtxt4.Text = "AutoPause Disabled";
            this.apdtxt4.Click += new System.EventHandler(this.apdtxt4_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(184, 14);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "MODES:";
            // 
            // CDinput4
            // 
            this.CDinput4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.CDinput4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CDinput4.ForeColor = System.Drawing.Color.Yellow;
            this.CDinput4.Location = new System.Drawing.Point(80, 72);
            this.CDinput4.Name = "CDinput4";
            this.CDinput4.Size = new System.Drawing.Size(99, 15);
            this.CDinput4.TabIndex = 3;
            this.CDinput4.Text = "NONE/ATARI";
            // 
            // FMinput4
            // 
            this.FMinput4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.FMinput4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FMinput4.ForeColor = System.Drawing.Color.Yellow;
            this.FMinput4.Location = new System.Drawing.Point(108, 89);
            this.FMinput4.Name = "FMinput4";
            this.FMinput4.Size = new System.Drawing.Size(72, 15);
            this.FMinput4.TabIndex = 26;
            this.FMinput4.Text = "0.00";
            // 
            // udlrtxt4
            // 
            this.udlrtxt4.AutoSize = true;
            this.udlrtxt4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udlrtxt4.ForeColor = System.Drawing.Color.Gray;
            this.udlrtxt4.Location = new System.Drawing.Point(181, 33);
            this.udlrtxt4.Name = "udlrtxt4";
            this.udlrtxt4.Size = new System.Drawing.Size(75, 13);
            this.udlrtxt4.TabIndex = 6;
            this.udlrtxt4.Text = "D-Pad (UDLR)";
            this.udlrtxt4.Click += new System.EventHandler(this.udlrtxt4_Click);
            // 
            // label2fmversiontxt4
            // 
            this.label2fmversiontxt4.AutoSize = true;
            this.label2fmversiontxt4.ForeColor = System.Drawing.Color.Black;
            this.label2fmversiontxt4.Location = new System.Drawing.Point(1, 88);
            this.label2fmversiontxt4.Name = "label2fmversiontxt4";
            this.label2fmversiontxt4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2fmversiontxt4.Size = new System.Drawing.Size(98, 13);
            this.label2fmversiontxt4.TabIndex = 25;
            this.label2fmversiontxt4.Text = "Firmware Verison:";
            // 
            // dcontrollertxt4
            // 
            this.dcontrollertxt4.AutoSize = true;
            this.dcontrollertxt4.ForeColor = System.Drawing.Color.Black;
            this.dcontrollertxt4.Location = new System.Drawing.Point(1, 71);
            this.dcontrollertxt4.Name = "dcontrollertxt4";
            this.dcontrollertxt4.Size = new System.Drawing.Size(76, 13);
            this.dcontrollertxt4.TabIndex = 2;
            this.dcontrollertxt4.Text = "Controller ID:";
            // 
            // fpgb3
            // 
            this.fpgb3.Controls.Add(this.e_reset_3);
            this.fpgb3.Controls.Add(this.Latency3);
            this.fpgb3.Controls.Add(this.stp3);
            this.fpgb3.Controls.Add(this.Latency_l3);
            this.fpgb3.Controls.Add(this.n64Range3);
            this.fpgb3.Controls.Add(this.product_image_3);
            this.fpgb3.Controls.Add(this.t_txt_3);
            this.fpgb3.Controls.Add(this.turbo3);
            this.fpgb3.Controls.Add(this.HK3);
            this.fpgb3.Controls.Add(this.forceSave3);
            this.fpgb3.Controls.Add(this.forcedID3);
            this.fpgb3.Controls.Add(this.playerID3);
            this.fpgb3.Controls.Add(this.memcard3);
            this.fpgb3.Controls.Add(this.pause3);
            this.fpgb3.Controls.Add(this.psx3);
            this.fpgb3.Controls.Add(this.talk3);
            this.fpgb3.Controls.Add(this.hsdtxt3);
            this.fpgb3.Controls.Add(this.dpadtxt3);
            this.fpgb3.Controls.Add(this.a2dtxt3);
            this.fpgb3.Controls.Add(this.stp4);
            this.fpgb3.Controls.Add(this.reset3);
            this.fpgb3.Controls.Add(this.sendJolt3);
            this.fpgb3.Controls.Add(this.eeprom3);
            this.fpgb3.Controls.Add(this.mapper3);
            this.fpgb3.Controls.Add(this.pb3);
            this.fpgb3.Controls.Add(this.apdtxt3);
            this.fpgb3.Controls.Add(this.label7);
            this.fpgb3.Controls.Add(this.FMinput3);
            this.fpgb3.Controls.Add(this.fmversiontxt3);
            this.fpgb3.Controls.Add(this.CDinput3);
            this.fpgb3.Controls.Add(this.udlrtxt3);
            this.fpgb3.Controls.Add(this.dcontrollertxt3);
            this.fpgb3.ForeColor = System.Drawing.Color.Green;
            this.fpgb3.Location = new System.Drawing.Point(9, 245);
            this.fpgb3.Name = "fpgb3";
            this.fpgb3.Size = new System.Drawing.Size(782, 110);
            this.fpgb3.TabIndex = 11;
            this.fpgb3.TabStop = false;
            this.fpgb3.Text = "4-Play: Player3";
            // 
            // e_reset_3
            // 
            this.e_reset_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.e_reset_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.e_reset_3.ForeColor = System.Drawing.Color.Crimson;
            this.e_reset_3.Location = new System.Drawing.Point(274, 79);
            this.e_reset_3.Name = "e_reset_3";
            this.e_reset_3.Size = new System.Drawing.Size(95, 25);
            this.e_reset_3.TabIndex = 59;
            this.e_reset_3.Text = "Restore Defaults";
            this.e_reset_3.Click += new System.EventHandler(this.e_reset_3_Click);
            // 
            // Latency3
            // 
            this.Latency3.FormattingEnabled = true;
            this.Latency3.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64",
            "128"});
            this.Latency3.Location = new System.Drawing.Point(139, 21);
            this.Latency3.Name = "Latency3";
            this.Latency3.Size = new System.Drawing.Size(40, 21);
            this.Latency3.TabIndex = 59;
            this.Latency3.SelectedIndexChanged += new System.EventHandler(this.Latency3_SelectedIndexChanged);
            this.Latency3.MouseHover += new System.EventHandler(this.Latency3_MouseHover);
            // 
            // stp3
            // 
            this.stp3.Location = new System.Drawing.Point(147, -7);
            this.stp3.Name = "stp3";
            this.stp3.Size = new System.Drawing.Size(86, 23);
            this.stp3.TabIndex = 54;
            this.stp3.Text = "Set to Player";
            this.stp3.UseVisualStyleBackColor = true;
            this.stp3.Click += new System.EventHandler(this.stp3_Click);
            this.stp3.MouseHover += new System.EventHandler(this.stp3_MouseHover);
            // 
            // Latency_l3
            // 
            this.Latency_l3.AutoSize = true;
            this.Latency_l3.Location = new System.Drawing.Point(92, 27);
            this.Latency_l3.Name = "Latency_l3";
            this.Latency_l3.Size = new System.Drawing.Size(45, 13);
            this.Latency_l3.TabIndex = 58;
            this.Latency_l3.Text = "Latency";
            // 
            // n64Range3
            // 
            this.n64Range3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.n64Range3.Location = new System.Drawing.Point(274, 48);
            this.n64Range3.Name = "n64Range3";
            this.n64Range3.Size = new System.Drawing.Size(96, 25);
            this.n64Range3.TabIndex = 54;
            this.n64Range3.Text = "Set Stick Range";
            this.n64Range3.Click += new System.EventHandler(this.n64Range3_Click);
            this.n64Range3.MouseHover += new System.EventHandler(this.n64Range3_MouseHover);
            // 
            // product_image_3
            // 
            this.product_image_3.Location = new System.Drawing.Point(5, 26);
            this.product_image_3.Name = "product_image_3";
            this.product_image_3.Size = new System.Drawing.Size(29, 26);
            this.product_image_3.TabIndex = 52;
            this.product_image_3.TabStop = false;
            // 
            // t_txt_3
            // 
            this.t_txt_3.AutoSize = true;
            this.t_txt_3.ForeColor = System.Drawing.Color.DimGray;
            this.t_txt_3.Location = new System.Drawing.Point(379, 11);
            this.t_txt_3.Name = "t_txt_3";
            this.t_txt_3.Size = new System.Drawing.Size(43, 13);
            this.t_txt_3.TabIndex = 49;
            this.t_txt_3.Text = "TURBO";
            // 
            // turbo3
            // 
            this.turbo3.Location = new System.Drawing.Point(383, 24);
            this.turbo3.Name = "turbo3";
            this.turbo3.Size = new System.Drawing.Size(47, 22);
            this.turbo3.TabIndex = 48;
            this.turbo3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.turbo3_KeyPress);
            this.turbo3.MouseEnter += new System.EventHandler(this.turbo3_MouseEnter);
            // 
            // HK3
            // 
            this.HK3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HK3.Location = new System.Drawing.Point(372, 47);
            this.HK3.Name = "HK3";
            this.HK3.Size = new System.Drawing.Size(67, 25);
            this.HK3.TabIndex = 47;
            this.HK3.Text = "HotKey";
            this.HK3.Click += new System.EventHandler(this.HK3_Click);
            this.HK3.MouseHover += new System.EventHandler(this.HK3_MouseHover);
            // 
            // forceSave3
            // 
            this.forceSave3.AutoSize = true;
            this.forceSave3.ForeColor = System.Drawing.Color.Black;
            this.forceSave3.Location = new System.Drawing.Point(4, 51);
            this.forceSave3.Name = "forceSave3";
            this.forceSave3.Size = new System.Drawing.Size(93, 17);
            this.forceSave3.TabIndex = 45;
            this.forceSave3.Text = " Force Mode ";
            this.forceSave3.UseVisualStyleBackColor = true;
            this.forceSave3.MouseEnter += new System.EventHandler(this.forceSave3_MouseEnter);
            this.forceSave3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.forceSave3_MouseUp);
            // 
            // forcedID3
            // 
            this.forcedID3.FormattingEnabled = true;
            this.forcedID3.Location = new System.Drawing.Point(95, 47);
            this.forcedID3.Name = "forcedID3";
            this.forcedID3.Size = new System.Drawing.Size(84, 21);
            this.forcedID3.TabIndex = 44;
            this.forcedID3.SelectedIndexChanged += new System.EventHandler(this.forcedID3_SelectedIndexChanged);
            // 
            // playerID3
            // 
            this.playerID3.AutoSize = true;
            this.playerID3.ForeColor = System.Drawing.Color.Black;
            this.playerID3.Location = new System.Drawing.Point(35, 26);
            this.playerID3.Name = "playerID3";
            this.playerID3.Size = new System.Drawing.Size(54, 13);
            this.playerID3.TabIndex = 43;
            this.playerID3.Text = "Player ID:";
            // 
            // memcard3
            // 
            this.memcard3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.memcard3.Location = new System.Drawing.Point(504, 14);
            this.memcard3.Name = "memcard3";
            this.memcard3.Size = new System.Drawing.Size(62, 25);
            this.memcard3.TabIndex = 41;
            this.memcard3.Text = "MemCard";
            this.memcard3.Click += new System.EventHandler(this.memcard3_Click);
            this.memcard3.MouseHover += new System.EventHandler(this.memcard3_MouseHover);
            // 
            // pause3
            // 
            this.pause3.Location = new System.Drawing.Point(89, -7);
            this.pause3.Name = "pause3";
            this.pause3.Size = new System.Drawing.Size(52, 23);
            this.pause3.TabIndex = 39;
            this.pause3.Text = "Pause";
            this.pause3.UseVisualStyleBackColor = true;
            this.pause3.Click += new System.EventHandler(this.pause3_Click);
            this.pause3.MouseHover += new System.EventHandler(this.pause3_MouseHover);
            // 
            // psx3
            // 
            this.psx3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.psx3.Enabled = false;
            this.psx3.Location = new System.Drawing.Point(440, 79);
            this.psx3.Name = "psx3";
            this.psx3.Size = new System.Drawing.Size(62, 25);
            this.psx3.TabIndex = 38;
            this.psx3.Text = "PSX";
            this.psx3.Click += new System.EventHandler(this.psx3_Click);
            this.psx3.MouseHover += new System.EventHandler(this.psx3_MouseHover);
            // 
            // talk3
            // 
            this.talk3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.talk3.Location = new System.Drawing.Point(440, 47);
            this.talk3.Name = "talk3";
            this.talk3.Size = new System.Drawing.Size(62, 25);
            this.talk3.TabIndex = 37;
            this.talk3.Text = "Talk";
            this.talk3.Click += new System.EventHandler(this.talk3_Click);
            this.talk3.MouseHover += new System.EventHandler(this.talk3_MouseHover);
            // 
            // hsdtxt3
            // 
            this.hsdtxt3.AutoSize = true;
            this.hsdtxt3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hsdtxt3.ForeColor = System.Drawing.Color.Gray;
            this.hsdtxt3.Location = new System.Drawing.Point(176, 63);
            this.hsdtxt3.Name = "hsdtxt3";
            this.hsdtxt3.Size = new System.Drawing.Size(101, 13);
            this.hsdtxt3.TabIndex = 36;
            this.hsdtxt3.Text = "Hotswap Disabled";
            this.hsdtxt3.Click += new System.EventHandler(this.hsdtxt3_Click);
            // 
            // dpadtxt3
            // 
            this.dpadtxt3.AutoSize = true;
            this.dpadtxt3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dpadtxt3.ForeColor = System.Drawing.Color.Gray;
            this.dpadtxt3.Location = new System.Drawing.Point(180, 46);
            this.dpadtxt3.Name = "dpadtxt3";
            this.dpadtxt3.Size = new System.Drawing.Size(65, 13);
            this.dpadtxt3.TabIndex = 36;
            this.dpadtxt3.Text = "D-Pad Only";
            // 
            // a2dtxt3
            // 
            this.a2dtxt3.AutoSize = true;
            this.a2dtxt3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.a2dtxt3.ForeColor = System.Drawing.Color.Gray;
            this.a2dtxt3.Location = new System.Drawing.Point(261, 32);
            this.a2dtxt3.Name = "a2dtxt3";
            this.a2dtxt3.Size = new System.Drawing.Size(122, 13);
            this.a2dtxt3.TabIndex = 35;
            this.a2dtxt3.Text = "Analog to Dpad Mode";
            this.a2dtxt3.Click += new System.EventHandler(this.a2dtxt3_Click);
            // 
            // stp4
            // 
            this.stp4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.stp4.Location = new System.Drawing.Point(184, 79);
            this.stp4.Name = "stp4";
            this.stp4.Size = new System.Drawing.Size(84, 25);
            this.stp4.TabIndex = 34;
            this.stp4.Text = "Save Modes";
            this.stp4.Click += new System.EventHandler(this.e_save_3_Click);
            this.stp4.MouseHover += new System.EventHandler(this.e_save_3_MouseHover);
            // 
            // reset3
            // 
            this.reset3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.reset3.ForeColor = System.Drawing.Color.Crimson;
            this.reset3.Location = new System.Drawing.Point(372, 79);
            this.reset3.Name = "reset3";
            this.reset3.Size = new System.Drawing.Size(67, 25);
            this.reset3.TabIndex = 29;
            this.reset3.Text = "Reset Port";
            this.reset3.Click += new System.EventHandler(this.reset3_Click);
            this.reset3.MouseHover += new System.EventHandler(this.reset3_MouseHover);
            // 
            // sendJolt3
            // 
            this.sendJolt3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sendJolt3.Location = new System.Drawing.Point(440, 14);
            this.sendJolt3.Name = "sendJolt3";
            this.sendJolt3.Size = new System.Drawing.Size(62, 25);
            this.sendJolt3.TabIndex = 26;
            this.sendJolt3.Text = "Rumble";
            this.sendJolt3.Click += new System.EventHandler(this.sendJolt3_Click);
            this.sendJolt3.MouseHover += new System.EventHandler(this.sendJolt3_MouseHover);
            // 
            // eeprom3
            // 
            this.eeprom3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.eeprom3.Location = new System.Drawing.Point(504, 79);
            this.eeprom3.Name = "eeprom3";
            this.eeprom3.Size = new System.Drawing.Size(62, 25);
            this.eeprom3.TabIndex = 24;
            this.eeprom3.Text = "EEPROM";
            this.eeprom3.Click += new System.EventHandler(this.eeprom3_Click);
            this.eeprom3.MouseHover += new System.EventHandler(this.eeprom3_MouseHover);
            // 
            // mapper3
            // 
            this.mapper3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mapper3.Location = new System.Drawing.Point(504, 46);
            this.mapper3.Name = "mapper3";
            this.mapper3.Size = new System.Drawing.Size(62, 25);
            this.mapper3.TabIndex = 23;
            this.mapper3.Text = "Mapper";
            this.mapper3.Click += new System.EventHandler(this.mapper3_Click);
            this.mapper3.MouseHover += new System.EventHandler(this.mapper3_MouseHover);
            // 
            // pb3
            // 
            this.pb3.Location = new System.Drawing.Point(566, 12);
            this.pb3.Name = "pb3";
            this.pb3.Size = new System.Drawing.Size(209, 92);
            this.pb3.TabIndex = 22;
            this.pb3.TabStop = false;
            // 
            // apdtxt3
            // 
            this.apdtxt3.AutoSize = true;
            this.apdtxt3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.apdtxt3.ForeColor = System.Drawing.Color.Gray;
            this.apdtxt3.Location = new System.Drawing.Point(267, 16);
            this.apdtxt3.Name = "apdtxt3";
            this.apdtxt3.Size = new System.Drawing.Size(110, 13);
            this.apdtxt3.TabIndex = 21;
            this.apdtxt3.Text = "AutoPause Disabled";
            this.apdtxt3.Click += new System.EventHandler(this.apdtxt3_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(184, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "MODES:";
            // 
            // FMinput3
            // 
            this.FMinput3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.FMinput3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FMinput3.ForeColor = System.Drawing.Color.Yellow;
            this.FMinput3.Location = new System.Drawing.Point(106, 89);
            this.FMinput3.Name = "FMinput3";
            this.FMinput3.Size = new System.Drawing.Size(72, 15);
            this.FMinput3.TabIndex = 22;
            this.FMinput3.Text = "0.00";
            // 
            // fmversiontxt3
            // 
            this.fmversiontxt3.AutoSize = true;
            this.fmversiontxt3.ForeColor = System.Drawing.Color.Black;
            this.fmversiontxt3.Location = new System.Drawing.Point(0, 89);
            this.fmversiontxt3.Name = "fmversiontxt3";
            this.fmversiontxt3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fmversiontxt3.Size = new System.Drawing.Size(98, 13);
            this.fmversiontxt3.TabIndex = 21;
            this.fmversiontxt3.Text = "Firmware Version:";
            // 
            // CDinput3
            // 
            this.CDinput3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.CDinput3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CDinput3.ForeColor = System.Drawing.Color.Yellow;
            this.CDinput3.Location = new System.Drawing.Point(79, 72);
            this.CDinput3.Name = "CDinput3";
            this.CDinput3.Size = new System.Drawing.Size(99, 15);
            this.CDinput3.TabIndex = 3;
            this.CDinput3.Text = "NONE/ATARI";
            // 
            // udlrtxt3
            // 
            this.udlrtxt3.AutoSize = true;
            this.udlrtxt3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udlrtxt3.ForeColor = System.Drawing.Color.Gray;
            this.udlrtxt3.Location = new System.Drawing.Point(180, 31);
            this.udlrtxt3.Name = "udlrtxt3";
            this.udlrtxt3.Size = new System.Drawing.Size(75, 13);
            this.udlrtxt3.TabIndex = 6;
            this.udlrtxt3.Text = "D-Pad (UDLR)";
            this.udlrtxt3.Click += new System.EventHandler(this.udlrtxt3_Click);
            // 
            // dcontrollertxt3
            // 
            this.dcontrollertxt3.AutoSize = true;
            this.dcontrollertxt3.ForeColor = System.Drawing.Color.Black;
            this.dcontrollertxt3.Location = new System.Drawing.Point(0, 71);
            this.dcontrollertxt3.Name = "dcontrollertxt3";
            this.dcontrollertxt3.Size = new System.Drawing.Size(76, 13);
            this.dcontrollertxt3.TabIndex = 2;
            this.dcontrollertxt3.Text = "Controller ID:";
            // 
            // fpgb2
            // 
            this.fpgb2.Controls.Add(this.e_reset_2);
            this.fpgb2.Controls.Add(this.Latency2);
            this.fpgb2.Controls.Add(this.Latency_l2);
            this.fpgb2.Controls.Add(this.stp2);
            this.fpgb2.Controls.Add(this.n64Range2);
            this.fpgb2.Controls.Add(this.product_image_2);
            this.fpgb2.Controls.Add(this.t_txt_2);
            this.fpgb2.Controls.Add(this.turbo2);
            this.fpgb2.Controls.Add(this.HK2);
            this.fpgb2.Controls.Add(this.forceSave2);
            this.fpgb2.Controls.Add(this.forcedID2);
            this.fpgb2.Controls.Add(this.playerID2);
            this.fpgb2.Controls.Add(this.memcard2);
            this.fpgb2.Controls.Add(this.pause2);
            this.fpgb2.Controls.Add(this.psx2);
            this.fpgb2.Controls.Add(this.talk2);
            this.fpgb2.Controls.Add(this.hsdtxt2);
            this.fpgb2.Controls.Add(this.dpadtxt2);
            this.fpgb2.Controls.Add(this.a2dtxt2);
            this.fpgb2.Controls.Add(this.reset2);
            this.fpgb2.Controls.Add(this.e_save_2);
            this.fpgb2.Controls.Add(this.sendJolt2);
            this.fpgb2.Controls.Add(this.eeprom2);
            this.fpgb2.Controls.Add(this.mapper2);
            this.fpgb2.Controls.Add(this.pb2);
            this.fpgb2.Controls.Add(this.apdtxt2);
            this.fpgb2.Controls.Add(this.label8);
            this.fpgb2.Controls.Add(this.FMinput2);
            this.fpgb2.Controls.Add(this.fmversiontxt2);
            this.fpgb2.Controls.Add(this.CDinput2);
            this.fpgb2.Controls.Add(this.udlrtxt2);
            this.fpgb2.Controls.Add(this.dcontrollertxt2);
            this.fpgb2.ForeColor = System.Drawing.Color.Green;
            this.fpgb2.Location = new System.Drawing.Point(8, 133);
            this.fpgb2.Name = "fpgb2";
            this.fpgb2.Size = new System.Drawing.Size(782, 106);
            this.fpgb2.TabIndex = 11;
            this.fpgb2.TabStop = false;
            this.fpgb2.Text = "4-Play: Player2";
            this.fpgb2.Enter += new System.EventHandler(this.fpgb2_Enter);
            // 
            // e_reset_2
            // 
            this.e_reset_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.e_reset_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.e_reset_2.ForeColor = System.Drawing.Color.Crimson;
            this.e_reset_2.Location = new System.Drawing.Point(276, 77);
            this.e_reset_2.Name = "e_reset_2";
            this.e_reset_2.Size = new System.Drawing.Size(95, 25);
            this.e_reset_2.TabIndex = 58;
            this.e_reset_2.Text = "Restore Defaults";
            this.e_reset_2.Click += new System.EventHandler(this.e_reset_2_Click);
            // 
            // Latency2
            // 
            this.Latency2.FormattingEnabled = true;
            this.Latency2.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64",
            "128"});
            this.Latency2.Location = new System.Drawing.Point(140, 19);
            this.Latency2.Name = "Latency2";
            this.Latency2.Size = new System.Drawing.Size(40, 21);
            this.Latency2.TabIndex = 57;
            this.Latency2.SelectedIndexChanged += new System.EventHandler(this.Latency2_SelectedIndexChanged);
            this.Latency2.MouseHover += new System.EventHandler(this.Latency2_MouseHover);
            // 
            // Latency_l2
            // 
            this.Latency_l2.AutoSize = true;
            this.Latency_l2.Location = new System.Drawing.Point(93, 25);
            this.Latency_l2.Name = "Latency_l2";
            this.Latency_l2.Size = new System.Drawing.Size(45, 13);
            this.Latency_l2.TabIndex = 56;
            this.Latency_l2.Text = "Latency";
            // 
            // stp2
            // 
            this.stp2.Location = new System.Drawing.Point(148, -7);
            this.stp2.Name = "stp2";
            this.stp2.Size = new System.Drawing.Size(85, 23);
            this.stp2.TabIndex = 54;
            this.stp2.Text = "Set to Player";
            this.stp2.UseVisualStyleBackColor = true;
            this.stp2.Click += new System.EventHandler(this.stp2_Click);
            this.stp2.MouseHover += new System.EventHandler(this.stp2_MouseHover);
            // 
            // n64Range2
            // 
            this.n64Range2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.n64Range2.Location = new System.Drawing.Point(275, 45);
            this.n64Range2.Name = "n64Range2";
            this.n64Range2.Size = new System.Drawing.Size(96, 25);
            this.n64Range2.TabIndex = 53;
            this.n64Range2.Text = "Set Stick Range";
            this.n64Range2.Click += new System.EventHandler(this.n64Range2_Click);
            this.n64Range2.MouseHover += new System.EventHandler(this.n64Range2_MouseHover);
            // 
            // product_image_2
            // 
            this.product_image_2.Location = new System.Drawing.Point(6, 19);
            this.product_image_2.Name = "product_image_2";
            this.product_image_2.Size = new System.Drawing.Size(29, 26);
            this.product_image_2.TabIndex = 53;
            this.product_image_2.TabStop = false;
            // 
            // t_txt_2
            // 
            this.t_txt_2.AutoSize = true;
            this.t_txt_2.ForeColor = System.Drawing.Color.DimGray;
            this.t_txt_2.Location = new System.Drawing.Point(380, 10);
            this.t_txt_2.Name = "t_txt_2";
            this.t_txt_2.Size = new System.Drawing.Size(43, 13);
            this.t_txt_2.TabIndex = 49;
            this.t_txt_2.Text = "TURBO";
            // 
            // turbo2
            // 
            this.turbo2.Location = new System.Drawing.Point(384, 22);
            this.turbo2.Name = "turbo2";
            this.turbo2.Size = new System.Drawing.Size(47, 22);
            this.turbo2.TabIndex = 48;
            this.turbo2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.turbo2_KeyPress);
            this.turbo2.MouseEnter += new System.EventHandler(this.turbo2_MouseEnter);
            // 
            // HK2
            // 
            this.HK2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HK2.Location = new System.Drawing.Point(373, 45);
            this.HK2.Name = "HK2";
            this.HK2.Size = new System.Drawing.Size(67, 25);
            this.HK2.TabIndex = 46;
            this.HK2.Text = "HotKey";
            this.HK2.Click += new System.EventHandler(this.HK2_Click);
            this.HK2.MouseHover += new System.EventHandler(this.HK2_MouseHover);
            // 
            // forceSave2
            // 
            this.forceSave2.AutoSize = true;
            this.forceSave2.ForeColor = System.Drawing.Color.Black;
            this.forceSave2.Location = new System.Drawing.Point(5, 46);
            this.forceSave2.Name = "forceSave2";
            this.forceSave2.Size = new System.Drawing.Size(93, 17);
            this.forceSave2.TabIndex = 44;
            this.forceSave2.Text = " Force Mode ";
            this.forceSave2.UseVisualStyleBackColor = true;
            this.forceSave2.MouseEnter += new System.EventHandler(this.forceSave2_MouseEnter);
            this.forceSave2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.forceSave2_MouseUp);
            // 
            // forcedID2
            // 
            this.forcedID2.FormattingEnabled = true;
            this.forcedID2.Location = new System.Drawing.Point(96, 43);
            this.forcedID2.Name = "forcedID2";
            this.forcedID2.Size = new System.Drawing.Size(84, 21);
            this.forcedID2.TabIndex = 43;
            this.forcedID2.SelectedIndexChanged += new System.EventHandler(this.forcedID2_SelectedIndexChanged);
            // 
            // playerID2
            // 
            this.playerID2.AutoSize = true;
            this.playerID2.ForeColor = System.Drawing.Color.Black;
            this.playerID2.Location = new System.Drawing.Point(36, 26);
            this.playerID2.Name = "playerID2";
            this.playerID2.Size = new System.Drawing.Size(54, 13);
            this.playerID2.TabIndex = 42;
            this.playerID2.Text = "Player ID:";
            // 
            // memcard2
            // 
            this.memcard2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.memcard2.Location = new System.Drawing.Point(505, 14);
            this.memcard2.Name = "memcard2";
            this.memcard2.Size = new System.Drawing.Size(62, 25);
            this.memcard2.TabIndex = 40;
            this.memcard2.Text = "MemCard";
            this.memcard2.Click += new System.EventHandler(this.memcard2_Click);
            this.memcard2.MouseHover += new System.EventHandler(this.memcard2_MouseHover);
            // 
            // pause2
            // 
            this.pause2.Location = new System.Drawing.Point(90, -7);
            this.pause2.Name = "pause2";
            this.pause2.Size = new System.Drawing.Size(52, 23);
            this.pause2.TabIndex = 38;
            this.pause2.Text = "Pause";
            this.pause2.UseVisualStyleBackColor = true;
            this.pause2.Click += new System.EventHandler(this.pause2_Click);
            this.pause2.MouseHover += new System.EventHandler(this.pause2_MouseHover);
            // 
            // psx2
            // 
            this.psx2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.psx2.Enabled = false;
            this.psx2.Location = new System.Drawing.Point(441, 76);
            this.psx2.Name = "psx2";
            this.psx2.Size = new System.Drawing.Size(62, 25);
            this.psx2.TabIndex = 37;
            this.psx2.Text = "PSX";
            this.psx2.Click += new System.EventHandler(this.psx2_Click);
            this.psx2.MouseHover += new System.EventHandler(this.psx2_MouseHover);
            // 
            // talk2
            // 
            this.talk2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.talk2.Location = new System.Drawing.Point(441, 45);
            this.talk2.Name = "talk2";
            this.talk2.Size = new System.Drawing.Size(62, 25);
            this.talk2.TabIndex = 36;
            this.talk2.Text = "Talk";
            this.talk2.Click += new System.EventHandler(this.talk2_Click);
            this.talk2.MouseHover += new System.EventHandler(this.talk2_MouseHover);
            // 
            // hsdtxt2
            // 
            this.hsdtxt2.AutoSize = true;
            this.hsdtxt2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hsdtxt2.ForeColor = System.Drawing.Color.Gray;
            this.hsdtxt2.Location = new System.Drawing.Point(177, 61);
            this.hsdtxt2.Name = "hsdtxt2";
            this.hsdtxt2.Size = new System.Drawing.Size(101, 13);
            this.hsdtxt2.TabIndex = 35;
            this.hsdtxt2.Text = "Hotswap Disabled";
            this.hsdtxt2.Click += new System.EventHandler(this.hsdtxt2_Click);
            // 
            // dpadtxt2
            // 
            this.dpadtxt2.AutoSize = true;
            this.dpadtxt2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dpadtxt2.ForeColor = System.Drawing.Color.Gray;
            this.dpadtxt2.Location = new System.Drawing.Point(181, 44);
            this.dpadtxt2.Name = "dpadtxt2";
            this.dpadtxt2.Size = new System.Drawing.Size(65, 13);
            this.dpadtxt2.TabIndex = 34;
            this.dpadtxt2.Text = "D-Pad Only";
            // 
            // a2dtxt2
            // 
            this.a2dtxt2.AutoSize = true;
            this.a2dtxt2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.a2dtxt2.ForeColor = System.Drawing.Color.Gray;
            this.a2dtxt2.Location = new System.Drawing.Point(262, 30);
            this.a2dtxt2.Name = "a2dtxt2";
            this.a2dtxt2.Size = new System.Drawing.Size(122, 13);
            this.a2dtxt2.TabIndex = 34;
            this.a2dtxt2.Text = "Analog to Dpad Mode";
            this.a2dtxt2.Click += new System.EventHandler(this.a2dtxt2_Click);
            // 
            // reset2
            // 
            this.reset2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.reset2.ForeColor = System.Drawing.Color.Crimson;
            this.reset2.Location = new System.Drawing.Point(373, 76);
            this.reset2.Name = "reset2";
            this.reset2.Size = new System.Drawing.Size(67, 25);
            this.reset2.TabIndex = 28;
            this.reset2.Text = "Reset Port";
            this.reset2.Click += new System.EventHandler(this.reset2_Click);
            this.reset2.MouseHover += new System.EventHandler(this.reset2_MouseHover);
            // 
            // e_save_2
            // 
            this.e_save_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.e_save_2.Location = new System.Drawing.Point(185, 76);
            this.e_save_2.Name = "e_save_2";
            this.e_save_2.Size = new System.Drawing.Size(84, 25);
            this.e_save_2.TabIndex = 32;
            this.e_save_2.Text = "Save Modes";
            this.e_save_2.Click += new System.EventHandler(this.e_save_2_Click);
            this.e_save_2.MouseHover += new System.EventHandler(this.e_save_2_MouseHover);
            // 
            // sendJolt2
            // 
            this.sendJolt2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sendJolt2.Location = new System.Drawing.Point(442, 14);
            this.sendJolt2.Name = "sendJolt2";
            this.sendJolt2.Size = new System.Drawing.Size(62, 25);
            this.sendJolt2.TabIndex = 25;
            this.sendJolt2.Text = "Rumble";
            this.sendJolt2.Click += new System.EventHandler(this.sendJolt2_Click);
            this.sendJolt2.MouseHover += new System.EventHandler(this.sendJolt2_MouseHover);
            // 
            // eeprom2
            // 
            this.eeprom2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.eeprom2.Location = new System.Drawing.Point(505, 76);
            this.eeprom2.Name = "eeprom2";
            this.eeprom2.Size = new System.Drawing.Size(62, 25);
            this.eeprom2.TabIndex = 23;
            this.eeprom2.Text = "EEPROM";
            this.eeprom2.Click += new System.EventHandler(this.eeprom2_Click);
            this.eeprom2.MouseHover += new System.EventHandler(this.eeprom2_MouseHover);
            // 
            // mapper2
            // 
            this.mapper2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mapper2.Location = new System.Drawing.Point(505, 44);
            this.mapper2.Name = "mapper2";
            this.mapper2.Size = new System.Drawing.Size(62, 25);
            this.mapper2.TabIndex = 22;
            this.mapper2.Text = "Mapper";
            this.mapper2.Click += new System.EventHandler(this.mapper2_Click);
            this.mapper2.MouseHover += new System.EventHandler(this.mapper2_MouseHover);
            // 
            // pb2
            // 
            this.pb2.Location = new System.Drawing.Point(567, 10);
            this.pb2.Name = "pb2";
            this.pb2.Size = new System.Drawing.Size(209, 92);
            this.pb2.TabIndex = 21;
            this.pb2.TabStop = false;
            // 
            // apdtxt2
            // 
            this.apdtxt2.AutoSize = true;
            this.apdtxt2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.apdtxt2.ForeColor = System.Drawing.Color.Gray;
            this.apdtxt2.Location = new System.Drawing.Point(268, 14);
            this.apdtxt2.Name = "apdtxt2";
            this.apdtxt2.Size = new System.Drawing.Size(110, 13);
            this.apdtxt2.TabIndex = 20;
            this.apdtxt2.Text = "AutoPause Disabled";
            this.apdtxt2.Click += new System.EventHandler(this.apdtxt2_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(184, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "MODES:";
            // 
            // FMinput2
            // 
            this.FMinput2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.FMinput2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FMinput2.ForeColor = System.Drawing.Color.Yellow;
            this.FMinput2.Location = new System.Drawing.Point(107, 85);
            this.FMinput2.Name = "FMinput2";
            this.FMinput2.Size = new System.Drawing.Size(72, 15);
            this.FMinput2.TabIndex = 18;
            this.FMinput2.Text = "0.00";
            // 
            // fmversiontxt2
            // 
            this.fmversiontxt2.AutoSize = true;
            this.fmversiontxt2.ForeColor = System.Drawing.Color.Black;
            this.fmversiontxt2.Location = new System.Drawing.Point(1, 83);
            this.fmversiontxt2.Name = "fmversiontxt2";
            this.fmversiontxt2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fmversiontxt2.Size = new System.Drawing.Size(98, 13);
            this.fmversiontxt2.TabIndex = 17;
            this.fmversiontxt2.Text = "Firmware Version:";
            // 
            // CDinput2
            // 
            this.CDinput2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.CDinput2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CDinput2.ForeColor = System.Drawing.Color.Yellow;
            this.CDinput2.Location = new System.Drawing.Point(80, 68);
            this.CDinput2.Name = "CDinput2";
            this.CDinput2.Size = new System.Drawing.Size(99, 15);
            this.CDinput2.TabIndex = 3;
            this.CDinput2.Text = "NONE/ATARI";
            // 
            // udlrtxt2
            // 
            this.udlrtxt2.AutoSize = true;
            this.udlrtxt2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udlrtxt2.ForeColor = System.Drawing.Color.Gray;
            this.udlrtxt2.Location = new System.Drawing.Point(180, 30);
            this.udlrtxt2.Name = "udlrtxt2";
            this.udlrtxt2.Size = new System.Drawing.Size(75, 13);
            this.udlrtxt2.TabIndex = 6;
            this.udlrtxt2.Text = "D-Pad (UDLR)";
            this.udlrtxt2.Click += new System.EventHandler(this.udlrtxt2_Click);
            // 
            // dcontrollertxt2
            // 
            this.dcontrollertxt2.AutoSize = true;
            this.dcontrollertxt2.ForeColor = System.Drawing.Color.Black;
            this.dcontrollertxt2.Location = new System.Drawing.Point(1, 67);
            this.dcontrollertxt2.Name = "dcontrollertxt2";
            this.dcontrollertxt2.Size = new System.Drawing.Size(76, 13);
            this.dcontrollertxt2.TabIndex = 2;
            this.dcontrollertxt2.Text = "Controller ID:";
            // 
            // fpgb1
            // 
            this.fpgb1.Controls.Add(this.t_txt_1);
            this.fpgb1.Controls.Add(this.stp1);
            this.fpgb1.Controls.Add(this.pause1);
            this.fpgb1.Controls.Add(this.Latency1);
            this.fpgb1.Controls.Add(this.Latency_l1);
            this.fpgb1.Controls.Add(this.n64Range1);
            this.fpgb1.Controls.Add(this.product_image_1);
            this.fpgb1.Controls.Add(this.turbo1);
            this.fpgb1.Controls.Add(this.HK1);
            this.fpgb1.Controls.Add(this.forceSave1);
            this.fpgb1.Controls.Add(this.forcedID1);
            this.fpgb1.Controls.Add(this.playerID1);
            this.fpgb1.Controls.Add(this.memcard1);
            this.fpgb1.Controls.Add(this.psx1);
            this.fpgb1.Controls.Add(this.talk1);
            this.fpgb1.Controls.Add(this.hsdtxt1);
            this.fpgb1.Controls.Add(this.dpadtxt1);
            this.fpgb1.Controls.Add(this.a2dtxt1);
            this.fpgb1.Controls.Add(this.e_reset_1);
            this.fpgb1.Controls.Add(this.e_save_1);
            this.fpgb1.Controls.Add(this.reset1);
            this.fpgb1.Controls.Add(this.SendJolt1);
            this.fpgb1.Controls.Add(this.eeprom1);
            this.fpgb1.Controls.Add(this.mapper1);
            this.fpgb1.Controls.Add(this.pb1);
            this.fpgb1.Controls.Add(this.apdtxt1);
            this.fpgb1.Controls.Add(this.label4);
            this.fpgb1.Controls.Add(this.FMinput1);
            this.fpgb1.Controls.Add(this.CDinput1);
            this.fpgb1.Controls.Add(this.fmversiontxt1);
            this.fpgb1.Controls.Add(this.udlrtxt1);
            this.fpgb1.Controls.Add(this.dcontrollertxt1);
            this.fpgb1.ForeColor = System.Drawing.Color.Green;
            this.fpgb1.Location = new System.Drawing.Point(8, 19);
            this.fpgb1.Name = "fpgb1";
            this.fpgb1.Size = new System.Drawing.Size(782, 108);
            this.fpgb1.TabIndex = 10;
            this.fpgb1.TabStop = false;
            this.fpgb1.Text = "4-Play: Player1";
            // 
            // t_txt_1
            // 
            this.t_txt_1.AutoSize = true;
            this.t_txt_1.ForeColor = System.Drawing.Color.DimGray;
            this.t_txt_1.Location = new System.Drawing.Point(379, 12);
            this.t_txt_1.Name = "t_txt_1";
            this.t_txt_1.Size = new System.Drawing.Size(43, 13);
            this.t_txt_1.TabIndex = 50;
            this.t_txt_1.Text = "TURBO";
            // 
            // stp1
            // 
            this.stp1.Location = new System.Drawing.Point(148, -8);
            this.stp1.Name = "stp1";
            this.stp1.Size = new System.Drawing.Size(86, 23);
            this.stp1.TabIndex = 53;
            this.stp1.Text = "Set to Player";
            this.stp1.UseVisualStyleBackColor = true;
            this.stp1.Click += new System.EventHandler(this.stp1_Click);
            this.stp1.MouseHover += new System.EventHandler(this.stp1_MouseHover);
            // 
            // pause1
            // 
            this.pause1.Location = new System.Drawing.Point(84, -8);
            this.pause1.Name = "pause1";
            this.pause1.Size = new System.Drawing.Size(52, 23);
            this.pause1.TabIndex = 37;
            this.pause1.Text = "Pause";
            this.pause1.UseVisualStyleBackColor = true;
            this.pause1.Click += new System.EventHandler(this.pause1_Click);
            this.pause1.MouseHover += new System.EventHandler(this.pause1_MouseHover);
            // 
            // Latency1
            // 
            this.Latency1.FormattingEnabled = true;
            this.Latency1.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64",
            "128"});
            this.Latency1.Location = new System.Drawing.Point(140, 19);
            this.Latency1.Name = "Latency1";
            this.Latency1.Size = new System.Drawing.Size(40, 21);
            this.Latency1.TabIndex = 55;
            this.Latency1.SelectedIndexChanged += new System.EventHandler(this.Latency1_SelectedIndexChanged);
            this.Latency1.MouseHover += new System.EventHandler(this.Latency1_MouseHover);
            // 
            // Latency_l1
            // 
            this.Latency_l1.AutoSize = true;
            this.Latency_l1.Location = new System.Drawing.Point(93, 25);
            this.Latency_l1.Name = "Latency_l1";
            this.Latency_l1.Size = new System.Drawing.Size(45, 13);
            this.Latency_l1.TabIndex = 54;
            this.Latency_l1.Text = "Latency";
            // 
            // n64Range1
            // 
            this.n64Range1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.n64Range1.Location = new System.Drawing.Point(275, 48);
            this.n64Range1.Name = "n64Range1";
            this.n64Range1.Size = new System.Drawing.Size(96, 25);
            this.n64Range1.TabIndex = 52;
            this.n64Range1.Text = "Set Stick Range";
            this.n64Range1.Click += new System.EventHandler(this.n64Range1_Click);
            this.n64Range1.MouseHover += new System.EventHandler(this.n64Range1_MouseHover);
            // 
            // product_image_1
            // 
            this.product_image_1.Location = new System.Drawing.Point(6, 19);
            this.product_image_1.Name = "product_image_1";
            this.product_image_1.Size = new System.Drawing.Size(29, 26);
            this.product_image_1.TabIndex = 51;
            this.product_image_1.TabStop = false;
            // 
            // turbo1
            // 
            this.turbo1.Location = new System.Drawing.Point(384, 25);
            this.turbo1.Name = "turbo1";
            this.turbo1.Size = new System.Drawing.Size(47, 22);
            this.turbo1.TabIndex = 50;
            this.turbo1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.turbo1_KeyPress);
            this.turbo1.MouseEnter += new System.EventHandler(this.turbo1_MouseEnter);
            // 
            // HK1
            // 
            this.HK1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HK1.Location = new System.Drawing.Point(373, 48);
            this.HK1.Name = "HK1";
            this.HK1.Size = new System.Drawing.Size(67, 25);
            this.HK1.TabIndex = 45;
            this.HK1.Text = "HotKey";
            this.HK1.Click += new System.EventHandler(this.HK1_Click);
            this.HK1.MouseHover += new System.EventHandler(this.HK1_MouseHover);
            // 
            // forceSave1
            // 
            this.forceSave1.AutoSize = true;
            this.forceSave1.ForeColor = System.Drawing.Color.Black;
            this.forceSave1.Location = new System.Drawing.Point(5, 45);
            this.forceSave1.Name = "forceSave1";
            this.forceSave1.Size = new System.Drawing.Size(93, 17);
            this.forceSave1.TabIndex = 43;
            this.forceSave1.Text = " Force Mode ";
            this.forceSave1.UseVisualStyleBackColor = true;
            this.forceSave1.CheckedChanged += new System.EventHandler(this.forceSave1_CheckedChanged);
            this.forceSave1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.forceSave1_MouseUp);
            // 
            // forcedID1
            // 
            this.forcedID1.FormattingEnabled = true;
            this.forcedID1.Location = new System.Drawing.Point(96, 44);
            this.forcedID1.Name = "forcedID1";
            this.forcedID1.Size = new System.Drawing.Size(84, 21);
            this.forcedID1.TabIndex = 42;
            this.forcedID1.SelectedIndexChanged += new System.EventHandler(this.forcedID1_SelectedIndexChanged);
            // 
            // playerID1
            // 
            this.playerID1.AutoSize = true;
            this.playerID1.ForeColor = System.Drawing.Color.Black;
            this.playerID1.Location = new System.Drawing.Point(36, 25);
            this.playerID1.Name = "playerID1";
            this.playerID1.Size = new System.Drawing.Size(54, 13);
            this.playerID1.TabIndex = 41;
            this.playerID1.Text = "Player ID:";
            // 
            // memcard1
            // 
            this.memcard1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.memcard1.Location = new System.Drawing.Point(505, 16);
            this.memcard1.Name = "memcard1";
            this.memcard1.Size = new System.Drawing.Size(62, 25);
            this.memcard1.TabIndex = 39;
            this.memcard1.Text = "MemCard";
            this.memcard1.Click += new System.EventHandler(this.memcard1_Click);
            this.memcard1.MouseHover += new System.EventHandler(this.memcard1_MouseHover);
            // 
            // psx1
            // 
            this.psx1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.psx1.Enabled = false;
            this.psx1.Location = new System.Drawing.Point(441, 77);
            this.psx1.Name = "psx1";
            this.psx1.Size = new System.Drawing.Size(62, 25);
            this.psx1.TabIndex = 36;
            this.psx1.Text = "PSX";
            this.psx1.Click += new System.EventHandler(this.psx1_Click);
            this.psx1.MouseHover += new System.EventHandler(this.psx1_MouseHover);
            // 
            // talk1
            // 
            this.talk1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.talk1.Location = new System.Drawing.Point(441, 48);
            this.talk1.Name = "talk1";
            this.talk1.Size = new System.Drawing.Size(62, 25);
            this.talk1.TabIndex = 35;
            this.talk1.Text = "Talk";
            this.talk1.Click += new System.EventHandler(this.talk1_Click);
            this.talk1.MouseHover += new System.EventHandler(this.talk1_MouseHover);
            // 
            // hsdtxt1
            // 
            this.hsdtxt1.AutoSize = true;
            this.hsdtxt1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hsdtxt1.ForeColor = System.Drawing.Color.Gray;
            this.hsdtxt1.Location = new System.Drawing.Point(177, 61);
            this.hsdtxt1.Name = "hsdtxt1";
            this.hsdtxt1.Size = new System.Drawing.Size(101, 13);
            this.hsdtxt1.TabIndex = 34;
            this.hsdtxt1.Text = "Hotswap Disabled";
            this.hsdtxt1.Click += new System.EventHandler(this.hsdtxt1_Click);
            // 
            // dpadtxt1
            // 
            this.dpadtxt1.AutoSize = true;
            this.dpadtxt1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dpadtxt1.ForeColor = System.Drawing.Color.Gray;
            this.dpadtxt1.Location = new System.Drawing.Point(180, 44);
            this.dpadtxt1.Name = "dpadtxt1";
            this.dpadtxt1.Size = new System.Drawing.Size(65, 13);
            this.dpadtxt1.TabIndex = 33;
            this.dpadtxt1.Text = "D-Pad Only";
            // 
            // a2dtxt1
            // 
            this.a2dtxt1.AutoSize = true;
            this.a2dtxt1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.a2dtxt1.ForeColor = System.Drawing.Color.Gray;
            this.a2dtxt1.Location = new System.Drawing.Point(262, 30);
            this.a2dtxt1.Name = "a2dtxt1";
            this.a2dtxt1.Size = new System.Drawing.Size(122, 13);
            this.a2dtxt1.TabIndex = 32;
            this.a2dtxt1.Text = "Analog to Dpad Mode";
            this.a2dtxt1.Click += new System.EventHandler(this.a2dtxt1_Click);
            // 
            // e_reset_1
            // 
            this.e_reset_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.e_reset_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.e_reset_1.ForeColor = System.Drawing.Color.Crimson;
            this.e_reset_1.Location = new System.Drawing.Point(275, 77);
            this.e_reset_1.Name = "e_reset_1";
            this.e_reset_1.Size = new System.Drawing.Size(95, 25);
            this.e_reset_1.TabIndex = 31;
            this.e_reset_1.Text = "Restore Defaults";
            this.e_reset_1.Click += new System.EventHandler(this.e_reset_1_Click);
            this.e_reset_1.MouseHover += new System.EventHandler(this.e_reset_1_MouseHover);
            // 
            // e_save_1
            // 
            this.e_save_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.e_save_1.Location = new System.Drawing.Point(185, 77);
            this.e_save_1.Name = "e_save_1";
            this.e_save_1.Size = new System.Drawing.Size(84, 25);
            this.e_save_1.TabIndex = 30;
            this.e_save_1.Text = "Save Modes";
            this.e_save_1.Click += new System.EventHandler(this.e_save_1_Click);
            this.e_save_1.MouseHover += new System.EventHandler(this.e_save_1_MouseHover);
            // 
            // reset1
            // 
            this.reset1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.reset1.ForeColor = System.Drawing.Color.Crimson;
            this.reset1.Location = new System.Drawing.Point(373, 77);
            this.reset1.Name = "reset1";
            this.reset1.Size = new System.Drawing.Size(67, 25);
            this.reset1.TabIndex = 27;
            this.reset1.Text = "Reset Port";
            this.reset1.Click += new System.EventHandler(this.reset1_Click);
            this.reset1.MouseHover += new System.EventHandler(this.reset1_MouseHover);
            // 
            // SendJolt1
            // 
            this.SendJolt1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SendJolt1.Location = new System.Drawing.Point(441, 17);
            this.SendJolt1.Name = "SendJolt1";
            this.SendJolt1.Size = new System.Drawing.Size(62, 25);
            this.SendJolt1.TabIndex = 24;
            this.SendJolt1.Text = "Rumble";
            this.SendJolt1.Click += new System.EventHandler(this.SendJolt1_Click);
            this.SendJolt1.MouseHover += new System.EventHandler(this.SendJolt1_MouseHover);
            // 
            // eeprom1
            // 
            this.eeprom1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.eeprom1.Location = new System.Drawing.Point(505, 77);
            this.eeprom1.Name = "eeprom1";
            this.eeprom1.Size = new System.Drawing.Size(62, 25);
            this.eeprom1.TabIndex = 22;
            this.eeprom1.Text = "EEPROM";
            this.eeprom1.Click += new System.EventHandler(this.eeprom1_Click);
            this.eeprom1.MouseHover += new System.EventHandler(this.eeprom1_MouseHover);
            // 
            // mapper1
            // 
            this.mapper1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mapper1.Location = new System.Drawing.Point(505, 47);
            this.mapper1.Name = "mapper1";
            this.mapper1.Size = new System.Drawing.Size(62, 25);
            this.mapper1.TabIndex = 21;
            this.mapper1.Text = "Mapper";
            this.mapper1.Click += new System.EventHandler(this.mapper1_Click);
            this.mapper1.MouseHover += new System.EventHandler(this.mapper1_MouseHover);
            // 
            // pb1
            // 
            this.pb1.Location = new System.Drawing.Point(567, 12);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(209, 92);
            this.pb1.TabIndex = 20;
            this.pb1.TabStop = false;
            // 
            // apdtxt1
            // 
            this.apdtxt1.AutoSize = true;
            this.apdtxt1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.apdtxt1.ForeColor = System.Drawing.Color.Gray;
            this.apdtxt1.Location = new System.Drawing.Point(268, 13);
            this.apdtxt1.Name = "apdtxt1";
            this.apdtxt1.Size = new System.Drawing.Size(110, 13);
            this.apdtxt1.TabIndex = 19;
            this.apdtxt1.Text = "AutoPause Disabled";
            this.apdtxt1.Click += new System.EventHandler(this.apdtxt1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(184, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "MODES:";
            // 
            // FMinput1
            // 
            this.FMinput1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.FMinput1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FMinput1.ForeColor = System.Drawing.Color.Yellow;
            this.FMinput1.Location = new System.Drawing.Point(107, 88);
            this.FMinput1.Name = "FMinput1";
            this.FMinput1.Size = new System.Drawing.Size(72, 15);
            this.FMinput1.TabIndex = 14;
            this.FMinput1.Text = "0.00";
            // 
            // CDinput1
            // 
            this.CDinput1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.CDinput1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CDinput1.ForeColor = System.Drawing.Color.Yellow;
            this.CDinput1.Location = new System.Drawing.Point(80, 70);
            this.CDinput1.Name = "CDinput1";
            this.CDinput1.Size = new System.Drawing.Size(99, 15);
            this.CDinput1.TabIndex = 3;
            this.CDinput1.Text = "NONE/ATARI";
            // 
            // fmversiontxt1
            // 
            this.fmversiontxt1.AutoSize = true;
            this.fmversiontxt1.ForeColor = System.Drawing.Color.Black;
            this.fmversiontxt1.Location = new System.Drawing.Point(1, 86);
            this.fmversiontxt1.Name = "fmversiontxt1";
            this.fmversiontxt1.Size = new System.Drawing.Size(98, 13);
            this.fmversiontxt1.TabIndex = 13;
            this.fmversiontxt1.Text = "Firmware Version:";
            // 
            // udlrtxt1
            // 
            this.udlrtxt1.AutoSize = true;
            this.udlrtxt1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udlrtxt1.ForeColor = System.Drawing.Color.Gray;
            this.udlrtxt1.Location = new System.Drawing.Point(180, 29);
            this.udlrtxt1.Name = "udlrtxt1";
            this.udlrtxt1.Size = new System.Drawing.Size(75, 13);
            this.udlrtxt1.TabIndex = 6;
            this.udlrtxt1.Text = "D-Pad (UDLR)";
            this.udlrtxt1.Click += new System.EventHandler(this.udlrtxt1_Click);
            // 
            // dcontrollertxt1
            // 
            this.dcontrollertxt1.AutoSize = true;
            this.dcontrollertxt1.ForeColor = System.Drawing.Color.Black;
            this.dcontrollertxt1.Location = new System.Drawing.Point(1, 68);
            this.dcontrollertxt1.Name = "dcontrollertxt1";
            this.dcontrollertxt1.Size = new System.Drawing.Size(76, 13);
            this.dcontrollertxt1.TabIndex = 2;
            this.dcontrollertxt1.Text = "Controller ID:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fILEToolStripMenuItem,
            this.tolsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(807, 24);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fILEToolStripMenuItem
            // 
            this.fILEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fILEToolStripMenuItem.Name = "fILEToolStripMenuItem";
            this.fILEToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fILEToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tolsToolStripMenuItem
            // 
            this.tolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoSetPlayersToolStripMenuItem,
            this.setAPlayPortToolStripMenuItem,
            this.setAllTo1ToolStripMenuItem,
            this.clearnPortNamesToolStripMenuItem,
            this.advancedRumbleToolStripMenuItem,
            this.setDefaultLCDImageToolStripMenuItem});
            this.tolsToolStripMenuItem.Name = "tolsToolStripMenuItem";
            this.tolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.tolsToolStripMenuItem.Text = "Tools";
            // 
            // autoSetPlayersToolStripMenuItem
            // 
            this.autoSetPlayersToolStripMenuItem.Name = "autoSetPlayersToolStripMenuItem";
            this.autoSetPlayersToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.autoSetPlayersToolStripMenuItem.Text = "Run Player Port Order Wizard (4-Play)";
            this.autoSetPlayersToolStripMenuItem.Click += new System.EventHandler(this.autoSetPlayersToolStripMenuItem_Click);
            // 
            // setAPlayPortToolStripMenuItem
            // 
            this.setAPlayPortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.player1ToolStripMenuItem,
            this.player2ToolStripMenuItem,
            this.player3ToolStripMenuItem,
            this.player4ToolStripMenuItem});
            this.setAPlayPortToolStripMenuItem.Name = "setAPlayPortToolStripMenuItem";
            this.setAPlayPortToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.setAPlayPortToolStripMenuItem.Text = "Set a Play Port (Gamer-Pro)";
            this.setAPlayPortToolStripMenuItem.Click += new System.EventHandler(this.setAPlayPortToolStripMenuItem_Click);
            // 
            // player1ToolStripMenuItem
            // 
            this.player1ToolStripMenuItem.Name = "player1ToolStripMenuItem";
            this.player1ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.player1ToolStripMenuItem.Text = "To Player 1";
            this.player1ToolStripMenuItem.Click += new System.EventHandler(this.player1ToolStripMenuItem_Click);
            // 
            // player2ToolStripMenuItem
            // 
            this.player2ToolStripMenuItem.Name = "player2ToolStripMenuItem";
            this.player2ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.player2ToolStripMenuItem.Text = "To Player 2";
            this.player2ToolStripMenuItem.Click += new System.EventHandler(this.player2ToolStripMenuItem_Click);
            // 
            // player3ToolStripMenuItem
            // 
            this.player3ToolStripMenuItem.Name = "player3ToolStripMenuItem";
            this.player3ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.player3ToolStripMenuItem.Text = "To Player 3";
            this.player3ToolStripMenuItem.Click += new System.EventHandler(this.player3ToolStripMenuItem_Click);
            // 
            // player4ToolStripMenuItem
            // 
            this.player4ToolStripMenuItem.Name = "player4ToolStripMenuItem";
            this.player4ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.player4ToolStripMenuItem.Text = "To Player 4";
            this.player4ToolStripMenuItem.Click += new System.EventHandler(this.player4ToolStripMenuItem_Click);
            // 
            // setAllTo1ToolStripMenuItem
            // 
            this.setAllTo1ToolStripMenuItem.Name = "setAllTo1ToolStripMenuItem";
            this.setAllTo1ToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.setAllTo1ToolStripMenuItem.Text = "Reset all ports to player 1";
            this.setAllTo1ToolStripMenuItem.Click += new System.EventHandler(this.setAllTo1ToolStripMenuItem_Click);
            // 
            // clearnPortNamesToolStripMenuItem
            // 
            this.clearnPortNamesToolStripMenuItem.Name = "clearnPortNamesToolStripMenuItem";
            this.clearnPortNamesToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.clearnPortNamesToolStripMenuItem.Text = "Clear Port Names in Registery";
            this.clearnPortNamesToolStripMenuItem.Click += new System.EventHandler(this.clearnPortNamesToolStripMenuItem_Click);
            // 
            // advancedRumbleToolStripMenuItem
            // 
            this.advancedRumbleToolStripMenuItem.Name = "advancedRumbleToolStripMenuItem";
            this.advancedRumbleToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.advancedRumbleToolStripMenuItem.Text = "Advanced Rumble";
            this.advancedRumbleToolStripMenuItem.Click += new System.EventHandler(this.advancedRumbleToolStripMenuItem_Click);
            // 
            // setDefaultLCDImageToolStripMenuItem
            // 
            this.setDefaultLCDImageToolStripMenuItem.Name = "setDefaultLCDImageToolStripMenuItem";
            this.setDefaultLCDImageToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.setDefaultLCDImageToolStripMenuItem.Text = "Set Default LCD Image";
            this.setDefaultLCDImageToolStripMenuItem.Click += new System.EventHandler(this.setDefaultLCDImageToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Checked = true;
            this.aboutToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.homePageToolStripMenuItem,
            this.updatesToolStripMenuItem,
            this.updatesToolStripMenuItem1,
            this.autoCheckForUpdatesToolStripMenuItem,
            this.checkForZalroViaTerToolStripMenuItem,
            this.helpForumsToolStripMenuItem,
            this.playDocumentationToolStripMenuItem,
            this.onlineAPIManualToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.aboutToolStripMenuItem.Text = "Help";
            // 
            // homePageToolStripMenuItem
            // 
            this.homePageToolStripMenuItem.Name = "homePageToolStripMenuItem";
            this.homePageToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.homePageToolStripMenuItem.Text = "Home Page";
            this.homePageToolStripMenuItem.Click += new System.EventHandler(this.homePageToolStripMenuItem_Click);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.updatesToolStripMenuItem.Text = "Download Page";
            this.updatesToolStripMenuItem.Click += new System.EventHandler(this.updatesToolStripMenuItem_Click);
            // 
            // updatesToolStripMenuItem1
            // 
            this.updatesToolStripMenuItem1.Name = "updatesToolStripMenuItem1";
            this.updatesToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.updatesToolStripMenuItem1.Text = "Check For Updates";
            this.updatesToolStripMenuItem1.Click += new System.EventHandler(this.updatesToolStripMenuItem1_Click);
            // 
            // autoCheckForUpdatesToolStripMenuItem
            // 
            this.autoCheckForUpdatesToolStripMenuItem.Checked = true;
            this.autoCheckForUpdatesToolStripMenuItem.CheckOnClick = true;
            this.autoCheckForUpdatesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoCheckForUpdatesToolStripMenuItem.Name = "autoCheckForUpdatesToolStripMenuItem";
            this.autoCheckForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.autoCheckForUpdatesToolStripMenuItem.Text = "Auto check for Updates";
            this.autoCheckForUpdatesToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.autoCheckForUpdatesToolStripMenuItem_CheckStateChanged);
            this.autoCheckForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.autoCheckForUpdatesToolStripMenuItem_Click);
            // 
            // checkForZalroViaTerToolStripMenuItem
            // 
            this.checkForZalroViaTerToolStripMenuItem.Checked = true;
            this.checkForZalroViaTerToolStripMenuItem.CheckOnClick = true;
            this.checkForZalroViaTerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkForZalroViaTerToolStripMenuItem.Name = "checkForZalroViaTerToolStripMenuItem";
            this.checkForZalroViaTerToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.checkForZalroViaTerToolStripMenuItem.Text = "Check For ZalroViaTer on Start";
            this.checkForZalroViaTerToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.checkForZalroViaTerToolStripMenuItem_CheckStateChanged);
            this.checkForZalroViaTerToolStripMenuItem.Click += new System.EventHandler(this.checkForZalroViaTerToolStripMenuItem_Click);
            // 
            // helpForumsToolStripMenuItem
            // 
            this.helpForumsToolStripMenuItem.Name = "helpForumsToolStripMenuItem";
            this.helpForumsToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.helpForumsToolStripMenuItem.Text = "Help Forums";
            this.helpForumsToolStripMenuItem.Click += new System.EventHandler(this.helpForumsToolStripMenuItem_Click);
            // 
            // playDocumentationToolStripMenuItem
            // 
            this.playDocumentationToolStripMenuItem.Name = "playDocumentationToolStripMenuItem";
            this.playDocumentationToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.playDocumentationToolStripMenuItem.Text = "Online Zalrovia-Box Manual";
            this.playDocumentationToolStripMenuItem.Click += new System.EventHandler(this.playDocumentationToolStripMenuItem_Click);
            // 
            // onlineAPIManualToolStripMenuItem
            // 
            this.onlineAPIManualToolStripMenuItem.Name = "onlineAPIManualToolStripMenuItem";
            this.onlineAPIManualToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.onlineAPIManualToolStripMenuItem.Text = "Online API Manual";
            this.onlineAPIManualToolStripMenuItem.Click += new System.EventHandler(this.onlineAPIManualToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // InfoBox
            // 
            this.InfoBox.AutoSize = true;
            this.InfoBox.Location = new System.Drawing.Point(4, 636);
            this.InfoBox.Name = "InfoBox";
            this.InfoBox.Size = new System.Drawing.Size(0, 13);
            this.InfoBox.TabIndex = 9;
            this.InfoBox.TextChanged += new System.EventHandler(this.InfoBoxTextChange);
            // 
            // errorBox
            // 
            this.errorBox.Location = new System.Drawing.Point(733, 631);
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new System.Drawing.Size(75, 23);
            this.errorBox.TabIndex = 10;
            this.errorBox.Text = "Conflicts";
            this.errorBox.UseVisualStyleBackColor = true;
            this.errorBox.Click += new System.EventHandler(this.errorBox_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(807, 654);
            this.Controls.Add(this.errorBox);
            this.Controls.Add(this.InfoBox);
            this.Controls.Add(this.titleGB);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Zalrovia-Box API";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.titleGB.ResumeLayout(false);
            this.titleGB.PerformLayout();
            this.fourplayGB.ResumeLayout(false);
            this.fpgb4.ResumeLayout(false);
            this.fpgb4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.product_image_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb4)).EndInit();
            this.fpgb3.ResumeLayout(false);
            this.fpgb3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.product_image_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb3)).EndInit();
            this.fpgb2.ResumeLayout(false);
            this.fpgb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.product_image_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb2)).EndInit();
            this.fpgb1.ResumeLayout(false);
            this.fpgb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.product_image_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox titleGB;
        private System.Windows.Forms.LinkLabel ad;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox fourplayGB;
        private System.Windows.Forms.Button port4Update;
        private System.Windows.Forms.Button port3Update;
        private System.Windows.Forms.Button port1Update;
        private System.Windows.Forms.Button port2Update;
        private System.Windows.Forms.GroupBox fpgb4;
        private System.Windows.Forms.Button e_reset_4;
        private System.Windows.Forms.ComboBox Latency4;
        private System.Windows.Forms.Label Latency_l4;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button n64Range4;
        private System.Windows.Forms.PictureBox product_image_4;
        private System.Windows.Forms.Label t_txt_4;
        private System.Windows.Forms.TextBox turbo4;
        private System.Windows.Forms.Button HK4;
        private System.Windows.Forms.CheckBox forceSave4;
        private System.Windows.Forms.ComboBox forcedID4;
        private System.Windows.Forms.Label playerID4;
        private System.Windows.Forms.Button memcard4;
        private System.Windows.Forms.Button pause4;
        private System.Windows.Forms.Button psx4;
        private System.Windows.Forms.Button talk4;
        private System.Windows.Forms.Label hsdtxt4;
        private System.Windows.Forms.Label dpadtxt4;
        private System.Windows.Forms.Label a2dtxt4;
        private System.Windows.Forms.Button e_save_4;
        private System.Windows.Forms.Button reset4;
        private System.Windows.Forms.Button SendJolt4;
        private System.Windows.Forms.Button eeprom4;
        private System.Windows.Forms.Button mapper4;
        private System.Windows.Forms.PictureBox pb4;
        private System.Windows.Forms.Label apdtxt4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox CDinput4;
        private System.Windows.Forms.TextBox FMinput4;
        private System.Windows.Forms.Label udlrtxt4;
        private System.Windows.Forms.Label label2fmversiontxt4;
        private System.Windows.Forms.Label dcontrollertxt4;
        private System.Windows.Forms.GroupBox fpgb3;
        private System.Windows.Forms.Button e_reset_3;
        private System.Windows.Forms.ComboBox Latency3;
        private System.Windows.Forms.Button stp3;
        private System.Windows.Forms.Label Latency_l3;
        private System.Windows.Forms.Button n64Range3;
        private System.Windows.Forms.PictureBox product_image_3;
        private System.Windows.Forms.Label t_txt_3;
        private System.Windows.Forms.TextBox turbo3;
        private System.Windows.Forms.Button HK3;
        private System.Windows.Forms.CheckBox forceSave3;
        private System.Windows.Forms.ComboBox forcedID3;
        private System.Windows.Forms.Label playerID3;
        private System.Windows.Forms.Button memcard3;
        private System.Windows.Forms.Button pause3;
        private System.Windows.Forms.Button psx3;
        private System.Windows.Forms.Button talk3;
        private System.Windows.Forms.Label hsdtxt3;
        private System.Windows.Forms.Label dpadtxt3;
        private System.Windows.Forms.Label a2dtxt3;
        private System.Windows.Forms.Button stp4;
        private System.Windows.Forms.Button reset3;
        private System.Windows.Forms.Button sendJolt3;
        private System.Windows.Forms.Button eeprom3;
        private System.Windows.Forms.Button mapper3;
        private System.Windows.Forms.PictureBox pb3;
        private System.Windows.Forms.Label apdtxt3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox FMinput3;
        private System.Windows.Forms.Label fmversiontxt3;
        private System.Windows.Forms.TextBox CDinput3;
        private System.Windows.Forms.Label udlrtxt3;
        private System.Windows.Forms.Label dcontrollertxt3;
        private System.Windows.Forms.GroupBox fpgb2;
        private System.Windows.Forms.Button e_reset_2;
        private System.Windows.Forms.ComboBox Latency2;
        private System.Windows.Forms.Label Latency_l2;
        private System.Windows.Forms.Button stp2;
        private System.Windows.Forms.Button n64Range2;
        private System.Windows.Forms.PictureBox product_image_2;
        private System.Windows.Forms.Label t_txt_2;
        private System.Windows.Forms.TextBox turbo2;
        private System.Windows.Forms.Button HK2;
        private System.Windows.Forms.CheckBox forceSave2;
        private System.Windows.Forms.ComboBox forcedID2;
        private System.Windows.Forms.Label playerID2;
        private System.Windows.Forms.Button memcard2;
        private System.Windows.Forms.Button pause2;
        private System.Windows.Forms.Button psx2;
        private System.Windows.Forms.Button talk2;
        private System.Windows.Forms.Label hsdtxt2;
        private System.Windows.Forms.Label dpadtxt2;
        private System.Windows.Forms.Label a2dtxt2;
        private System.Windows.Forms.Button reset2;
        private System.Windows.Forms.Button e_save_2;
        private System.Windows.Forms.Button sendJolt2;
        private System.Windows.Forms.Button eeprom2;
        private System.Windows.Forms.Button mapper2;
        private System.Windows.Forms.PictureBox pb2;
        private System.Windows.Forms.Label apdtxt2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox FMinput2;
        private System.Windows.Forms.Label fmversiontxt2;
        private System.Windows.Forms.TextBox CDinput2;
        private System.Windows.Forms.Label udlrtxt2;
        private System.Windows.Forms.Label dcontrollertxt2;
        private System.Windows.Forms.GroupBox fpgb1;
        private System.Windows.Forms.Label t_txt_1;
        private System.Windows.Forms.Button stp1;
        private System.Windows.Forms.Button pause1;
        private System.Windows.Forms.ComboBox Latency1;
        private System.Windows.Forms.Label Latency_l1;
        private System.Windows.Forms.Button n64Range1;
        private System.Windows.Forms.PictureBox product_image_1;
        private System.Windows.Forms.TextBox turbo1;
        private System.Windows.Forms.Button HK1;
        private System.Windows.Forms.CheckBox forceSave1;
        private System.Windows.Forms.ComboBox forcedID1;
        private System.Windows.Forms.Label playerID1;
        private System.Windows.Forms.Button memcard1;
        private System.Windows.Forms.Button psx1;
        private System.Windows.Forms.Button talk1;
        private System.Windows.Forms.Label hsdtxt1;
        private System.Windows.Forms.Label dpadtxt1;
        private System.Windows.Forms.Label a2dtxt1;
        private System.Windows.Forms.Button e_reset_1;
        private System.Windows.Forms.Button e_save_1;
        private System.Windows.Forms.Button reset1;
        private System.Windows.Forms.Button SendJolt1;
        private System.Windows.Forms.Button eeprom1;
        private System.Windows.Forms.Button mapper1;
        private System.Windows.Forms.PictureBox pb1;
        private System.Windows.Forms.Label apdtxt1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox FMinput1;
        private System.Windows.Forms.TextBox CDinput1;
        private System.Windows.Forms.Label fmversiontxt1;
        private System.Windows.Forms.Label udlrtxt1;
        private System.Windows.Forms.Label dcontrollertxt1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fILEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoSetPlayersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAPlayPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem player1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem player2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem player3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem player4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAllTo1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearnPortNamesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advancedRumbleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDefaultLCDImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homePageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem autoCheckForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForZalroViaTerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpForumsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playDocumentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineAPIManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.Label InfoBox;
        private System.Windows.Forms.Button errorBox;
    }




}
