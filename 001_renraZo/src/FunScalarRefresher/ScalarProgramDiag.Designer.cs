namespace renraZo.FunScalarRefresher
{
    partial class ScalarProgramDiag
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalarProgramDiag));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnClose = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.labTitle = new System.Windows.Forms.Label();
            this.progressBarEx1 = new ProgressODoom.ProgressBarEx();
            this.orangeGradientBackgroundPainter1 = new ProgressODoom.GradientBackgroundPainter();
            this.orangePlainBorderPainter1 = new ProgressODoom.PlainBorderPainter();
            this.orangePlainProgressPainter1 = new ProgressODoom.PlainProgressPainter();
            this.orangeGradientGlossPainter1 = new ProgressODoom.GradientGlossPainter();
            this.orangeGradientGlossPainter2 = new ProgressODoom.GradientGlossPainter();
            this.orangeGradientGlossPainter3 = new ProgressODoom.GradientGlossPainter();
            this.btnGetInfo = new System.Windows.Forms.Button();
            this.scalarVerInfoUC1 = new renraZo.FunScalarRefresher.ScalarVerInfoUC();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnClose.Location = new System.Drawing.Point(429, 229);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(82, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnStart.Location = new System.Drawing.Point(341, 229);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(82, 23);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTitle.ForeColor = System.Drawing.Color.DarkRed;
            this.labTitle.Location = new System.Drawing.Point(10, 234);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(38, 15);
            this.labTitle.TabIndex = 5;
            this.labTitle.Text = "label1";
            // 
            // progressBarEx1
            // 
            this.progressBarEx1.BackgroundPainter = this.orangeGradientBackgroundPainter1;
            this.progressBarEx1.BorderPainter = this.orangePlainBorderPainter1;
            this.progressBarEx1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBarEx1.ForeColor = System.Drawing.Color.Black;
            this.progressBarEx1.Location = new System.Drawing.Point(11, 258);
            this.progressBarEx1.MarqueePercentage = 25;
            this.progressBarEx1.MarqueeSpeed = 30;
            this.progressBarEx1.MarqueeStep = 1;
            this.progressBarEx1.Maximum = 100;
            this.progressBarEx1.Minimum = 0;
            this.progressBarEx1.Name = "progressBarEx1";
            this.progressBarEx1.ProgressPadding = 0;
            this.progressBarEx1.ProgressPainter = this.orangePlainProgressPainter1;
            this.progressBarEx1.ProgressType = ProgressODoom.ProgressType.Smooth;
            this.progressBarEx1.ShowPercentage = false;
            this.progressBarEx1.Size = new System.Drawing.Size(500, 23);
            this.progressBarEx1.TabIndex = 3;
            this.progressBarEx1.Value = 36;
            // 
            // orangeGradientBackgroundPainter1
            // 
            this.orangeGradientBackgroundPainter1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.orangeGradientBackgroundPainter1.GlossPainter = null;
            this.orangeGradientBackgroundPainter1.TopColor = System.Drawing.Color.Gainsboro;
            // 
            // orangePlainBorderPainter1
            // 
            this.orangePlainBorderPainter1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.orangePlainBorderPainter1.RoundedCorners = true;
            this.orangePlainBorderPainter1.Style = ProgressODoom.PlainBorderPainter.PlainBorderStyle.Flat;
            // 
            // orangePlainProgressPainter1
            // 
            this.orangePlainProgressPainter1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.orangePlainProgressPainter1.GlossPainter = this.orangeGradientGlossPainter1;
            this.orangePlainProgressPainter1.LeadingEdge = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.orangePlainProgressPainter1.ProgressBorderPainter = null;
            // 
            // orangeGradientGlossPainter1
            // 
            this.orangeGradientGlossPainter1.AlphaHigh = 192;
            this.orangeGradientGlossPainter1.AlphaLow = 0;
            this.orangeGradientGlossPainter1.Angle = 90F;
            this.orangeGradientGlossPainter1.Color = System.Drawing.Color.White;
            this.orangeGradientGlossPainter1.PercentageCovered = 55;
            this.orangeGradientGlossPainter1.Style = ProgressODoom.GlossStyle.Top;
            this.orangeGradientGlossPainter1.Successor = this.orangeGradientGlossPainter2;
            // 
            // orangeGradientGlossPainter2
            // 
            this.orangeGradientGlossPainter2.AlphaHigh = 240;
            this.orangeGradientGlossPainter2.AlphaLow = 0;
            this.orangeGradientGlossPainter2.Angle = 90F;
            this.orangeGradientGlossPainter2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.orangeGradientGlossPainter2.PercentageCovered = 45;
            this.orangeGradientGlossPainter2.Style = ProgressODoom.GlossStyle.Bottom;
            this.orangeGradientGlossPainter2.Successor = null;
            // 
            // orangeGradientGlossPainter3
            // 
            this.orangeGradientGlossPainter3.AlphaHigh = 240;
            this.orangeGradientGlossPainter3.AlphaLow = 64;
            this.orangeGradientGlossPainter3.Angle = 90F;
            this.orangeGradientGlossPainter3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(199)))), ((int)(((byte)(199)))));
            this.orangeGradientGlossPainter3.PercentageCovered = 45;
            this.orangeGradientGlossPainter3.Style = ProgressODoom.GlossStyle.Bottom;
            this.orangeGradientGlossPainter3.Successor = this.orangeGradientGlossPainter1;
            // 
            // btnGetInfo
            // 
            this.btnGetInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnGetInfo.Location = new System.Drawing.Point(341, 203);
            this.btnGetInfo.Name = "btnGetInfo";
            this.btnGetInfo.Size = new System.Drawing.Size(170, 23);
            this.btnGetInfo.TabIndex = 26;
            this.btnGetInfo.Text = "Get Info from Scalar";
            this.btnGetInfo.UseVisualStyleBackColor = true;
            this.btnGetInfo.Click += new System.EventHandler(this.btnGetInfo_Click);
            // 
            // scalarVerInfoUC1
            // 
            this.scalarVerInfoUC1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scalarVerInfoUC1.Location = new System.Drawing.Point(11, 12);
            this.scalarVerInfoUC1.Name = "scalarVerInfoUC1";
            this.scalarVerInfoUC1.Size = new System.Drawing.Size(500, 164);
            this.scalarVerInfoUC1.TabIndex = 27;
            // 
            // ScalarProgramDiag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 288);
            this.Controls.Add(this.scalarVerInfoUC1);
            this.Controls.Add(this.btnGetInfo);
            this.Controls.Add(this.labTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.progressBarEx1);
            this.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScalarProgramDiag";
            this.Padding = new System.Windows.Forms.Padding(12, 9, 12, 12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Daltaza renraZo Utility- Scalar Refresher";
            this.Resize += new System.EventHandler(this.ProgramDiag_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private global::ProgressODoom.ProgressBarEx progressBarEx1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnStart;
        private global::ProgressODoom.PlainProgressPainter orangePlainProgressPainter1;
        private global::ProgressODoom.GradientGlossPainter orangeGradientGlossPainter1;
        private global::ProgressODoom.GradientGlossPainter orangeGradientGlossPainter2;
        private global::ProgressODoom.GradientGlossPainter orangeGradientGlossPainter3;
        private global::ProgressODoom.GradientBackgroundPainter orangeGradientBackgroundPainter1;
        private global::ProgressODoom.PlainBorderPainter orangePlainBorderPainter1;
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Button btnGetInfo;
        private ScalarVerInfoUC scalarVerInfoUC1;

    }
}
