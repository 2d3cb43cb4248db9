using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MelteVel
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmViewData : System.Windows.Forms.Form
    {
        public XGATemplate Template;

        public string InstrumentName;

        private System.Drawing.Printing.PrintDocument _pdoc_datagrid;

        private int _print_page = 1;

        private bool _print_initialized;

        private int _print_idx_start;

        private int _print_item;

        private int page_items;

        private int _print_idx_finish;

        private bool _printing_header;

        private int _font_height;

        private System.Drawing.Font _header = new System.Drawing.Font("Tahoma", 24f, System.Drawing.FontStyle.Bold);

        private System.Drawing.SolidBrush _header_brush;

        private System.Drawing.Pen _line;

        private System.ComponentModel.Container components;

        internal System.Windows.Forms.DataGridView dgData;

        internal DraroNix.LanlaRo LanlaRo1;

        internal System.Windows.Forms.Button btnPrint;

        internal System.Windows.Forms.Button btnPrintPreview;

        internal System.Windows.Forms.Button btnExport;

        internal System.Windows.Forms.ContextMenuStrip menuExport;

        internal System.Windows.Forms.ToolStripMenuItem DataToCSVToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem DataToTSVToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem DataToTXTToolStripMenuItem;

        public frmViewData()
        {
            _header_brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            _line = new System.Drawing.Pen(System.Drawing.Brushes.Black);
            InitializeComponent();
        }

        public void frmViewData_Load(object sender, EventArgs e)
        {
            LanlaRo1.PerformTranslations();

            if (Template == null)
                return;

            dgData.Rows.Clear();
            dgData.Columns.Clear();
            dgData.Columns.Add("", "Date & Time");
            dgData.Columns[0].Width = 130;
            foreach (var t in Template.Trends)
            {
                if (t.Enabled)
                    dgData.Columns.Add(t.Name, t.Name);
            }

            for (int i = 0; i <= DataRepository.DataCount; i++)
            {
                dgData.Rows.Add();
                var the_date = DataRepository._startTime.AddMinutes(i);
                dgData.Rows[i].Cells[0].Value = the_date.ToShortDateString() + " " + the_date.ToShortTimeString();
                int j = 1;
                foreach (var t in Template.Trends)
                {
                    if (t.Enabled)
                    {
                        dgData.Rows[i].Cells[j].Value = t.GetValue(i);
                        j++;
                    }
                }
            }

            _pdoc_datagrid = new PrintDocument();
            _pdoc_datagrid.PrintPage += _pdoc_datagrid_PrintPage;
        }

        public void btnPrint_Click(object sender, EventArgs e)
        {
            _font_height = (int)(dgData.Font.Height * 1.5);
            _print_idx_finish = 0;
            var dlg = new PrintDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _pdoc_datagrid.PrinterSettings = dlg.PrinterSettings;
                _pdoc_datagrid.PrintController = new StandardPrintController();
                _pdoc_datagrid.Print();
            }
        }

        public void btnPrintPreview_Click(object sender, EventArgs e)
        {
            _font_height = (int)(dgData.Font.Height * 1.5);
            _print_idx_finish = 0;
            var dlg = new MyPrintPreviewDialog();
            dlg.Document = _pdoc_datagrid;
            _pdoc_datagrid.PrintController = new StandardPrintController();
            dlg.ShowDialog();
        }

        private void _pdoc_datagrid_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float y;

            if (!_print_initialized)
            {
                InitializePrint(e.MarginBounds.Width);
                _print_item = 0;
            }
            if (_print_page == 1)
            {
                _print_page += 1;
                e.Graphics.DrawString(this.InstrumentName, this._header, Brushes.Black, e.MarginBounds.Location);
                y = e.MarginBounds.Top + (this._header.Height * 2);
                page_items = Convert.ToInt32((e.MarginBounds.Height - (this._header.Height * 2)) / this._font_height);
            }
            else
            {
                y = e.MarginBounds.Top;
                page_items = e.MarginBounds.Height / this._font_height;
            }
            if (page_items - 1 + _print_item >= dgData.Rows.Count)
            {
                page_items = dgData.Rows.Count - _print_item + 1;
                if (_print_idx_finish >= dgData.Columns.Count - 1)
                {
                    e.HasMorePages = false;
                }
                else
                {
                    e.HasMorePages = true;
                    _print_initialized = false;
                }
            }
            else
            {
                e.HasMorePages = true;
            }
            e.Graphics.DrawRectangle(this._line, e.MarginBounds.Left, y, dgData.Columns[0].Width, e.MarginBounds.Bottom - y);
            var current_width = Convert.ToSingle(dgData.Columns[0].Width);
            for (int i = _print_idx_start; i <= _print_idx_finish; i++)
            {
                e.Graphics.DrawRectangle(this._line, Convert.ToSingle(e.MarginBounds.Left), y, current_width, Convert.ToSingle(e.MarginBounds.Bottom) - y);
                current_width += Convert.ToSingle(dgData.Columns[i].Width);
            }
            e.Graphics.DrawRectangle(this._line, Convert.ToSingle(e.MarginBounds.Left), y, Convert.ToSingle(e.MarginBounds.Width), Convert.ToSingle(e.MarginBounds.Bottom) - y);

            _printing_header = true;
            y = PrintLines(y, this.page_items, e);

            if (!e.HasMorePages)
            {
                this._print_page = 1;
                this._print_item = 0;
                this._print_initialized = false;
                this._print_idx_finish = 0;
            }
        }

        private float PrintLines(float y, int lines, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (lines != 0)
            {
                var current_width = Convert.ToSingle(e.MarginBounds.Left) + Convert.ToSingle(dgData.Columns[0].Width);
                if (_printing_header)
                {
                    _printing_header = false;
                    _header_brush.Color = Color.Black;
                    e.Graphics.DrawString(dgData.Columns[0].HeaderText, dgData.Font, this._header_brush,
                        Convert.ToSingle(e.MarginBounds.Left), y);
                    for (int i = _print_idx_start; i <= _print_idx_finish; i++)
                    {
                        e.Graphics.DrawString(dgData.Columns[i].HeaderText, dgData.Font, this._header_brush, current_width, y);
                        current_width += Convert.ToSingle(dgData.Columns[i].Width);
                    }
                }
                else
                {
                    e.Graphics.DrawString(dgData.Rows[_print_item].Cells[0].Value.ToString(), dgData.Font, Brushes.Black, Convert.ToSingle(e.MarginBounds.Left), y);
                    for (int i = _print_idx_start; i <= _print_idx_finish; i++)
                    {
                        e.Graphics.DrawString(dgData.Rows[_print_item].Cells[i].Value.ToString(), dgData.Font, Brushes.Black, current_width, y);
                        current_width += Convert.ToSingle(dgData.Columns[i].Width);
                    }
                    _print_item += 1;
                }
                e.Graphics.DrawLine(this._line, Convert.ToSingle(e.MarginBounds.Left), y, Convert.ToSingle(e.MarginBounds.Right), y);
                lines -= 1;
                PrintLines(y + this._font_height, lines, e);
            }
            return y + this._font_height;
        }

        private void InitializePrint(float print_width)
        {
            float w = 0;
            this._print_idx_start = this._print_idx_finish + 1;
            w = dgData.Columns[0].Width;
            while (_print_idx_finish < dgData.Columns.Count - 1)
            {
                if (w + dgData.Columns[_print_idx_finish + 1].Width >= print_width)
                    break;
                _print_idx_finish += 1;
                w += dgData.Columns[_print_idx_finish].Width;
            }
            _print_initialized = true;
        }

        public void btnExport_Click(object sender, EventArgs e)
        {
            menuExport.Show(Control.MousePosition.X, Control.MousePosition.Y + 10);
        }

        public void DataToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportFileDialog("CSV|*.CSV", ",");
        }

        public void DataToTSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportFileDialog("TSV|*.TSV", "\t");
        }

        public void DataToTXTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportFileDialog("TXT|*.TXT", "    ");
        }

        private void ExportFileDialog(string dialogFilter, string seperator)
        {
            var dlg = new SaveFileDialog();
            dlg.AddExtension = true;
            dlg.Filter = dialogFilter;
            dlg.InitialDirectory = new Microsoft.VisualBasic.Devices.ServerComputer().FileSystem.SpecialDirectories.Desktop;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ExportFile(seperator, dlg.FileName);
            }
        }
        private void ExportFile(string seperator, string file)
        {
            // A field holding the separator is quoted, its quotes doubled.
            Func<string, string> field = s => s.Contains(seperator) ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
            using (var fs = new System.IO.FileStream(file, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
            using (var myWriter = new System.IO.StreamWriter(fs))
            {
                string lineText = "Date & Time" + seperator;
                for (int i = 1; i <= dgData.Columns.Count - 1; i++)
                {
                    lineText += field(this.dgData.Columns[i].HeaderText);
                    if (i < dgData.Columns.Count - 1)
                    {
                        lineText += seperator;
                    }
                }
                myWriter.WriteLine(lineText);
                for (int i = 0; i <= dgData.Rows.Count - 1; i++)
                {
                    lineText = "";
                    for (int j = 0; j <= dgData.Columns.Count - 1; j++)
                    {
                        lineText += field(dgData.Rows[i].Cells[j].Value.ToString());
                        if (j < dgData.Columns.Count - 1)
                        {
                            lineText += seperator;
                        }
                    }
                    myWriter.WriteLine(lineText);
                }
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                _header.Dispose();
                _header_brush.Dispose();
                _line.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Load += frmViewData_Load;
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewData));
            this.dgData = new System.Windows.Forms.DataGridView();
            this.LanlaRo1 = new DraroNix.LanlaRo();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPrint.Click += btnPrint_Click;
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.btnPrintPreview.Click += btnPrintPreview_Click;
            this.btnExport = new System.Windows.Forms.Button();
            this.btnExport.Click += btnExport_Click;
            this.menuExport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DataToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataToCSVToolStripMenuItem.Click += DataToCSVToolStripMenuItem_Click;
            this.DataToTSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataToTSVToolStripMenuItem.Click += DataToTSVToolStripMenuItem_Click;
            this.DataToTXTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataToTXTToolStripMenuItem.Click += DataToTXTToolStripMenuItem_Click;
            ((System.ComponentModel.ISupportInitialize)this.dgData).BeginInit();
            this.menuExport.SuspendLayout();
            this.SuspendLayout();
            //
            // dgData
            //
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgData.Location = new System.Drawing.Point(12, 35);
            this.dgData.Name = "dgData";
            this.dgData.ReadOnly = true;
            this.dgData.RowHeadersVisible = false;
            this.dgData.Size = new System.Drawing.Size(849, 539);
            this.dgData.TabIndex = 0;
            //
            // btnPrint
            //
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.LanlaRo1.SetLanguagePhrase(this.btnPrint, "PRINT");
            this.btnPrint.Location = new System.Drawing.Point(709, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(152, 29);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "PRINT";
            this.btnPrint.UseVisualStyleBackColor = true;
            //
            // btnPrintPreview
            //
            this.btnPrintPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.LanlaRo1.SetLanguagePhrase(this.btnPrintPreview, "PRINT_PREVIEW");
            this.btnPrintPreview.Location = new System.Drawing.Point(560, 3);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(143, 29);
            this.btnPrintPreview.TabIndex = 2;
            this.btnPrintPreview.Text = "PRINT_PREVIEW";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            //
            // btnExport
            //
            this.btnExport.AutoSize = true;
            this.btnExport.Image = global::My.Resources.Resources.NewDocumentHS;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LanlaRo1.SetLanguageCategory(this.btnExport, "MAIN");
            this.LanlaRo1.SetLanguagePhrase(this.btnExport, "EXPORT");
            this.btnExport.Location = new System.Drawing.Point(12, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(77, 29);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "EXPORT";
            this.btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport.UseVisualStyleBackColor = true;
            //
            // menuExport
            //
            this.menuExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.DataToCSVToolStripMenuItem,
                this.DataToTSVToolStripMenuItem,
                this.DataToTXTToolStripMenuItem});
            this.menuExport.Name = "menuExport";
            this.menuExport.Size = new System.Drawing.Size(146, 70);
            //
            // DataToCSVToolStripMenuItem
            //
            this.DataToCSVToolStripMenuItem.Name = "DataToCSVToolStripMenuItem";
            this.DataToCSVToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.DataToCSVToolStripMenuItem.Text = "Data To CSV";
            //
            // DataToTSVToolStripMenuItem
            //
            this.DataToTSVToolStripMenuItem.Name = "DataToTSVToolStripMenuItem";
            this.DataToTSVToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.DataToTSVToolStripMenuItem.Text = "Data To TSV";
            //
            // DataToTXTToolStripMenuItem
            //
            this.DataToTXTToolStripMenuItem.Name = "DataToTXTToolStripMenuItem";
            this.DataToTXTToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.DataToTXTToolStripMenuItem.Text = "Data To TXT";
            //
            // frmViewData
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(873, 580);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dgData);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.LanlaRo1.SetLanguageCategory(this, "MAIN");
            this.LanlaRo1.SetLanguagePhrase(this, "VIEW_TABULAR");
            this.Name = "frmViewData";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "VIEW_TABULAR";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)this.dgData).EndInit();
            this.menuExport.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
