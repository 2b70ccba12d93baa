// Stand-in for Microsoft.Reporting.WinForms.LocalReport and its data source and parameter
// classes (Microsoft.ReportViewer.WinForms; no registry serves it). The report definition
// (.rdlc) is not read: the "rendering" is plain text listing the report name, the parameters
// and each data source's rows as column=value. Render("PDF"/"EXCEL") returns that text as
// UTF-8 bytes; Render("Image", ...) makes no pages (no printer here) and calls no callback.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    /// <summary>
    /// Warning has no members in this stub, while the library's Warning carries a code, a message
    /// and a severity for each rendering problem; the arrays returned here are always empty.
    /// </summary>
    public sealed class Warning
    {
    }

    public class ReportParameter
    {
        /// <summary>
        /// Name and Value are internal fields holding a single value in this stub, whereas the
        /// library's ReportParameter exposes a public Name and a Values collection that can hold
        /// several values.
        /// </summary>
        internal string Name;
        internal string Value;

        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name]
        {
            get
            {
                foreach (ReportDataSource ds in this)
                    if (string.Equals(ds.Name, name, StringComparison.OrdinalIgnoreCase))
                        return ds;
                return null;
            }
        }
    }

    public class LocalReport
    {
        private ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private List<ReportParameter> parameters = new List<ReportParameter>();

        public string ReportEmbeddedResource { get; set; }
        public bool EnableExternalImages { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        // Any name is accepted; a name set again replaces its earlier value.
        public void SetParameters(IEnumerable<ReportParameter> newParameters)
        {
            foreach (ReportParameter p in newParameters)
            {
                int i = parameters.FindIndex(delegate (ReportParameter old) { return old.Name == p.Name; });
                if (i >= 0)
                    parameters[i] = p;
                else
                    parameters.Add(p);
            }
        }

        /// <summary>
        /// deviceInfo is ignored here, while the library reads page size, margins and other output
        /// settings from that XML string.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            string f = (format ?? "").ToUpperInvariant();
            if (f == "PDF") { mimeType = "application/pdf"; fileNameExtension = "pdf"; }
            else if (f == "EXCEL") { mimeType = "application/vnd.ms-excel"; fileNameExtension = "xls"; }
            else { mimeType = "text/plain"; fileNameExtension = "txt"; }
            encoding = "utf-8";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(RenderText());
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            warnings = new Warning[0];
        }

        internal string RenderText()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Report: " + ReportEmbeddedResource);
            sb.AppendLine();
            sb.AppendLine("Parameters:");
            foreach (ReportParameter p in parameters)
                sb.AppendLine("  " + p.Name + " = " + p.Value);
            foreach (ReportDataSource ds in dataSources)
            {
                sb.AppendLine();
                sb.AppendLine("Data source: " + ds.Name);
                AppendRows(sb, ds.Value);
            }
            return sb.ToString();
        }

        private static void AppendRows(StringBuilder sb, object value)
        {
            BindingSource bs = value as BindingSource;
            if (bs != null)
                value = bs.List;
            DataSet set = value as DataSet;
            if (set != null)
            {
                foreach (DataTable t in set.Tables)
                {
                    sb.AppendLine(" [" + t.TableName + "]");
                    AppendRows(sb, t);
                }
                return;
            }
            DataTable table = value as DataTable;
            if (table != null)
                value = table.DefaultView;
            IEnumerable list = value as IEnumerable;
            if (list == null || value is string)
            {
                if (value != null)
                    sb.AppendLine("  " + value);
                return;
            }
            int n = 0;
            foreach (object item in list)
            {
                n++;
                sb.AppendLine("  " + n + ". " + RowText(item));
            }
            if (n == 0)
                sb.AppendLine("  (no rows)");
        }

        private static string RowText(object item)
        {
            DataRowView view = item as DataRowView;
            DataRow row = view != null ? view.Row : item as DataRow;
            List<string> cells = new List<string>();
            if (row != null)
            {
                foreach (DataColumn c in row.Table.Columns)
                    cells.Add(c.ColumnName + "=" + Convert.ToString(row[c]));
            }
            else
            {
                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(item))
                    cells.Add(pd.Name + "=" + Convert.ToString(pd.GetValue(item)));
                if (cells.Count == 0)
                    cells.Add(Convert.ToString(item));
            }
            return string.Join("; ", cells.ToArray());
        }
    }
}
