/*
 * Shows a table of orders in a small always-on-top window and passes the user's menu choices back
 * through a shared CExchangeData object. Form2_Load builds the header row. AddRow either appends a
 * read-only row or overwrites the cells of an existing row. A right-click on a row, or opening the
 * context menu, stores that row's ticket in the shared object. A menu click then sets a numeric
 * ClickButton code there, and a trailing choice also sets its level.
 */
using System;
using System.Collections.Generic;
using RGiesecke.DllExport;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime;


namespace winforms
{
    public class Form2 : Form
    {
        /// <summary>
        /// Shared with the caller. This form writes Form2Runing, ClickButton, ContexMenuTicket and
        /// ContexMenuTrailing to it, and reads DigitFormat from it.
        /// </summary>
        CExchangeData InOutTodll;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem trailingToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem closeOrderToolStripMenuItem;
        public SourceGrid.Grid  Table;
 
        /// <summary>
        /// Indexed by AddRow's type argument, so type must be 0 to 6; for example, type 3 shows "
        /// sell limit", and any other value throws IndexOutOfRangeException.
        /// </summary>
        string[] optype = {" buy"," sell"," buy limit", " sell limit", " buy stop"," sell stop", 
                           " Balance" };

        private System.ComponentModel.IContainer components = null;
        public Form2(CExchangeData dataptr)
        {
            InOutTodll = dataptr;
            // Form2Runing stays false while the controls are being built and becomes true only
            // after InitializeComponent returns.
            InOutTodll.Form2Runing = false;
            InitializeComponent();
            InOutTodll.Form2Runing = true;
            this.TopMost = true;

        }

        private void Form2_Load(object sender, EventArgs e)
        {
            this.ControlBox = false;
            // Row 0 is the fixed header, so data rows start at index 1, which is why the mouse
            // handlers accept only rows above 0.
            Table.ColumnsCount = 11;
            Table.FixedRows = 1;
            Table.Rows.Insert(0);
            Table[0, 0] = new SourceGrid.Cells.ColumnHeader("Symbol");
            Table[0, 1] = new SourceGrid.Cells.ColumnHeader("Ticket");
            Table[0, 2] = new SourceGrid.Cells.ColumnHeader("Time");
            Table[0, 3] = new SourceGrid.Cells.ColumnHeader("Type");
            Table[0, 4] = new SourceGrid.Cells.ColumnHeader("Volume");
            Table[0, 5] = new SourceGrid.Cells.ColumnHeader("Price");
            Table[0, 6] = new SourceGrid.Cells.ColumnHeader("Stoploss");
            Table[0, 7] = new SourceGrid.Cells.ColumnHeader("Takeprofit");
            Table[0, 8] = new SourceGrid.Cells.ColumnHeader("Swap");
            Table[0, 9] = new SourceGrid.Cells.ColumnHeader("Profit");
            Table[0, 10] = new SourceGrid.Cells.ColumnHeader("Comment");
            // Turns off the sorting enabled in InitializeComponent, so clicking a header cannot
            // reorder rows and a row index given to AddRow keeps pointing at the same order.
            Table.EnableSort = false;

        }

