using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace BririRia
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class BrasaTecZed : UserControl
    {

        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ZedGraphControl1 = new CachingZed();
            this.SuspendLayout();
            // 
            // ZedGraphControl1
            // 
            this.ZedGraphControl1.Dock = DockStyle.Fill;
            this.ZedGraphControl1.EditButtons = MouseButtons.Left;
            this.ZedGraphControl1.EditModifierKeys = Keys.Alt;
            this.ZedGraphControl1.IsAutoScrollRange = false;
            this.ZedGraphControl1.IsEnableHEdit = false;
            this.ZedGraphControl1.IsEnableHPan = false;
            this.ZedGraphControl1.IsEnableHZoom = false;
            this.ZedGraphControl1.IsEnableVEdit = false;
            this.ZedGraphControl1.IsEnableVPan = false;
            this.ZedGraphControl1.IsEnableVZoom = false;
            this.ZedGraphControl1.IsPrintFillPage = true;
            this.ZedGraphControl1.IsPrintKeepAspectRatio = true;
            this.ZedGraphControl1.IsScrollY2 = false;
            this.ZedGraphControl1.IsShowContextMenu = false;
            this.ZedGraphControl1.IsShowCopyMessage = true;
            this.ZedGraphControl1.IsShowCursorValues = false;
            this.ZedGraphControl1.IsShowHScrollBar = false;
            this.ZedGraphControl1.IsShowPointValues = false;
            this.ZedGraphControl1.IsShowVScrollBar = false;
            this.ZedGraphControl1.IsSynchronizeXAxes = false;
            this.ZedGraphControl1.IsSynchronizeYAxes = false;
            this.ZedGraphControl1.IsZoomOnMouseCenter = false;
            this.ZedGraphControl1.LinkButtons = MouseButtons.Left;
            this.ZedGraphControl1.LinkModifierKeys = Keys.Alt;
            this.ZedGraphControl1.Location = new Point(0, 0);
            this.ZedGraphControl1.Name = "ZedGraphControl1";
            this.ZedGraphControl1.PanButtons = MouseButtons.None;
            this.ZedGraphControl1.PanButtons2 = MouseButtons.None;
            this.ZedGraphControl1.PanModifierKeys = Keys.None;
            this.ZedGraphControl1.PanModifierKeys2 = Keys.None;
            this.ZedGraphControl1.PointDateFormat = "g";
            this.ZedGraphControl1.PointValueFormat = "G";
            this.ZedGraphControl1.ScrollMaxX = 0;
            this.ZedGraphControl1.ScrollMaxY = 0;
            this.ZedGraphControl1.ScrollMaxY2 = 0;
            this.ZedGraphControl1.ScrollMinX = 0;
            this.ZedGraphControl1.ScrollMinY = 0;
            this.ZedGraphControl1.ScrollMinY2 = 0;
            this.ZedGraphControl1.Size = new Size(398, 362);
            this.ZedGraphControl1.TabIndex = 0;
            this.ZedGraphControl1.ZoomButtons = MouseButtons.None;
            this.ZedGraphControl1.ZoomButtons2 = MouseButtons.None;
            this.ZedGraphControl1.ZoomModifierKeys = Keys.None;
            this.ZedGraphControl1.ZoomModifierKeys2 = Keys.None;
            this.ZedGraphControl1.ZoomStepFraction = 0.1;
            // 
            // BrasaTecZed
            // 
            this.Controls.Add(this.ZedGraphControl1);
            this.Name = "BrasaTecZed";
            this.Size = new Size(398, 362);
            this.ResumeLayout(false);
        }
    }
}
