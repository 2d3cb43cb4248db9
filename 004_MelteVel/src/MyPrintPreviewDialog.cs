using System;
using System.Windows.Forms;
using System.Reflection;


namespace MelteVel
{
    /// <summary>
    ///  Class used to customize the behavior of the PrintPreviewDialog
    /// </summary>
    public class MyPrintPreviewDialog : PrintPreviewDialog
    {
        private ToolStripButton myPrintButton;


        /// <summary>
        /// Class constructor
        /// </summary>
        public MyPrintPreviewDialog()
        {
            //get the button we need from PrintPreviewDialog
            Type t = typeof(PrintPreviewDialog);
            // The toolstrip and print button are private fields of PrintPreviewDialog, so they are
            // looked up by name. Mono's dialog has neither: its ToolBar's Print button (tag 0)
            // does nothing, so that button is given the same handling, after putting back the
            // plain print controller that Mono's preview leaves replaced by its own.
            FieldInfo toolStripField = t.GetField("toolStrip1",BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo printButtonField = t.GetField("printToolStripButton",BindingFlags.Instance | BindingFlags.NonPublic);
            if (toolStripField == null || printButtonField == null)
            {
                foreach (Control c in Controls)
                    if (c is ToolBar)
                        ((ToolBar)c).ButtonClick += (s, e) =>
                        {
                            if (Equals(e.Button.Tag, 0))
                            {
                                Document.PrintController = new System.Drawing.Printing.StandardPrintController();
                                PrintWithDialog();
                            }
                        };
                return;
            }
            ToolStrip toolStrip = (ToolStrip)toolStripField.GetValue(this);
            ToolStripButton orgPrintButton = (ToolStripButton)printButtonField.GetValue(this);

            // The original button stays in the strip but hidden, so it can no longer print
            // straight to the default printer.
            orgPrintButton.Visible = false;

            //clone and add the line manually
            myPrintButton = new ToolStripButton();

            myPrintButton.ToolTipText = orgPrintButton.ToolTipText;

            myPrintButton.ImageIndex =0;


            ToolStripItem[] itemList = new ToolStripItem[toolStrip.Items.Count];
            for (int i = 0; i < itemList.Length; i++)
            {
                itemList[i] = toolStrip.Items[i];
            }
            // The items are cleared and re-added so the new print button comes first, where the
            // original one sat.
            toolStrip.Items.Clear();
            toolStrip.Items.Add(myPrintButton);
            for (int i = 0; i < itemList.Length; i++)
            {
                toolStrip.Items.Add(itemList[i]);
            }

            toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(toolStrip_ItemClicked);
                                   
        }

        private void toolStrip_ItemClicked(System.Object sender, ToolStripItemClickedEventArgs eventargs)
        {

            // Clicks on every other toolstrip item keep their built-in handling.
            if (ReferenceEquals(eventargs.ClickedItem, myPrintButton))
            {
                //The ToolStrip's ItemClicked event has occurred for the Print button.
                PrintWithDialog();
            }

        }

        private void PrintWithDialog()
        {
            PrintDialog dialog1 = new PrintDialog();

            // The dialog edits the document's own printer settings, so the Print call below
            // uses the chosen printer.
            dialog1.Document = Document;
            if (dialog1.ShowDialog() == DialogResult.OK)
            {
                Document.Print();
            }
        }


    }
}