        public void AddRow(int pos = -1, string symbol = "", int ticket = 0, string time = "", int type = 0, double volume = 0, double prices = 0,
            double stoploss = 0, double takeprofit = 0, double swap = 0, double profit = 0, string comment = "")
        {
            // A negative pos appends a row at RowsCount, and numbers are formatted with the
            // default ToString. The update path uses fixed formats instead, so a volume of 0.1
            // shows as "0.1" when appended but "0.10" when updated.
            if (pos<0    ) {
                int newrow = this.Table.RowsCount;
                this.Table.Rows.Insert(newrow);
                Table[newrow, 0] = new SourceGrid.Cells.Cell(symbol, typeof(string));
                Table[newrow, 1] = new SourceGrid.Cells.Cell(ticket, typeof(int));
                Table[newrow, 2] = new SourceGrid.Cells.Cell(time, typeof(string));
                Table.Columns[2].Width = 130;
                Table[newrow, 3] = new SourceGrid.Cells.Cell(optype[type], typeof(string));
                Table[newrow, 4] = new SourceGrid.Cells.Cell(volume.ToString(), typeof(string));
                Table[newrow, 5] = new SourceGrid.Cells.Cell(prices.ToString(), typeof(string));
                Table[newrow, 6] = new SourceGrid.Cells.Cell(stoploss.ToString(), typeof(string));
                Table[newrow, 7] = new SourceGrid.Cells.Cell(takeprofit.ToString(), typeof(string));
                Table[newrow, 8] = new SourceGrid.Cells.Cell(swap.ToString(), typeof(string));
                Table[newrow, 9] = new SourceGrid.Cells.Cell(profit.ToString(), typeof(string));
                Table[newrow, 10] = new SourceGrid.Cells.Cell(comment, typeof(string));
                // Makes all 11 new cells read-only.
                for (int i = 0; i < 11; i++) Table[newrow, i].Editor.EditableMode = SourceGrid.EditableMode.None;
            }
            else
            {
                // pos must be an existing data row. Only the cell values change, so the editors
                // and read-only settings from the append path stay in place.
                Table[pos, 0].Value = symbol;
                Table[pos, 1].Value = ticket;
                Table[pos, 2].Value = time;
                Table[pos, 3].Value = optype[type];
                Table[pos, 4].Value = volume.ToString("0.00");
                // DigitFormat from the shared object is the numeric format string for price, stop
                // loss and take profit.
                Table[pos, 5].Value = prices.ToString(InOutTodll.DigitFormat);
                Table[pos, 6].Value = stoploss.ToString(InOutTodll.DigitFormat);
                Table[pos, 7].Value = takeprofit.ToString(InOutTodll.DigitFormat);
                Table[pos, 8].Value = swap.ToString("0.00");
                Table[pos, 9].Value = profit.ToString("0.00");
                Table[pos, 10].Value = comment;
            }

        }
        private void closeOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Code 9 marks the Close Order choice.
            InOutTodll.ClickButton = 9;
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            InOutTodll.ClickButton = 10;
            // All three trailing items use this handler. Each Tag ("1", "2" or "3") is parsed to
            // an int, so choosing "trailing 2" sets ContexMenuTrailing to 2.
            InOutTodll.ContexMenuTrailing = Convert.ToInt32( ((ToolStripMenuItem)sender).Tag);
        }

        private void Table_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Rows at 0 or below are the header or no data row; for those the selection is
                // cleared, the ticket is set to -1 and the menu is disabled.
                int rowpos = Table.MouseCellPosition.Row;
                if (rowpos > 0)
                {
                    Table.Selection.FocusRow(Table.MouseCellPosition.Row);
                    // Column 1 holds the ticket, and it is read back as an int.
                    InOutTodll.ContexMenuTicket = Convert.ToInt32(Table[rowpos, 1].Value);
                    contextMenuStrip1.Enabled = true;
                }
                else
                {
                    Table.Selection.ResetSelection(false);
                    InOutTodll.ContexMenuTicket = -1;
                    contextMenuStrip1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Repeats the mouse-down logic when the menu opens, so the stored ticket and the menu's
        /// enabled state match the row under the mouse at that moment.
        /// </summary>
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            int rowpos = Table.MouseCellPosition.Row;
            if (rowpos > 0)
            {
                Table.Selection.FocusRow(Table.MouseCellPosition.Row);
                InOutTodll.ContexMenuTicket = Convert.ToInt32(Table[rowpos, 1].Value);
                contextMenuStrip1.Enabled = true;
            }
            else
            {
                Table.Selection.ResetSelection(false);
                InOutTodll.ContexMenuTicket = -1;
                contextMenuStrip1.Enabled = false;
            }
        }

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
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.trailingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.closeOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Table = new SourceGrid.Grid();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trailingToolStripMenuItem,
            this.closeOrderToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 48);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            // 
            // trailingToolStripMenuItem
            // 
            this.trailingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.trailingToolStripMenuItem.Name = "trailingToolStripMenuItem";
            this.trailingToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.trailingToolStripMenuItem.Text = "Trailing";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItem2.Tag = "1";
            this.toolStripMenuItem2.Text = "trailing 1";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItem3.Tag = "2";
            this.toolStripMenuItem3.Text = "trailing 2";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItem4.Tag = "3";
            this.toolStripMenuItem4.Text = "trailing 3";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // closeOrderToolStripMenuItem
            // 
            this.closeOrderToolStripMenuItem.Name = "closeOrderToolStripMenuItem";
            this.closeOrderToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.closeOrderToolStripMenuItem.Text = "Close Order";
            this.closeOrderToolStripMenuItem.Click += new System.EventHandler(this.closeOrderToolStripMenuItem_Click);
            // 
            // Table
            // 
            this.Table.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Table.ContextMenuStrip = this.contextMenuStrip1;
            this.Table.DefaultWidth = 100;
            this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Table.EnableSort = true;
            this.Table.Location = new System.Drawing.Point(0, 0);
            this.Table.Name = "Table";
            this.Table.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.Table.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.Table.Size = new System.Drawing.Size(1149, 149);
            this.Table.TabIndex = 1;
            this.Table.TabStop = true;
            this.Table.ToolTipText = "";
            this.Table.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Table_MouseDown);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1149, 149);
            this.Controls.Add(this.Table);
            this.Location = new System.Drawing.Point(5, 485);
            this.Name = "Form2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Market Orders";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form2_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
