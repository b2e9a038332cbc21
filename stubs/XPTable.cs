// Stand-in for the XPTable grid control (third-party library, not served here): a table of text
// columns and rows of cells, drawn as a header line and one line per row. Only the members the
// designers and the code use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XPTable.Models
{
    public enum ColumnAlignment { Left, Center, Right }

    public class Column
    {
        public string Text = "";
        public int Width = 60;
        public int ContentWidth;
        public bool Resizable = true;
        public bool Sortable = true;
        public bool Editable = true;
        public ColumnAlignment Alignment = ColumnAlignment.Left;
    }

    public class TextColumn : Column
    {
    }

    public class ColumnModel
    {
        public readonly List<Column> Columns = new List<Column>();
    }

    public class Cell
    {
        public string Text;

        public Cell(string text)
        {
            Text = text;
        }
    }

    public class Row
    {
        public readonly Cell[] Cells;

        public Row(Cell[] cells)
        {
            Cells = cells;
        }
    }

    /// <summary>
    /// The rows of a table model; a change to them redraws the table that shows them.
    /// </summary>
    public class RowCollection : System.Collections.ObjectModel.Collection<Row>
    {
        public event EventHandler Changed;

        protected override void InsertItem(int index, Row item) { base.InsertItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class TableModel
    {
        public int RowHeight = 20;
        public readonly RowCollection Rows = new RowCollection();
    }

    public class DataSourceColumnBinder
    {
    }

    public class Table : Control, ISupportInitialize
    {
        public Color BorderColor;
        public BorderStyle BorderStyle;
        public ColumnModel ColumnModel;
        public string DataMember;
        public DataSourceColumnBinder DataSourceColumnBinder;
        public bool EnableWordWrap;
        public bool FullRowSelect;
        public Font HeaderFont;
        public bool Scrollable;
        public Color SelectionBackColor;
        public Color SelectionForeColor;
        public Color UnfocusedBorderColor;
        public Color UnfocusedSelectionBackColor;
        public Color UnfocusedSelectionForeColor;
        public XPTable.Renderers.HeaderRenderer HeaderRenderer;
        TableModel tableModel;

        public Table()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public TableModel TableModel
        {
            get { return tableModel; }
            set
            {
                if (tableModel != null)
                    tableModel.Rows.Changed -= Rows_Changed;
                tableModel = value;
                if (tableModel != null)
                    tableModel.Rows.Changed += Rows_Changed;
                Invalidate();
            }
        }

        void Rows_Changed(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// These do nothing in this stub, unlike XPTable, which holds back layout and painting
        /// between BeginInit and EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Only header boxes and cell text are drawn here. The border, selection, alignment,
        /// word-wrap and scrolling fields are never used, and with no HeaderRenderer set no header
        /// is drawn, unlike the XPTable control, which applies these settings when it renders.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ColumnModel == null)
                return;
            int nRowHeight = (tableModel != null) ? tableModel.RowHeight : 20;
            Font headerFont = HeaderFont ?? Font;
            int x = 0;
            for (int c = 0; c < ColumnModel.Columns.Count; c++)
            {
                Column col = ColumnModel.Columns[c];
                Rectangle rc = new Rectangle(x, 0, col.Width, nRowHeight);
                if (HeaderRenderer != null)
                    HeaderRenderer.Paint(e.Graphics, rc, col.Text, headerFont);
                if (tableModel != null)
                {
                    for (int r = 0; r < tableModel.Rows.Count; r++)
                    {
                        Cell[] cells = tableModel.Rows[r].Cells;
                        if (c < cells.Length)
                            TextRenderer.DrawText(e.Graphics, cells[c].Text, Font, new Rectangle(x, (r + 1) * nRowHeight, col.Width, nRowHeight), ForeColor, TextFormatFlags.VerticalCenter);
                    }
                }
                x += col.Width;
            }
        }
    }
}

namespace XPTable.Renderers
{
    /// <summary>
    /// Draws one column header: a grey box with its text.
    /// </summary>
    public class HeaderRenderer
    {
        public void Paint(Graphics g, Rectangle rc, string text, Font font)
        {
            g.FillRectangle(SystemBrushes.Control, rc);
            g.DrawRectangle(SystemPens.ControlDark, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            TextRenderer.DrawText(g, text, font, rc, SystemColors.ControlText, TextFormatFlags.VerticalCenter);
        }
    }
}
