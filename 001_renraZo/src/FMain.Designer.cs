namespace renraZo
{
    partial class FMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.tsmiIsp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRegConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScalarRefresher = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDpRefresher = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCancelAllTask = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLogView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.tsLab1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLab2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.tsLabProBarValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLab5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabTimeAll = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.richTextLogView = new System.Windows.Forms.RichTextBox();
            this.toolStrip_Log = new System.Windows.Forms.ToolStrip();
            this.toolStripBtn_Log_Clear = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Log_Wrap = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Log_AutoScroll = new System.Windows.Forms.ToolStripButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timerAll = new System.Windows.Forms.Timer(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labVersion = new System.Windows.Forms.Label();
            this.label_FunctionString = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.menuStripMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip_Log.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.AutoSize = false;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIsp,
            this.tsmiRegConfig,
            this.tsmiScalarRefresher,
            this.tsmiDpRefresher,
            this.tsmiCancelAllTask,
            this.tsmiLogView,
            this.tsmiAbout});
            this.menuStripMain.Location = new System.Drawing.Point(0, 31);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Padding = new System.Windows.Forms.Padding(3, 1, 0, 1);
            this.menuStripMain.Size = new System.Drawing.Size(779, 21);
            this.menuStripMain.TabIndex = 2;
            // 
            // tsmiIsp
            // 
            this.tsmiIsp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.tsmiIsp.ForeColor = System.Drawing.Color.FromArgb(130, 0, 0);
            this.tsmiIsp.Name = "tsmiIsp";
            this.tsmiIsp.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tsmiIsp.Size = new System.Drawing.Size(33, 19);
            this.tsmiIsp.Text = "ISP";
            this.tsmiIsp.Click += new System.EventHandler(this.tsmiIsp_Click);
            // 
            // tsmiRegConfig
            // 
            this.tsmiRegConfig.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.tsmiRegConfig.ForeColor = System.Drawing.Color.FromArgb(130, 0, 0);
            this.tsmiRegConfig.Name = "tsmiRegConfig";
            this.tsmiRegConfig.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tsmiRegConfig.Size = new System.Drawing.Size(99, 19);
            this.tsmiRegConfig.Text = "RegisterConfig";
            this.tsmiRegConfig.Click += new System.EventHandler(this.tsmiRegConfig_Click);
            // 
            // tsmiScalarRefresher
            // 
            this.tsmiScalarRefresher.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.tsmiScalarRefresher.ForeColor = System.Drawing.Color.FromArgb(130, 0, 0);
            this.tsmiScalarRefresher.Name = "tsmiScalarRefresher";
            this.tsmiScalarRefresher.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tsmiScalarRefresher.Size = new System.Drawing.Size(103, 19);
            this.tsmiScalarRefresher.Text = "ScalarRefresher";
            this.tsmiScalarRefresher.Click += new System.EventHandler(this.tsmiScalarReflash_Click);
            // 
            // tsmiDpRefresher
            // 
            this.tsmiDpRefresher.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.tsmiDpRefresher.ForeColor = System.Drawing.Color.FromArgb(130, 0, 0);
            this.tsmiDpRefresher.Name = "tsmiDpRefresher";
            this.tsmiDpRefresher.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tsmiDpRefresher.Size = new System.Drawing.Size(88, 19);
            this.tsmiDpRefresher.Text = "DP Refresher";
            this.tsmiDpRefresher.Click += new System.EventHandler(this.tsmiDP701Refresher_Click);
            // 
            // tsmiCancelAllTask
            // 
            this.tsmiCancelAllTask.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiCancelAllTask.ForeColor = System.Drawing.Color.FromArgb(130, 0, 0);
            this.tsmiCancelAllTask.Name = "tsmiCancelAllTask";
            this.tsmiCancelAllTask.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tsmiCancelAllTask.Size = new System.Drawing.Size(101, 19);
            this.tsmiCancelAllTask.Text = "Cancel All Task";
            this.tsmiCancelAllTask.Click += new System.EventHandler(this.tsmiCancelAllTask_Click);
            // 
            // tsmiLogView
            // 
            this.tsmiLogView.CheckOnClick = true;
            this.tsmiLogView.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiLogView.ForeColor = System.Drawing.Color.FromArgb(130, 0, 0);
            this.tsmiLogView.Name = "tsmiLogView";
            this.tsmiLogView.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tsmiLogView.Size = new System.Drawing.Size(63, 19);
            this.tsmiLogView.Text = "LogView";
            this.tsmiLogView.Click += new System.EventHandler(this.tsmiLogView_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsmiAbout.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiAbout.ForeColor = System.Drawing.Color.FromArgb(130, 0, 0);
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tsmiAbout.Size = new System.Drawing.Size(49, 19);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Font = new System.Drawing.Font("Arial", 9F);
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLab1,
            this.tsLab2,
            this.tsLabTime,
            this.tsProBar1,
            this.tsLabProBarValue,
            this.tsLab5,
            this.tsLabTimeAll});
            this.statusStripMain.Location = new System.Drawing.Point(0, 355);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStripMain.Size = new System.Drawing.Size(779, 22);
            this.statusStripMain.SizingGrip = false;
            this.statusStripMain.TabIndex = 4;
            // 
            // tsLab1
            // 
            this.tsLab1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsLab1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLab1.Name = "tsLab1";
            this.tsLab1.Size = new System.Drawing.Size(0, 17);
            // 
            // tsLab2
            // 
            this.tsLab2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsLab2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLab2.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsLab2.Name = "tsLab2";
            this.tsLab2.Size = new System.Drawing.Size(0, 17);
            // 
            // tsLabTime
            // 
            this.tsLabTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsLabTime.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLabTime.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsLabTime.Name = "tsLabTime";
            this.tsLabTime.Size = new System.Drawing.Size(0, 17);
            // 
            // tsProBar1
            // 
            this.tsProBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsProBar1.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsProBar1.Name = "tsProBar1";
            this.tsProBar1.Size = new System.Drawing.Size(160, 17);
            this.tsProBar1.Visible = false;
            // 
            // tsLabProBarValue
            // 
            this.tsLabProBarValue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsLabProBarValue.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLabProBarValue.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            this.tsLabProBarValue.Name = "tsLabProBarValue";
            this.tsLabProBarValue.Size = new System.Drawing.Size(0, 17);
            // 
            // tsLab5
            // 
            this.tsLab5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsLab5.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLab5.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsLab5.Name = "tsLab5";
            this.tsLab5.Size = new System.Drawing.Size(0, 17);
            // 
            // tsLabTimeAll
            // 
            this.tsLabTimeAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsLabTimeAll.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLabTimeAll.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsLabTimeAll.Name = "tsLabTimeAll";
            this.tsLabTimeAll.Size = new System.Drawing.Size(0, 17);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 53);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel2.Controls.Add(this.richTextLogView);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip_Log);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox3);
            this.splitContainer1.Panel2MinSize = 0;
            this.splitContainer1.Size = new System.Drawing.Size(779, 302);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // richTextLogView
            // 
            this.richTextLogView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextLogView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextLogView.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.richTextLogView.Location = new System.Drawing.Point(0, 26);
            this.richTextLogView.Margin = new System.Windows.Forms.Padding(0);
            this.richTextLogView.Name = "richTextLogView";
            this.richTextLogView.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.richTextLogView.Size = new System.Drawing.Size(779, 122);
            this.richTextLogView.TabIndex = 6;
            this.richTextLogView.Text = "";
            this.richTextLogView.WordWrap = false;
            // 
            // toolStrip_Log
            // 
            this.toolStrip_Log.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Log.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtn_Log_Clear,
            this.toolStripBtn_Log_Wrap,
            this.toolStripBtn_Log_AutoScroll});
            this.toolStrip_Log.Location = new System.Drawing.Point(0, 1);
            this.toolStrip_Log.Name = "toolStrip_Log";
            this.toolStrip_Log.Padding = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.toolStrip_Log.Size = new System.Drawing.Size(779, 25);
            this.toolStrip_Log.TabIndex = 5;
            this.toolStrip_Log.Text = "toolStrip1";
            // 
            // toolStripBtn_Log_Clear
            // 
            this.toolStripBtn_Log_Clear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtn_Log_Clear.Image = global::renraZo.Properties.Resources.Log_Clear;
            this.toolStripBtn_Log_Clear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Log_Clear.Name = "toolStripBtn_Log_Clear";
            this.toolStripBtn_Log_Clear.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtn_Log_Clear.ToolTipText = "Clear";
            this.toolStripBtn_Log_Clear.Click += new System.EventHandler(this.toolStripBtn_Log_Clear_Click);
            // 
            // toolStripBtn_Log_Wrap
            // 
            this.toolStripBtn_Log_Wrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtn_Log_Wrap.Image = global::renraZo.Properties.Resources.Log_Wrap;
            this.toolStripBtn_Log_Wrap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Log_Wrap.Name = "toolStripBtn_Log_Wrap";
            this.toolStripBtn_Log_Wrap.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtn_Log_Wrap.ToolTipText = "Toggle Word Wrap";
            this.toolStripBtn_Log_Wrap.Click += new System.EventHandler(this.toolStripBtn_Log_Wrap_Click);
            // 
            // toolStripBtn_Log_AutoScroll
            // 
            this.toolStripBtn_Log_AutoScroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtn_Log_AutoScroll.Image = global::renraZo.Properties.Resources.Log_Autoscroll;
            this.toolStripBtn_Log_AutoScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Log_AutoScroll.Name = "toolStripBtn_Log_AutoScroll";
            this.toolStripBtn_Log_AutoScroll.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtn_Log_AutoScroll.ToolTipText = "Toggle AutoScroll";
            this.toolStripBtn_Log_AutoScroll.Click += new System.EventHandler(this.toolStripBtn_Log_AutoScroll_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(240, 30, 0);
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(779, 1);
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.TabStop = false;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timerAll
            // 
            this.timerAll.Interval = 1000;
            this.timerAll.Tick += new System.EventHandler(this.timerAll_Tick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(240, 30, 0);
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox2.Location = new System.Drawing.Point(0, 52);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(779, 1);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::renraZo.Properties.Resources.Logo_Title_01;
            this.panel1.Controls.Add(this.labVersion);
            this.panel1.Controls.Add(this.label_FunctionString);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(779, 31);
            this.panel1.TabIndex = 0;
            // 
            // labVersion
            // 
            this.labVersion.AutoSize = true;
            this.labVersion.BackColor = System.Drawing.Color.Transparent;
            this.labVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.labVersion.Font = new System.Drawing.Font("Segoe UI Symbol", 8.25F);
            this.labVersion.ForeColor = System.Drawing.Color.FromArgb(255, 231, 221);
            this.labVersion.Location = new System.Drawing.Point(594, 0);
            this.labVersion.Name = "labVersion";
            this.labVersion.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.labVersion.Size = new System.Drawing.Size(38, 25);
            this.labVersion.TabIndex = 5;
            this.labVersion.Text = "label1";
            // 
            // label_FunctionString
            // 
            this.label_FunctionString.AutoSize = true;
            this.label_FunctionString.BackColor = System.Drawing.Color.Transparent;
            this.label_FunctionString.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label_FunctionString.ForeColor = System.Drawing.Color.FromArgb(255, 231, 221);
            this.label_FunctionString.Location = new System.Drawing.Point(3, 3);
            this.label_FunctionString.Name = "label_FunctionString";
            this.label_FunctionString.Padding = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.label_FunctionString.Size = new System.Drawing.Size(63, 26);
            this.label_FunctionString.TabIndex = 3;
            this.label_FunctionString.Text = "label1";
            this.label_FunctionString.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::renraZo.Properties.Resources.Logo_Title_02;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Location = new System.Drawing.Point(632, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(147, 31);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // FMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 377);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "renraZo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FMain_FormClosed);
            this.Load += new System.EventHandler(this.FMain_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FMain_HelpRequested);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip_Log.ResumeLayout(false);
            this.toolStrip_Log.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripStatusLabel tsLab1;
        private System.Windows.Forms.ToolStripStatusLabel tsLab2;
        private System.Windows.Forms.ToolStripStatusLabel tsLabTime;
        private System.Windows.Forms.ToolStripProgressBar tsProBar1;
        private System.Windows.Forms.ToolStripStatusLabel tsLabProBarValue;
        private System.Windows.Forms.ToolStripStatusLabel tsLab5;
        private System.Windows.Forms.ToolStripStatusLabel tsLabTimeAll;
        private System.Windows.Forms.Label label_FunctionString;
        private System.Windows.Forms.ToolStripMenuItem tsmiIsp;
        private System.Windows.Forms.ToolStripMenuItem tsmiLogView;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ToolStrip toolStrip_Log;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Log_Clear;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Log_Wrap;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Log_AutoScroll;
        private System.Windows.Forms.RichTextBox richTextLogView;
        private System.Windows.Forms.ToolStripMenuItem tsmiCancelAllTask;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer timerAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiRegConfig;
        private System.Windows.Forms.Label labVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiScalarRefresher;
        private System.Windows.Forms.ToolStripMenuItem tsmiDpRefresher;
    }
}
