// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (Microsoft.ReportViewer.WinForms; no
// registry serves it): instead of the laid-out report it shows, as read-only text, the report
// name, the parameters and the rows of the data sources. RefreshReport() raises
// RenderingComplete afterwards, asynchronously, as the real control does.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public class RenderingCompleteEventArgs : EventArgs
    {
    }

    public class ReportViewer : UserControl
    {
        private LocalReport localReport = new LocalReport();
        private TextBox text = new TextBox();
        private bool completePending;

        public event RenderingCompleteEventHandler RenderingComplete;

        public ReportViewer()
        {
            ShowBackButton = true;
            ShowFindControls = true;
            ShowRefreshButton = true;
            ShowStopButton = true;
            text.Multiline = true;
            text.ReadOnly = true;
            text.WordWrap = false;
            text.ScrollBars = ScrollBars.Both;
            text.BackColor = Color.White;
            text.Dock = DockStyle.Fill;
            Controls.Add(text);
        }

        /// <summary>
        /// These four flags only store what is set, since this stub has no toolbar; in the library
        /// they show or hide the matching toolbar buttons.
        /// </summary>
        public bool ShowBackButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        public void RefreshReport()
        {
            text.Text = localReport.RenderText();
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(RaiseRenderingComplete));
            else
                completePending = true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (completePending)
            {
                completePending = false;
                BeginInvoke(new MethodInvoker(RaiseRenderingComplete));
            }
        }

        private void RaiseRenderingComplete()
        {
            if (IsDisposed)
                return;
            RenderingCompleteEventHandler handler = RenderingComplete;
            if (handler != null)
                handler(this, new RenderingCompleteEventArgs());
        }
    }
}
