namespace renraZo.FunScalarRefresher
{
    partial class ProgramFileUC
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            this.colModelFile = new XPTable.Models.ColumnModel();
            this.txtCol_Bank = new XPTable.Models.TextColumn();
            this.txtCol_Len = new XPTable.Models.TextColumn();
            this.txtCol_Crc = new XPTable.Models.TextColumn();
            this.tableModelFile = new XPTable.Models.TableModel();
            this.tableFile = new XPTable.Models.Table();
            ((System.ComponentModel.ISupportInitialize)(this.tableFile)).BeginInit();
            this.SuspendLayout();
            // 
            // colModelFile
            // 
            this.colModelFile.Columns.AddRange(new XPTable.Models.Column[] {
            this.txtCol_Bank,
            this.txtCol_Len,
            this.txtCol_Crc});
            this.txtCol_Bank.ContentWidth = 0;
            this.txtCol_Bank.Resizable = false;
            this.txtCol_Bank.Sortable = false;
            this.txtCol_Bank.Text = "Bank";
            this.txtCol_Bank.Width = 40;
            this.txtCol_Len.ContentWidth = 0;
            this.txtCol_Len.Resizable = false;
            this.txtCol_Len.Sortable = false;
            this.txtCol_Len.Text = "Length";
            this.txtCol_Len.Width = 50;
            this.txtCol_Crc.ContentWidth = 0;
            this.txtCol_Crc.Resizable = false;
            this.txtCol_Crc.Sortable = false;
            this.txtCol_Crc.Text = "CRC";
            this.txtCol_Crc.Width = 40;
            // 
            // tableModelFile
            // 
            this.tableModelFile.RowHeight = 20;
            // 
            // tableFile
            // 
            this.tableFile.BorderColor = System.Drawing.Color.DarkRed;
            this.tableFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableFile.ColumnModel = this.colModelFile;
            this.tableFile.DataMember = null;
            this.tableFile.DataSourceColumnBinder = dataSourceColumnBinder1;
            this.tableFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableFile.EnableWordWrap = true;
            this.tableFile.FullRowSelect = true;
            this.tableFile.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tableFile.Location = new System.Drawing.Point(1, 1);
            this.tableFile.Name = "tableFile";
            this.tableFile.Scrollable = false;
            this.tableFile.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tableFile.SelectionForeColor = System.Drawing.Color.Black;
            this.tableFile.Size = new System.Drawing.Size(571, 237);
            this.tableFile.TabIndex = 3;
            this.tableFile.TableModel = this.tableModelFile;
            this.tableFile.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.tableFile.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tableFile.UnfocusedSelectionForeColor = System.Drawing.Color.Black;
            // 
            // ProgramFileUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkRed;
            this.Controls.Add(this.tableFile);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ProgramFileUC";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(573, 239);
            ((System.ComponentModel.ISupportInitialize)(this.tableFile)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private XPTable.Models.ColumnModel colModelFile;
        private XPTable.Models.TableModel tableModelFile;
        private XPTable.Models.Table tableFile;
        private XPTable.Models.TextColumn txtCol_Bank;
        private XPTable.Models.TextColumn txtCol_Len;
        private XPTable.Models.TextColumn txtCol_Crc;
    }
}
