// Stand-in for SQL Server's connection that hands T-SQL on to MariaDB (through MySqlConnector).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// A command whose T-SQL text is rewritten into MariaDB's dialect just before it runs. Only the
    /// forms LINQ to SQL and the program send are rewritten: WITH (NOLOCK), the dbo. schema, [names],
    /// EXEC procedure calls, SELECT TOP n and the SCOPE_IDENTITY() read-back.
    /// </summary>
    public sealed class StandInCommand : DbCommand
    {
        private const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        private static readonly Regex Literal = new Regex(@"'(?:[^']|'')*'");
        private static readonly Regex NoLock = new Regex(@"\s*\bWITH\s*\(\s*NOLOCK\s*\)", I);
        private static readonly Regex Dbo = new Regex(@"(?:\[dbo\]|\bdbo)\.", I);
        private static readonly Regex Bracket = new Regex(@"\[([^\]\r\n]+)\]");
        private static readonly Regex Identity = new Regex(@"CONVERT\s*\(\s*BigInt\s*,\s*SCOPE_IDENTITY\s*\(\s*\)\s*\)|SCOPE_IDENTITY\s*\(\s*\)", I);
        private static readonly Regex IdentitySelect = new Regex(@"(?<=\S)\s*\n\s*(?=SELECT\b[^\n]*LAST_INSERT_ID\(\))", I);
        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*(?:\(\s*([^)\s]+)\s*\)|(\d+))\s*", I);
        private static readonly Regex Exec = new Regex(@"^\s*EXEC(?:UTE)?\s+(?:@\w+\s*=\s*)?(`[^`]+`|[\w.]+)\s*(.*?)[\s;]*$", I | RegexOptions.Singleline);
        private static readonly Regex NamedArgument = new Regex(@"^@(\w+)\s*=\s*(.+)$", RegexOptions.Singleline);
        private static readonly ConcurrentDictionary<string, string[]> ProcedureParameters = new ConcurrentDictionary<string, string[]>();

        private readonly StandInParameterCollection parameters = new StandInParameterCollection();
        private MySqlCommand inner;

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection => parameters;

        public override void Cancel() => inner?.Cancel();
        /// <summary>
        /// Does nothing, whereas SqlCommand.Prepare prepares the statement on the server.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new StandInParameter();
        public override int ExecuteNonQuery() => Build().ExecuteNonQuery();
        public override object ExecuteScalar() => Build().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Build().ExecuteReader(behavior);

        private MySqlCommand Build()
        {
            var connection = (StandInConnection)DbConnection ?? throw new InvalidOperationException("The command has no connection.");
            var transaction = ((StandInTransaction)DbTransaction)?.Inner;
            inner?.Dispose();
            inner = new MySqlCommand { Connection = connection.Inner, Transaction = transaction, CommandTimeout = CommandTimeout };
            if (CommandType == CommandType.StoredProcedure)
            {
                inner.CommandType = CommandType.StoredProcedure;
                inner.CommandText = Bracket.Replace(Dbo.Replace(CommandText, ""), "$1");
            }
            else
            {
                // SqlCommand sends CommandText as written, but here it is rewritten on each
                // execution. For example, SELECT TOP (1) a.Tid FROM [dbo].[tDosimeters] a WITH
                // (NOLOCK) becomes SELECT a.Tid FROM `tDosimeters` a LIMIT 1.
                inner.CommandText = Rewrite(CommandText, name => ParametersOf(connection, transaction, name));
            }
            foreach (StandInParameter p in parameters)
            {
                // SqlCommand would send these parameters and set each Value from the server after
                // execution; here they only read 0.
                if (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.ReturnValue)
                {
                    p.Value = 0; // MariaDB has no return codes; output parameters are not passed on
                    continue;
                }
                object value = p.Value ?? DBNull.Value;
                if (value.GetType().FullName == "System.Data.Linq.Binary")
                    value = value.GetType().GetMethod("ToArray").Invoke(value, null);
                var q = new MySqlParameter(p.ParameterName, value is char c ? c.ToString() : value);
                if (value == DBNull.Value) q.DbType = p.DbType;
                inner.Parameters.Add(q);
            }
            return inner;
        }

        /// <summary>Rewrites T-SQL into MariaDB SQL; <paramref name="procedureParameters"/> gives a
        /// procedure's parameter names in order (used to place named EXEC arguments).</summary>
        public static string Rewrite(string sql, Func<string, string[]> procedureParameters)
        {
            var text = new StringBuilder();
            int at = 0;
            foreach (Match literal in Literal.Matches(sql))
            {
                text.Append(RewriteCode(sql.Substring(at, literal.Index - at))).Append(literal.Value);
                at = literal.Index + literal.Length;
            }
            sql = text.Append(RewriteCode(sql.Substring(at))).ToString();
            sql = IdentitySelect.Replace(sql, ";\n", 1);

            Match top = Top.Match(sql);
            if (top.Success)
            {
                string rest = sql.Substring(top.Length).TrimEnd().TrimEnd(';');
                sql = top.Groups[1].Value + rest + " LIMIT " + (top.Groups[2].Success ? top.Groups[2].Value : top.Groups[3].Value);
            }

            Match exec = Exec.Match(sql);
            if (exec.Success)
            {
                string name = exec.Groups[1].Value.Trim('`');
                List<string> arguments = SplitArguments(exec.Groups[2].Value);
                var named = arguments.Select(a => NamedArgument.Match(a)).ToList();
                if (named.Count > 0 && named.All(m => m.Success))
                {
                    arguments = named.Select(m => m.Groups[2].Value.Trim()).ToList();
                    var byName = named.ToDictionary(m => m.Groups[1].Value.ToLowerInvariant(), m => m.Groups[2].Value.Trim());
                    string[] declared = procedureParameters?.Invoke(name) ?? new string[0];
                    var keys = declared.Select(d => Regex.Replace(d.ToLowerInvariant(), "^p_", "")).ToList();
                    if (declared.Length > 0 && byName.Keys.All(keys.Contains))
                        arguments = keys.Select(k => byName.TryGetValue(k, out var v) ? v : "NULL").ToList();
                }
                // Named arguments are put in the procedure's declared order, with any p_ prefix
                // ignored and NULL for any argument left out. With declared p_Tid, p_Uid, the text
                // EXEC pX @Uid = 5, @Tid = 1 becomes CALL pX(1, 5).
                sql = "CALL " + name + "(" + string.Join(", ", arguments) + ")";
            }
            return sql;
        }

        private static string RewriteCode(string code)
        {
            code = NoLock.Replace(code, "");
            code = Dbo.Replace(code, "");
            code = Bracket.Replace(code, "`$1`");
            return Identity.Replace(code, m => m.Value.StartsWith("CONVERT", StringComparison.OrdinalIgnoreCase)
                ? "CAST(LAST_INSERT_ID() AS SIGNED)" : "LAST_INSERT_ID()");
        }

        private static List<string> SplitArguments(string list)
        {
            var result = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char ch in list)
            {
                if (ch == '\'') quoted = !quoted;
                if (ch == ',' && !quoted) { result.Add(current.ToString().Trim()); current.Clear(); }
                else current.Append(ch);
            }
            if (current.ToString().Trim().Length > 0 || result.Count > 0) result.Add(current.ToString().Trim());
            return result;
        }

        private static string[] ParametersOf(StandInConnection connection, MySqlTransaction transaction, string procedure)
        {
            string key = connection.Inner.ConnectionString + "|" + procedure.ToLowerInvariant();
            return ProcedureParameters.GetOrAdd(key, _ =>
            {
                var names = new List<string>();
                using (var command = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS " +
                    "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' " +
                    "AND PARAMETER_NAME IS NOT NULL ORDER BY ORDINAL_POSITION", connection.Inner, transaction))
                {
                    command.Parameters.AddWithValue("@name", procedure);
                    using (var reader = command.ExecuteReader())
                        while (reader.Read()) names.Add(reader.GetString(0));
                }
                return names.ToArray();
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner?.Dispose();
            base.Dispose(disposing);
        }
    }
}
