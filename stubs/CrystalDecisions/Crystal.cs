// Stand-in for the Crystal Reports runtime. Crystal Reports is a renderer and is not rebuilt, and the
// program's .rpt layouts are not in its source. Only the members the program calls are here:
// a report keeps the layout path, data source and parameter values it is given; the viewer shows the
// data source's rows in a grid with the parameter values above it; a CSV export writes the data
// source's rows to the file. So what the user sees is what the program's own queries computed.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat, HTML32, HTML40, ExcelRecord, Text, CharacterSeparatedValues, TabSeperatedText, EditableRTF, Xml, RPTR, ExcelWorkbook }

    public enum ExportDestinationType { NoDestination, DiskFile, ExchangeFolder, MicrosoftMail }

    public interface IParameterField { }

    public class RequestContext { }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class CharacterSeparatedValuesFormatOptions
    {
        public string SeparatorText { get; set; } = ",";
        public string Delimiter { get; set; } = "\"";
    }

    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }
        public ExportDestinationType ExportDestinationType { get; set; }
        public object ExportFormatOptions { get; set; }
        public object ExportDestinationOptions { get; set; }

        public static DiskFileDestinationOptions CreateDiskFileDestinationOptions()
        {
            return new DiskFileDestinationOptions();
        }
    }
}

namespace CrystalDecisions.ReportSource
{
    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(30);
    }

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Section { }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }

    /// <summary>A list that grows to the index asked for, as a layout's sections and parameters are read by position.</summary>
    public class Items<T> where T : new()
    {
        readonly List<T> items = new List<T>();

        public T this[int index]
        {
            get
            {
                while (items.Count <= index) items.Add(new T());
                return items[index];
            }
        }

        public int Count { get { return items.Count; } }
    }

    public class ParameterField : IParameterField { }

    public class ReportDefinition
    {
        public Items<Section> Sections { get; } = new Items<Section>();
    }

    public class DataDefinition
    {
        public Items<ParameterField> ParameterFields { get; } = new Items<ParameterField>();
    }

    public class ReportDocument : Component
    {
        /// <summary>Reports sent to a printer in this process; there is no printer behind the stand-in.</summary>
        public static readonly List<ReportDocument> Printed = new List<ReportDocument>();

        public string FileName { get; private set; }
        public object DataSource { get; private set; }
        public Dictionary<string, object> ParameterValues { get; } = new Dictionary<string, object>();
        public Items<ReportDocument> Subreports { get; } = new Items<ReportDocument>();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();

        /// <summary>Keeps the layout's path; the layouts are not in the source, so an absent file is no error.</summary>
        public virtual void Load(string filename)
        {
            FileName = filename;
        }

        public void SetDataSource(object dataSource)
        {
            DataSource = dataSource;
        }

        public void SetParameterValue(string name, object value)
        {
            ParameterValues[name] = value;
        }

        /// <summary>The rows of the data source (the first table of a DataSet).</summary>
        public DataTable Table
        {
            get
            {
                DataSet set = DataSource as DataSet;
                if (set != null) return set.Tables.Count > 0 ? set.Tables[0] : null;
                DataView view = DataSource as DataView;
                return view != null ? view.ToTable() : DataSource as DataTable;
            }
        }

        public void Export()
        {
            Export(ExportOptions);
        }

        /// <summary>Writes the data source's rows as character-separated values to the disk file named in the options.</summary>
        public void Export(ExportOptions options)
        {
            var disk = (DiskFileDestinationOptions)options.ExportDestinationOptions;
            var csv = options.ExportFormatOptions as CharacterSeparatedValuesFormatOptions ?? new CharacterSeparatedValuesFormatOptions();
            var lines = new List<string>();
            if (Table != null)
                foreach (DataRow row in Table.Rows)
                    lines.Add(string.Join(csv.SeparatorText, row.ItemArray.Select(v => csv.Delimiter + Convert.ToString(v) + csv.Delimiter)));
            File.WriteAllLines(disk.DiskFileName, lines);
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            Printed.Add(this);
        }

        public void Close() { }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    /// <summary>Shows a report's parameter values above its data source's rows.</summary>
    public class CrystalReportViewer : UserControl
    {
        readonly ListBox parameters = new ListBox { Dock = DockStyle.Top, Height = 80 };
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        object source;

        public CrystalReportViewer()
        {
            Controls.Add(grid);
            Controls.Add(parameters);
        }

        public int ActiveViewIndex { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowLogo { get; set; }
        public bool ShowRefreshButton { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public DataGridView Grid { get { return grid; } }

        public object ReportSource
        {
            get { return source; }
            set
            {
                source = value;
                var report = value as ReportDocument;
                parameters.Items.Clear();
                if (report == null) { grid.DataSource = null; return; }
                foreach (var p in report.ParameterValues) parameters.Items.Add(p.Key + ": " + p.Value);
                grid.DataSource = report.Table;
            }
        }
    }
}
