/*
 * Builds a fixed-size About dialog in code, taking its title and text from the name and version of
 * the assembly that contains frmAbout.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MelteVel
{
    /// <summary>
    /// The About dialog: the program's name and version, in English.
    /// </summary>
    public class frmAbout : Form
    {
        private Label lblProduct;
        private Button btnOK;

        public frmAbout()
        {
            AssemblyName program = typeof(frmAbout).Assembly.GetName();
            this.Text = "About " + program.Name;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            lblProduct = new Label();
            lblProduct.Text = program.Name + Environment.NewLine + "Version " + program.Version.ToString();
            lblProduct.Location = new Point(12, 12);
            lblProduct.Size = new Size(260, 40);
            this.Controls.Add(lblProduct);

            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(197, 60);
            btnOK.Size = new Size(75, 23);
            this.Controls.Add(btnOK);
            // One button serves as both accept and cancel button, so Enter and Escape both close
            // the dialog with DialogResult.OK.
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
            this.ClientSize = new Size(284, 95);
        }
    }
}
