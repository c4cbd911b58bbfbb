// Stand-in for the report viewer control: loads a report definition (.rdlc) and lists the data source's rows under its fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ReportViewer
{
    /// <summary>
    /// Shows a report without rendering it: the definition's titles (text boxes outside the table,
    /// with their parameters filled in) above a ListView that has one column per table column of
    /// the definition and one line per row of the data source. A row's fields are read from the
    /// public properties or fields named by the definition's DataField, case-insensitively.
    /// </summary>
    public class ReportViewer : Control
    {
        /// <summary>The .rdlc file.</summary>
        public string ReportPath { get; set; }

        /// <summary>Report parameters by name (Parameters!Name.Value).</summary>
        public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The rows of each data set, in the order of the definition's DataSets.</summary>
        public List<IEnumerable> DataSources { get; } = new List<IEnumerable>();

        public ReportDefinition Definition { get; private set; }
        public Label Heading { get; } = new Label { Dock = DockStyle.Top, AutoSize = false, Padding = new Padding(4) };
        public ListView Table { get; } = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false };

        public ReportViewer()
        {
            Controls.Add(Table);
            Controls.Add(Heading);
        }

        /// <summary>Loads ReportPath and shows the data; throws when the file is missing or not XML.</summary>
        public void RefreshReport()
        {
            Definition = ReportDefinition.Load(ReportPath);
            var texts = Definition.Texts.Select(t => ReportDefinition.Evaluate(t, null, Parameters)).Where(t => t.Length > 0).ToList();
            Heading.Text = string.Join(Environment.NewLine, texts);
            Heading.Height = (Font.Height + 4) * Math.Max(texts.Count, 1) + 8;
            Heading.Visible = texts.Count > 0;

            int index = Definition.DataSets.FindIndex(d => d.Name == Definition.TableDataSetName);
            var set = index >= 0 ? Definition.DataSets[index] : new ReportDataSet();
            int source = index >= 0 && index < DataSources.Count ? index : 0;
            IEnumerable rows = source < DataSources.Count ? DataSources[source] : null;

            Table.BeginUpdate();
            Table.Columns.Clear();
            Table.Items.Clear();
            foreach (var c in Definition.Columns)
                Table.Columns.Add(c.Header, c.Width, c.AlignRight ? HorizontalAlignment.Right : HorizontalAlignment.Left);
            foreach (object row in rows ?? new object[0])
            {
                Func<string, object> field = name => Read(row, set.Fields.TryGetValue(name, out var dataField) ? dataField : name);
                var cells = Definition.Columns.Select(c => ReportDefinition.Evaluate(c.Expression, field, Parameters, c.Format)).ToList();
                if (cells.Count == 0) continue;
                var item = new ListViewItem(cells[0]);
                foreach (var cell in cells.Skip(1))
                    item.SubItems.Add(cell);
                Table.Items.Add(item);
            }
            Table.EndUpdate();
        }

        static object Read(object row, string member)
        {
            if (row == null) return null;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            var property = row.GetType().GetProperty(member, flags);
            if (property != null) return property.GetValue(row);
            return row.GetType().GetField(member, flags)?.GetValue(row);
        }
    }
}
