// Stand-in for SQL Server's connection that hands T-SQL on to MariaDB (through MySqlConnector).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace SqlServerStandIn
{
    /// <summary>
    /// A parameter with SQL Server's SqlDbType, which LINQ to SQL sets by reflection (it never sets
    /// DbType). Non-null values go on untyped; a null takes its DbType from SqlDbType.
    /// </summary>
    public sealed class StandInParameter : DbParameter
    {
        private DbType? dbType;

        public SqlDbType SqlDbType { get; set; } = SqlDbType.NVarChar;

        public override DbType DbType
        {
            get => dbType ?? ToDbType(SqlDbType);
            // Setting DbType leaves SqlDbType as it was, whereas SqlParameter changes SqlDbType to
            // match.
            set => dbType = value;
        }

        public override void ResetDbType() => dbType = null;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override int Size { get; set; }

        private static DbType ToDbType(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.Bit: return DbType.Boolean;
                // SqlParameter gives Currency for Money and SmallMoney.
                case SqlDbType.Decimal: case SqlDbType.Money: case SqlDbType.SmallMoney: return DbType.Decimal;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.Date: return DbType.Date;
                // DateTime2 gives DbType.DateTime here but DbType.DateTime2 in SqlParameter.
                case SqlDbType.DateTime: case SqlDbType.DateTime2: case SqlDbType.SmallDateTime: return DbType.DateTime;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.Binary: case SqlDbType.VarBinary: case SqlDbType.Image: case SqlDbType.Timestamp: return DbType.Binary;
                // Unlisted types such as VarChar, Char and Xml give String here; SqlParameter
                // gives AnsiString, AnsiStringFixedLength and Xml for them.
                default: return DbType.String;
            }
        }
    }

    public sealed class StandInParameterCollection : DbParameterCollection
    {
        private readonly List<StandInParameter> items = new List<StandInParameter>();

        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;

        public override int Add(object value)
        {
            items.Add((StandInParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as StandInParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf(value as StandInParameter);

        public override int IndexOf(string parameterName) =>
            items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), (parameterName ?? "").TrimStart('@'), StringComparison.OrdinalIgnoreCase));

        public override void Insert(int index, object value) => items.Insert(index, (StandInParameter)value);
        public override void Remove(object value) => items.Remove(value as StandInParameter);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];

        protected override DbParameter GetParameter(string parameterName) =>
            IndexOf(parameterName) is int i && i >= 0 ? items[i] : throw new IndexOutOfRangeException(parameterName);

        protected override void SetParameter(int index, DbParameter value) => items[index] = (StandInParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (StandInParameter)value;
    }
}
