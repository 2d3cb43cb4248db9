/*
 * Builds a fixed dialog in code with one row per statistic: a localized caption on the left and a
 * value label on the right, both laid out from StatPhrases. The caller creates the form, passes
 * already formatted values to SetStats, then shows it. The form computes nothing itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelteVel
{
    /// <summary>
    /// Shows a trend's statistics over the charted range: count, minimum, maximum, average and
    /// standard deviation, as frmMain has already formatted them.
    /// </summary>
    public class frmAnalysis : Form
    {
        /// <summary>
        /// This order sets both the row order and the order in which SetStats assigns its
        /// arguments, so reordering the array changes which value lands beside which caption.
        /// </summary>
        private static readonly string[] StatPhrases = { "COUNT", "MINIMUM", "MAXIMUM", "AVERAGE", "STANDARD_DEVIATION" };
        private Label[] _values = new Label[StatPhrases.Length];
        private Button btnOK;

        public frmAnalysis()
        {
            this.Text = DraroNix.Language.Phrase("MAIN", "VIEW_STATISTICS");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            for (int i = 0; i < StatPhrases.Length; i++)
            {
                Label name = new Label();
                name.Text = DraroNix.Language.Phrase("ANALYSIS", StatPhrases[i]);
                // Rows are 26 pixels apart starting at y 12, so the fifth row (i = 4) sits at y
                // 116.
                name.Location = new Point(12, 12 + i * 26);
                name.Size = new Size(150, 20);
                name.TextAlign = ContentAlignment.MiddleRight;
                this.Controls.Add(name);

                _values[i] = new Label();
                _values[i].Location = new Point(170, 12 + i * 26);
                _values[i].Size = new Size(120, 20);
                _values[i].TextAlign = ContentAlignment.MiddleLeft;
                _values[i].BorderStyle = BorderStyle.Fixed3D;
                this.Controls.Add(_values[i]);
            }
            btnOK = new Button();
            btnOK.Text = DraroNix.Language.Phrase("", "OK");
            btnOK.DialogResult = DialogResult.OK;
            // The button sits 6 pixels below the last row's slot: 12 + 5 × 26 + 6 = 148. Its
            // Bottom is then 171, so the client height below becomes 183.
            btnOK.Location = new Point(215, 12 + StatPhrases.Length * 26 + 6);
            btnOK.Size = new Size(75, 23);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
            this.ClientSize = new Size(302, btnOK.Bottom + 12);
        }

        public void SetStats(string count, string min, string max, string average, string standardDeviation)
        {
            string[] stats = { count, min, max, average, standardDeviation };
            // The stats array has five entries, matching _values only while StatPhrases has five.
            // An extra phrase leaves its label blank, and one fewer makes this loop index past the
            // end of _values.
            for (int i = 0; i < stats.Length; i++)
            {
                _values[i].Text = stats[i];
            }
        }
    }
}
