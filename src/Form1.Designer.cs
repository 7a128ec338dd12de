namespace lansalor
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.tb1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb2 = new System.Windows.Forms.TextBox();
            this.bt2 = new System.Windows.Forms.Button();
            this.bt3 = new System.Windows.Forms.Button();
            this.prgb1 = new System.Windows.Forms.ProgressBar();
            this.lb6 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lb5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.webb1 = new System.Windows.Forms.WebBrowser();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.cxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gfjsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sjToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xzToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gfwzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gfqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zchyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mftgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cjToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cjxzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.Location = new System.Drawing.Point(10, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "注意事项：";
            // 
            // tb1
            // 
            this.tb1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb1.Location = new System.Drawing.Point(67, 47);
            this.tb1.Name = "tb1";
            this.tb1.Size = new System.Drawing.Size(361, 21);
            this.tb1.TabIndex = 1;
            this.tb1.TextChanged += new System.EventHandler(this.tb1_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F);
            this.label2.Location = new System.Drawing.Point(8, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "保存目录：";
            // 
            // tb2
            // 
            this.tb2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.tb2.Font = new System.Drawing.Font("宋体", 9F);
            this.tb2.Location = new System.Drawing.Point(67, 76);
            this.tb2.Name = "tb2";
            this.tb2.Size = new System.Drawing.Size(361, 21);
            this.tb2.TabIndex = 100;
            this.tb2.TextChanged += new System.EventHandler(this.tb2_TextChanged);
            // 
            // bt2
            // 
            this.bt2.Font = new System.Drawing.Font("宋体", 9F);
            this.bt2.Location = new System.Drawing.Point(434, 73);
            this.bt2.Name = "bt2";
            this.bt2.Size = new System.Drawing.Size(44, 24);
            this.bt2.TabIndex = 2;
            this.bt2.Text = "浏览";
            this.bt2.UseVisualStyleBackColor = true;
            this.bt2.Click += new System.EventHandler(this.bt2_Click);
            // 
            // bt3
            // 
            this.bt3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bt3.Location = new System.Drawing.Point(434, 47);
            this.bt3.Name = "bt3";
            this.bt3.Size = new System.Drawing.Size(44, 24);
            this.bt3.TabIndex = 3;
            this.bt3.Text = "采集";
            this.bt3.UseVisualStyleBackColor = true;
            this.bt3.Click += new System.EventHandler(this.bt3_Click);
            // 
            // prgb1
            // 
            this.prgb1.Location = new System.Drawing.Point(2, 152);
            this.prgb1.Name = "prgb1";
            this.prgb1.Size = new System.Drawing.Size(544, 10);
            this.prgb1.TabIndex = 10;
            this.prgb1.Visible = false;
            // 
            // lb6
            // 
            this.lb6.AutoSize = true;
            this.lb6.ForeColor = System.Drawing.Color.Red;
            this.lb6.Location = new System.Drawing.Point(15, 103);
            this.lb6.Name = "lb6";
            this.lb6.Size = new System.Drawing.Size(0, 12);
            this.lb6.TabIndex = 103;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.SlateGray;
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox4.Location = new System.Drawing.Point(-4, 107);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(557, 10);
            this.pictureBox4.TabIndex = 107;
            this.pictureBox4.TabStop = false;
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel3.Location = new System.Drawing.Point(9, 142);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(107, 12);
            this.linkLabel3.TabIndex = 108;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "微软插件：.net4.5";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(122, 142);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 109;
            this.label12.Text = "官方网站：";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Location = new System.Drawing.Point(188, 142);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(95, 12);
            this.linkLabel1.TabIndex = 110;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "lansalor.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(288, 142);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 111;
            this.label11.Text = "作者QQ：";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(335, 139);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(61, 16);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 112;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // lb5
            // 
            this.lb5.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lb5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lb5.ForeColor = System.Drawing.Color.Black;
            this.lb5.Location = new System.Drawing.Point(85, 29);
            this.lb5.Name = "lb5";
            this.lb5.Size = new System.Drawing.Size(333, 13);
            this.lb5.TabIndex = 102;
            this.lb5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(402, 142);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 113;
            this.label10.Text = "QQ群：";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel2.Location = new System.Drawing.Point(449, 142);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(59, 12);
            this.linkLabel2.TabIndex = 114;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "100000001";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 120);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 12);
            this.label13.TabIndex = 115;
            this.label13.Text = "其他推荐软件：";
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel4.Location = new System.Drawing.Point(84, 120);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(89, 12);
            this.linkLabel4.TabIndex = 116;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "星河淘图助手";
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(168, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(389, 12);
            this.label5.TabIndex = 117;
            this.label5.Text = "（星河淘图助手不仅支持阿里系列，还支持京东|唯品会|苏宁易购等) ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 118;
            this.label6.Text = "采集地址:";
            // 
            // webb1
            // 
            this.webb1.Location = new System.Drawing.Point(6, 6);
            this.webb1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webb1.Name = "webb1";
            this.webb1.ScrollBarsEnabled = false;
            this.webb1.Size = new System.Drawing.Size(541, 166);
            this.webb1.TabIndex = 105;
            this.webb1.Url = new System.Uri("", System.UriKind.Relative);
            this.webb1.Visible = false;
            // 
            // linkLabel5
            // 
            this.linkLabel5.AutoSize = true;
            this.linkLabel5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel5.Location = new System.Drawing.Point(484, 50);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size(53, 12);
            this.linkLabel5.TabIndex = 119;
            this.linkLabel5.TabStop = true;
            this.linkLabel5.Text = "批量采集";
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.webb1);
            this.groupBox1.Location = new System.Drawing.Point(-7, 162);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(553, 178);
            this.groupBox1.TabIndex = 120;
            this.groupBox1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 15000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cxToolStripMenuItem,
            this.syToolStripMenuItem,
            this.sjToolStripMenuItem,
            this.bcToolStripMenuItem,
            this.jqToolStripMenuItem,
            this.xzToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(539, 25);
            this.menuStrip1.TabIndex = 121;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // cxToolStripMenuItem
            // 
            this.cxToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dqToolStripMenuItem});
            this.cxToolStripMenuItem.Name = "cxToolStripMenuItem";
            this.cxToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.cxToolStripMenuItem.Text = "程序";
            // 
            // dqToolStripMenuItem
            // 
            this.dqToolStripMenuItem.Name = "dqToolStripMenuItem";
            this.dqToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.dqToolStripMenuItem.Text = "当前版本";
            this.dqToolStripMenuItem.Click += new System.EventHandler(this.dqToolStripMenuItem_Click);
            // 
            // syToolStripMenuItem
            // 
            this.syToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gfjsToolStripMenuItem});
            this.syToolStripMenuItem.Name = "syToolStripMenuItem";
            this.syToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.syToolStripMenuItem.Text = "说明";
            // 
            // gfjsToolStripMenuItem
            // 
            this.gfjsToolStripMenuItem.Name = "gfjsToolStripMenuItem";
            this.gfjsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.gfjsToolStripMenuItem.Text = "打开网址查看软件介绍";
            this.gfjsToolStripMenuItem.Click += new System.EventHandler(this.gfjsToolStripMenuItem_Click);
            // 
            // sjToolStripMenuItem
            // 
            this.sjToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xzToolStripMenuItem1});
            this.sjToolStripMenuItem.Name = "sjToolStripMenuItem";
            this.sjToolStripMenuItem.Size = new System.Drawing.Size(80, 21);
            this.sjToolStripMenuItem.Text = "新版本升级";
            // 
            // xzToolStripMenuItem1
            // 
            this.xzToolStripMenuItem1.Name = "xzToolStripMenuItem1";
            this.xzToolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
            this.xzToolStripMenuItem1.Text = "下载新版本";
            this.xzToolStripMenuItem1.Click += new System.EventHandler(this.xzToolStripMenuItem1_Click);
            // 
            // bcToolStripMenuItem
            // 
            this.bcToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gfwzToolStripMenuItem,
            this.gfqToolStripMenuItem});
            this.bcToolStripMenuItem.Name = "bcToolStripMenuItem";
            this.bcToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.bcToolStripMenuItem.Text = "关于我们";
            // 
            // gfwzToolStripMenuItem
            // 
            this.gfwzToolStripMenuItem.Name = "gfwzToolStripMenuItem";
            this.gfwzToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.gfwzToolStripMenuItem.Text = "官方网站";
            this.gfwzToolStripMenuItem.Click += new System.EventHandler(this.gfwzToolStripMenuItem_Click);
            // 
            // gfqToolStripMenuItem
            // 
            this.gfqToolStripMenuItem.Name = "gfqToolStripMenuItem";
            this.gfqToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.gfqToolStripMenuItem.Text = "官方交流群";
            this.gfqToolStripMenuItem.Click += new System.EventHandler(this.gfqToolStripMenuItem_Click);
            // 
            // jqToolStripMenuItem
            // 
            this.jqToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zchyToolStripMenuItem,
            this.mftgToolStripMenuItem,
            this.syqToolStripMenuItem});
            this.jqToolStripMenuItem.Name = "jqToolStripMenuItem";
            this.jqToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.jqToolStripMenuItem.Text = "会员权限";
            // 
            // zchyToolStripMenuItem
            // 
            this.zchyToolStripMenuItem.Name = "zchyToolStripMenuItem";
            this.zchyToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.zchyToolStripMenuItem.Text = "购买会员";
            this.zchyToolStripMenuItem.Click += new System.EventHandler(this.zchyToolStripMenuItem_Click);
            // 
            // mftgToolStripMenuItem
            // 
            this.mftgToolStripMenuItem.Name = "mftgToolStripMenuItem";
            this.mftgToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.mftgToolStripMenuItem.Text = "加群推广软件";
            this.mftgToolStripMenuItem.Click += new System.EventHandler(this.mftgToolStripMenuItem_Click);
            // 
            // syqToolStripMenuItem
            // 
            this.syqToolStripMenuItem.Name = "syqToolStripMenuItem";
            this.syqToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.syqToolStripMenuItem.Text = "获取免费使用权";
            this.syqToolStripMenuItem.Click += new System.EventHandler(this.syqToolStripMenuItem_Click);
            // 
            // xzToolStripMenuItem
            // 
            this.xzToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cjToolStripMenuItem,
            this.cjxzToolStripMenuItem});
            this.xzToolStripMenuItem.Name = "xzToolStripMenuItem";
            this.xzToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.xzToolStripMenuItem.Text = "帮助";
            // 
            // cjToolStripMenuItem
            // 
            this.cjToolStripMenuItem.Name = "cjToolStripMenuItem";
            this.cjToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.cjToolStripMenuItem.Text = "注意事项";
            this.cjToolStripMenuItem.Click += new System.EventHandler(this.cjToolStripMenuItem_Click);
            // 
            // cjxzToolStripMenuItem
            // 
            this.cjxzToolStripMenuItem.Name = "cjxzToolStripMenuItem";
            this.cjxzToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.cjxzToolStripMenuItem.Text = "插件下载";
            this.cjxzToolStripMenuItem.Click += new System.EventHandler(this.cjxzToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMargin = new System.Drawing.Size(555, 370);
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(539, 334);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.linkLabel5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.linkLabel4);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.linkLabel3);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.lb6);
            this.Controls.Add(this.lb5);
            this.Controls.Add(this.prgb1);
            this.Controls.Add(this.bt3);
            this.Controls.Add(this.bt2);
            this.Controls.Add(this.tb2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb1);
            this.Controls.Add(this.menuStrip1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(555, 370);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(555, 370);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "苏宁易购图片下载器5.0  制作星河软件";
            this.Load += new System.EventHandler(this.Form1_Load_1);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb2;
        private System.Windows.Forms.Button bt2;
        private System.Windows.Forms.Button bt3;
        private System.Windows.Forms.ProgressBar prgb1;
        private System.Windows.Forms.Label lb6;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label lb5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.WebBrowser webb1;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sjToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jqToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cjToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cjxzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xzToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dqToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gfjsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gfwzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gfqToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zchyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mftgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syqToolStripMenuItem;
    }
}
