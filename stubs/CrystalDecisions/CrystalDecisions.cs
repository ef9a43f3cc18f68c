// Stand-in for the Crystal Reports runtime (CrystalDecisions.*), which can't be had here: a plain
// replacement, not a renderer. A report holds the data rows and parameter values that the program
// hands it; the viewer shows them as plain text, and PrintToPrinter writes that same text to a file
// in the folder "cetak" of the working directory. Only the members that ERPView uses are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
        object CurrentValue { get; }
    }

    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Section
    {
    }

    public class ParameterFieldDefinition : IParameterField
    {
        public string Name { get; internal set; }
        public object CurrentValue { get; internal set; }
    }

    /// <summary>
    /// The parameters in the order the program first sets them.
    /// </summary>
    public class ParameterFieldDefinitions
    {
        internal readonly List<ParameterFieldDefinition> Items = new List<ParameterFieldDefinition>();

        public IParameterField this[int index]
        {
            get
            {
                while (Items.Count <= index) Items.Add(new ParameterFieldDefinition { Name = "" });
                return Items[index];
            }
        }

        internal ParameterFieldDefinition Find(string name)
        {
            ParameterFieldDefinition p = Items.FirstOrDefault(x => x.Name == name);
            if (p == null) Items.Add(p = new ParameterFieldDefinition { Name = name });
            return p;
        }
    }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
    }

    public class Sections
    {
        private readonly List<Section> items = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (items.Count <= index) items.Add(new Section());
                return items[index];
            }
        }
    }

    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class ReportDocument : Component
    {
        private DataTable data;

        public DataDefinition DataDefinition { get; } = new DataDefinition();

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public void SetDataSource(DataTable dataTable)
        {
            data = dataTable;
        }

        public void SetParameterValue(string name, object value)
        {
            DataDefinition.ParameterFields.Find(name).CurrentValue = value;
        }

        /// <summary>
        /// Writes the report's text to cetak/{report}-{time}.txt; there is no printer here.
        /// </summary>
        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReportPageSettings)
        {
            Directory.CreateDirectory("cetak");
            string file = Path.Combine("cetak", string.Format("{0}-{1:yyyyMMdd-HHmmss-fff}.txt", GetType().Name, DateTime.Now));
            File.WriteAllText(file, ToText());
            LastPrintFile = Path.GetFullPath(file);
        }

        /// <summary>
        /// Full path of the file that the last PrintToPrinter wrote.
        /// </summary>
        public static string LastPrintFile { get; private set; }

        /// <summary>
        /// The report as text: its name, each parameter with its value, then the data rows.
        /// </summary>
        public string ToText()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(GetType().Name);
            foreach (ParameterFieldDefinition p in DataDefinition.ParameterFields.Items.Where(x => x.Name != ""))
                sb.AppendLine(string.Format("{0} : {1}", p.Name, p.CurrentValue));
            if (data != null)
            {
                sb.AppendLine();
                sb.AppendLine(string.Join(" | ", data.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow r in data.Rows) sb.AppendLine(string.Join(" | ", r.ItemArray));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Base of the generated report classes; they name their layout resource here.
    /// </summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual string FullResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    /// <summary>
    /// Shows its ReportSource as the text of ReportDocument.ToText.
    /// </summary>
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox text = new TextBox();
        private object reportSource;

        public CrystalReportViewer()
        {
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.WordWrap = false;
            text.Dock = DockStyle.Fill;
            text.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(text);
        }

        public int ActiveViewIndex { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowPrintButton { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ReportDocument r = value as ReportDocument;
                text.Text = r == null ? "" : r.ToText();
            }
        }
    }
}
