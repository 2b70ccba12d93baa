namespace TelraLio
{
    partial class FrmLCPrintOut
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                Dispose();   // closes the page files of the last print
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLCPrintOut));
            this.BusinessDetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TelraLioDataSet = new TelraLio.TelraLioDataSet();
            this.CheckSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CheckTransaction_PaysBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CheckTransactionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TransPrintOut = new Microsoft.Reporting.WinForms.ReportViewer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPrintAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExcell = new System.Windows.Forms.ToolStripButton();
            this.btnPdf = new System.Windows.Forms.ToolStripButton();
            this.btnEmail = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.BusinessDetailsTableAdapter = new TelraLio.TelraLioDataSetTableAdapters.BusinessDetailsTableAdapter();
            this.CheckSettingsTableAdapter = new TelraLio.TelraLioDataSetTableAdapters.CheckSettingsTableAdapter();
            this.CheckTransaction_PaysTableAdapter = new TelraLio.TelraLioDataSetTableAdapters.CheckTransaction_PaysTableAdapter();
            this.CheckTransactionTableAdapter = new TelraLio.TelraLioDataSetTableAdapters.CheckTransactionTableAdapter();
            this.DataSet_CheckPayments = new TelraLio.DataSet_CheckPayments();
            this.PaysDataTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.BusinessDetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TelraLioDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckTransaction_PaysBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckTransactionBindingSource)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSet_CheckPayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaysDataTableBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // BusinessDetailsBindingSource
            // 
            this.BusinessDetailsBindingSource.DataMember = "BusinessDetails";
            this.BusinessDetailsBindingSource.DataSource = this.TelraLioDataSet;
            // 
            // TelraLioDataSet
            // 
            this.TelraLioDataSet.DataSetName = "TelraLioDataSet";
            this.TelraLioDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // CheckSettingsBindingSource
            // 
            this.CheckSettingsBindingSource.DataMember = "CheckSettings";
            this.CheckSettingsBindingSource.DataSource = this.TelraLioDataSet;
            // 
            // CheckTransaction_PaysBindingSource
            // 
            this.CheckTransaction_PaysBindingSource.DataMember = "CheckTransaction_Pays";
            this.CheckTransaction_PaysBindingSource.DataSource = this.TelraLioDataSet;
            // 
            // CheckTransactionBindingSource
            // 
            this.CheckTransactionBindingSource.DataMember = "CheckTransaction";
            this.CheckTransactionBindingSource.DataSource = this.TelraLioDataSet;
            // 
            // TransPrintOut
            // 
            this.TransPrintOut.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "TelraLioDataSet_BusinessDetails";
            reportDataSource1.Value = this.BusinessDetailsBindingSource;
            reportDataSource2.Name = "TelraLioDataSet_CheckSettings";
            reportDataSource2.Value = this.CheckSettingsBindingSource;
            reportDataSource3.Name = "TelraLioDataSet_CheckTransaction_Pays";
            reportDataSource3.Value = this.CheckTransaction_PaysBindingSource;
            reportDataSource4.Name = "TelraLioDataSet_CheckTransaction";
            reportDataSource4.Value = this.CheckTransactionBindingSource;
            reportDataSource5.Name = "DataSet_CheckPayments_PaysDataTable";
            reportDataSource5.Value = this.PaysDataTableBindingSource;
            this.TransPrintOut.LocalReport.DataSources.Add(reportDataSource1);
            this.TransPrintOut.LocalReport.DataSources.Add(reportDataSource2);
            this.TransPrintOut.LocalReport.DataSources.Add(reportDataSource3);
            this.TransPrintOut.LocalReport.DataSources.Add(reportDataSource4);
            this.TransPrintOut.LocalReport.DataSources.Add(reportDataSource5);
            this.TransPrintOut.LocalReport.ReportEmbeddedResource = "TelraLio.CheckTransactions.IC_Print_WS.rdlc";
            this.TransPrintOut.Location = new System.Drawing.Point(0, 0);
            this.TransPrintOut.Name = "TransPrintOut";
            this.TransPrintOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TransPrintOut.ShowBackButton = false;
            this.TransPrintOut.ShowFindControls = false;
            this.TransPrintOut.ShowRefreshButton = false;
            this.TransPrintOut.ShowStopButton = false;
            this.TransPrintOut.Size = new System.Drawing.Size(871, 368);
            this.TransPrintOut.TabIndex = 0;
            this.TransPrintOut.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.TransPrintOut_RenderingComplete);
            this.TransPrintOut.Load += new System.EventHandler(this.TransPrintOut_Load);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrintAll,
            this.toolStripSeparator3,
            this.toolStripSeparator1,
            this.btnExcell,
            this.btnPdf,
            this.btnEmail,
            this.toolStripSeparator4,
            this.toolStripSeparator2,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 343);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(871, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "mnuReport";
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintAll.Image = global::TelraLio.Properties.Resources.print;
            this.btnPrintAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(93, 22);
            this.btnPrintAll.Text = "1.תדפיס מלא";
            this.btnPrintAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintAll.ToolTipText = "הדפסת שני עותקים :\r\nעותק ראשון ללקוח\r\nעותק שני לבית העסק";
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExcell
            // 
            this.btnExcell.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcell.Image = ((System.Drawing.Image)(resources.GetObject("btnExcell.Image")));
            this.btnExcell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcell.Name = "btnExcell";
            this.btnExcell.Size = new System.Drawing.Size(79, 22);
            this.btnExcell.Text = "יצא לאקסל";
            this.btnExcell.Click += new System.EventHandler(this.btnExcell_Click);
            // 
            // btnPdf
            // 
            this.btnPdf.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnPdf.Image = ((System.Drawing.Image)(resources.GetObject("btnPdf.Image")));
            this.btnPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Size = new System.Drawing.Size(77, 22);
            this.btnPdf.Text = "יצא ל PDF";
            this.btnPdf.Click += new System.EventHandler(this.btnPdf_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnEmail.Image = ((System.Drawing.Image)(resources.GetObject("btnEmail.Image")));
            this.btnEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(87, 22);
            this.btnEmail.Text = "שלח לדוא\"ל";
            this.btnEmail.ToolTipText = "שלח לדוא\"ל";
            this.btnEmail.Click += new System.EventHandler(this.EmailBtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Image = global::TelraLio.Properties.Resources.delete1;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(71, 22);
            this.btnExit.Text = "סגור חלון";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // BusinessDetailsTableAdapter
            // 
            this.BusinessDetailsTableAdapter.ClearBeforeFill = true;
            // 
            // CheckSettingsTableAdapter
            // 
            this.CheckSettingsTableAdapter.ClearBeforeFill = true;
            // 
            // CheckTransaction_PaysTableAdapter
            // 
            this.CheckTransaction_PaysTableAdapter.ClearBeforeFill = true;
            // 
            // CheckTransactionTableAdapter
            // 
            this.CheckTransactionTableAdapter.ClearBeforeFill = true;
            // 
            // DataSet_CheckPayments
            // 
            this.DataSet_CheckPayments.DataSetName = "DataSet_CheckPayments";
            this.DataSet_CheckPayments.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // PaysDataTableBindingSource
            // 
            this.PaysDataTableBindingSource.DataMember = "PaysDataTable";
            this.PaysDataTableBindingSource.DataSource = this.DataSet_CheckPayments;
            // 
            // FrmLCPrintOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 368);
            this.ControlBox = false;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.TransPrintOut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmLCPrintOut";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.Text = "תדפיס אישור עסקת צ'ק";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BusinessDetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TelraLioDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckTransaction_PaysBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckTransactionBindingSource)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSet_CheckPayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaysDataTableBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Microsoft.Reporting.WinForms.ReportViewer TransPrintOut;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnPrintAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnExcell;
        private System.Windows.Forms.ToolStripButton btnPdf;
        private System.Windows.Forms.ToolStripButton btnEmail;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.BindingSource BusinessDetailsBindingSource;
        private TelraLioDataSet TelraLioDataSet;
        private System.Windows.Forms.BindingSource CheckSettingsBindingSource;
        private System.Windows.Forms.BindingSource CheckTransaction_PaysBindingSource;
        private System.Windows.Forms.BindingSource CheckTransactionBindingSource;
        private TelraLio.TelraLioDataSetTableAdapters.BusinessDetailsTableAdapter BusinessDetailsTableAdapter;
        private TelraLio.TelraLioDataSetTableAdapters.CheckSettingsTableAdapter CheckSettingsTableAdapter;
        private TelraLio.TelraLioDataSetTableAdapters.CheckTransaction_PaysTableAdapter CheckTransaction_PaysTableAdapter;
        private TelraLio.TelraLioDataSetTableAdapters.CheckTransactionTableAdapter CheckTransactionTableAdapter;
        private System.Windows.Forms.BindingSource PaysDataTableBindingSource;
        private DataSet_CheckPayments DataSet_CheckPayments;
    }
}
