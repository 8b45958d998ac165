// Replacement of SQL Server's client (System.Data.SqlClient): parameters handed on to Npgsql,
// the SqlDbType values the project uses mapped to their PostgreSQL types.
namespace System.Data.SqlClient
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using Npgsql;
    using NpgsqlTypes;

    public sealed class SqlParameter : DbParameter
    {
        private SqlDbType? sqlDbType;

        public SqlParameter()
        {
        }

        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public SqlParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            sqlDbType = dbType;
        }

        /// <summary>
        /// Stored but never passed on, because ToNpgsql reads neither DbType nor Size, whereas SQL
        /// Server's parameter keeps DbType in step with its SqlDbType.
        /// </summary>
        public override DbType DbType { get; set; }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; } = string.Empty;

        public override int Size { get; set; }

        public override string SourceColumn { get; set; } = string.Empty;

        public override bool SourceColumnNullMapping { get; set; }

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            sqlDbType = null;
        }

        /// <summary>
        /// A null name makes a positional parameter. Untyped values are inferred by Npgsql.
        /// </summary>
        internal NpgsqlParameter ToNpgsql(string name)
        {
            NpgsqlParameter parameter = new NpgsqlParameter();
            if (name != null)
            {
                parameter.ParameterName = name;
            }
            parameter.Value = Value ?? DBNull.Value;
            if (sqlDbType.HasValue)
            {
                switch (sqlDbType.Value)
                {
                    case SqlDbType.Bit:
                        parameter.NpgsqlDbType = NpgsqlDbType.Boolean;
                        break;
                    default:
                        // Every SqlDbType except Bit throws in this stub, unlike SQL Server's
                        // client, which accepts them all.
                        throw new NotSupportedException("SqlDbType " + sqlDbType.Value + " has no PostgreSQL mapping here.");
                }
            }
            return parameter;
        }
    }

    public sealed class SqlParameterCollection : DbParameterCollection
    {
        private readonly List<SqlParameter> items = new List<SqlParameter>();

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType)
        {
            SqlParameter parameter = new SqlParameter(parameterName, sqlDbType);
            items.Add(parameter);
            return parameter;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)items).SyncRoot; }
        }

        public override int Add(object value)
        {
            items.Add((SqlParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            items.Clear();
        }

        public override bool Contains(object value)
        {
            return items.Contains(value as SqlParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return items.IndexOf(value as SqlParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return items.FindIndex(p => p.ParameterName == parameterName);
        }

        public override void Insert(int index, object value)
        {
            items.Insert(index, (SqlParameter)value);
        }

        public override void Remove(object value)
        {
            items.Remove((SqlParameter)value);
        }

        public override void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return items[index];
        }

        /// <summary>
        /// An unknown name makes IndexOf return -1, so the list throws ArgumentOutOfRangeException
        /// here, where SQL Server's collection throws IndexOutOfRangeException.
        /// </summary>
        protected override DbParameter GetParameter(string parameterName)
        {
            return items[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            items[index] = (SqlParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            items[IndexOf(parameterName)] = (SqlParameter)value;
        }
    }
}
