// Stand-in for the report viewer control: reads the parts of a report definition (.rdlc, RDL XML) that it shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ReportViewer
{
    /// <summary>A data set of the definition: its name and its fields (field name to data field, the row's member).</summary>
    public class ReportDataSet
    {
        public string Name;
        public Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>A column of the table: the header text, the detail cell's expression and how it is shown.</summary>
    public class ReportColumn
    {
        public string Header;
        public string Expression;
        public string Format;
        public bool AlignRight;
        public int Width;
    }

    /// <summary>
    /// What the stand-in takes from a report definition: the data sets with their fields, the first
    /// Tablix (its header row gives the column captions, its detail row the =Fields!X.Value
    /// expressions, with Format and TextAlign from the cell's style), and the text boxes outside
    /// the Tablix (titles), in document order. Expressions understand only string literals,
    /// Fields!X.Value, Parameters!X.Value and their concatenation with &amp;.
    /// </summary>
    public class ReportDefinition
    {
        public List<ReportDataSet> DataSets = new List<ReportDataSet>();
        public string TableDataSetName;
        public List<ReportColumn> Columns = new List<ReportColumn>();
        public List<string> Texts = new List<string>();

        static readonly Regex Token = new Regex("\"((?:[^\"]|\"\")*)\"|(Fields|Parameters)!(\\w+)\\.Value", RegexOptions.Compiled);

        public static ReportDefinition Load(string path)
        {
            var doc = XDocument.Load(path);
            var def = new ReportDefinition();
            foreach (var ds in Elements(doc.Root, "DataSet"))
            {
                var set = new ReportDataSet { Name = (string)ds.Attribute("Name") };
                foreach (var f in Elements(ds, "Field"))
                    set.Fields[(string)f.Attribute("Name")] = Child(f, "DataField") ?? (string)f.Attribute("Name");
                def.DataSets.Add(set);
            }

            var tablix = Elements(doc.Root, "Tablix").FirstOrDefault();
            if (tablix != null)
            {
                def.TableDataSetName = Child(tablix, "DataSetName");
                var widths = Elements(tablix, "TablixColumn").Select(c => Length(Child(c, "Width"))).ToList();
                var rows = Elements(tablix, "TablixRow").Select(r => Elements(r, "Textbox").ToList()).ToList();
                var detail = rows.FirstOrDefault(r => r.Any(t => Value(t).Contains("Fields!")));
                var header = rows.FirstOrDefault(r => r != detail);
                if (detail != null)
                    for (int i = 0; i < detail.Count; i++)
                        def.Columns.Add(new ReportColumn
                        {
                            Header = header != null && i < header.Count ? Value(header[i]) : "",
                            Expression = Value(detail[i]),
                            Format = Elements(detail[i], "Format").Select(e => e.Value).FirstOrDefault(),
                            AlignRight = Elements(detail[i], "TextAlign").Any(e => e.Value == "Right"),
                            Width = i < widths.Count ? widths[i] : 100
                        });
            }
            if (def.Columns.Count == 0 && def.DataSets.Count > 0)
            {
                def.TableDataSetName = def.DataSets[0].Name;
                foreach (var f in def.DataSets[0].Fields.Keys)
                    def.Columns.Add(new ReportColumn { Header = f, Expression = "=Fields!" + f + ".Value", Width = 100 });
            }

            foreach (var box in Elements(doc.Root, "Textbox").Where(t => !t.Ancestors().Any(a => a.Name.LocalName == "Tablix")))
                def.Texts.Add(Value(box));
            return def;
        }

        /// <summary>
        /// The value of an expression: text not starting with '=' is itself; otherwise its literals,
        /// fields (read from row through field) and parameters joined.
        /// </summary>
        public static string Evaluate(string expression, Func<string, object> field, IDictionary<string, string> parameters, string format = null)
        {
            if (expression == null || !expression.StartsWith("="))
                return expression ?? "";
            var text = new StringBuilder();
            foreach (Match m in Token.Matches(expression))
            {
                if (m.Groups[1].Success)
                    text.Append(m.Groups[1].Value.Replace("\"\"", "\""));
                else if (m.Groups[2].Value == "Parameters")
                    text.Append(parameters != null && parameters.TryGetValue(m.Groups[3].Value, out var p) ? p : "");
                else
                {
                    object value = field?.Invoke(m.Groups[3].Value);
                    if (value is IFormattable f && !string.IsNullOrEmpty(format))
                        text.Append(f.ToString(format, CultureInfo.CurrentCulture));
                    else
                        text.Append(value?.ToString() ?? "");
                }
            }
            return text.ToString();
        }

        static IEnumerable<XElement> Elements(XElement parent, string name)
        {
            return parent.Descendants().Where(e => e.Name.LocalName == name);
        }

        static string Child(XElement parent, string name)
        {
            return parent.Elements().Where(e => e.Name.LocalName == name).Select(e => e.Value.Trim()).FirstOrDefault();
        }

        /// <summary>A text box's value: its text runs' values joined.</summary>
        static string Value(XElement textbox)
        {
            var runs = Elements(textbox, "TextRun").Select(r => Child(r, "Value") ?? "").ToList();
            return runs.Count == 1 ? runs[0] : string.Concat(runs.Select(r => r.StartsWith("=") ? r : "=\"" + r.Replace("\"", "\"\"") + "\""));
        }

        /// <summary>An RDL size ("1.5in", "2.5cm", "20mm", "72pt") in pixels at 96 dpi.</summary>
        static int Length(string size)
        {
            var m = Regex.Match(size ?? "", @"^([\d.]+)\s*(in|cm|mm|pt)$");
            if (!m.Success) return 100;
            double n = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value)
            {
                case "in": return (int)(n * 96);
                case "cm": return (int)(n * 96 / 2.54);
                case "mm": return (int)(n * 96 / 25.4);
                default: return (int)(n * 96 / 72);
            }
        }
    }
}
