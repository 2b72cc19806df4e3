// Part of the System.Data.SqlServerCe stand-in (written from the callers in this tree): turns the
// SQL CE dialect the code and its schema scripts use into SQLite, and .NET values into stored ones
// and back. Dates are stored as 'yyyy-MM-dd HH:mm:ss.fff' text, which sorts and compares in time
// order; GETDATE() and date literals in the SQL take the same form.
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private const string Now = "(strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime'))";
        private const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        private static readonly Regex Top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(\(\s*(\d+)\s*\)|(\d+))", Opt);
        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", Opt);
        private static readonly Regex InfoSchema = new Regex(@"\bINFORMATION_SCHEMA\.TABLES\b", Opt);
        private static readonly Regex DateLiteral = new Regex(@"^\d{1,4}([-/])\d{1,2}\1\d{1,4}(\s+\d{1,2}:\d{1,2}(:\d{1,2}(\.\d+)?)?(\s*[AP]M)?)?$|^\d{1,2}\.\d{1,2}\.\d{4}\s+\d{1,2}:\d{1,2}(:\d{1,2})?$", Opt);
        private static readonly Regex Rename = new Regex(@"^\s*(EXEC(UTE)?\s+)?sp_rename\s+'([^']+)'\s*,\s*'([^']+)'", Opt);
        private static readonly Regex Identity = new Regex(@"\b(INT|INTEGER)(\s+NOT\s+NULL)?\s+IDENTITY\s*(\(\s*(\d+)\s*,\s*\d+\s*\))?(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY)?", Opt);
        private static readonly Regex TablePrimaryKey = new Regex(@",\s*(CONSTRAINT\s+\S+\s+)?PRIMARY\s+KEY\s*\([^)]*\)", Opt);
        private static readonly Regex CreateTable = new Regex(@"^\s*CREATE\s+TABLE\s+(\[[^\]]+\]|\w+)", Opt);
        private static readonly Regex AlterTable = new Regex(@"^\s*ALTER\s+TABLE\s+(\[[^\]]+\]|\w+)\s+", Opt);
        private static readonly Regex AddConstraint = new Regex(@"^ADD\s+CONSTRAINT\s+(\S+)\s+(PRIMARY\s+KEY|UNIQUE)\s*(\([^)]*\))", Opt);
        private static readonly Regex TextType = new Regex(@"\b(NVARCHAR|NCHAR|NTEXT)\b(\s*\(\s*\d+\s*\))?", Opt);
        private static readonly Regex SelectAll = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+(\[[^\]]+\]|\w+)\s*(WHERE\b.*)?$", Opt | RegexOptions.Singleline);

        /// <summary>
        /// Only TABLE_NAME and TABLE_TYPE are offered, and every table reports 'TABLE', whereas SQL
        /// CE's INFORMATION_SCHEMA.TABLES has further columns, such as TABLE_CATALOG and
        /// TABLE_SCHEMA, that a query here cannot select.
        /// </summary>
        private const string Tables = "(SELECT name COLLATE NOCASE AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%')";

        internal static string Quote(string name)
        {
            return name.StartsWith("[") ? name : "[" + name.Replace("]", "]]") + "]";
        }

        // A batch may hold several statements split by ';': each is translated on its own.
        internal static string Translate(string sql, out bool positional)
        {
            positional = false;
            StringBuilder result = new StringBuilder();
            foreach (string statement in Split(sql ?? string.Empty, ';'))
            {
                if (statement.Trim().Length == 0) continue;
                if (result.Length > 0) result.Append(";\n");
                result.Append(TranslateStatement(statement, ref positional));
            }
            return result.ToString();
        }

        private static string TranslateStatement(string sql, ref bool positional)
        {
            Match rename = Rename.Match(sql);
            if (rename.Success)
                return string.Format("ALTER TABLE [{0}] RENAME TO [{1}]", rename.Groups[3].Value, rename.Groups[4].Value);

            StringBuilder result = new StringBuilder();
            string limit = null;
            foreach (string part in Split(sql, '\''))
            {
                if (part.StartsWith("'"))
                {
                    string text = part.Length > 1 ? part.Substring(1, part.Length - 2).Replace("''", "'") : string.Empty;
                    DateTime date;
                    if (DateLiteral.IsMatch(text.Trim()) && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date))
                        result.Append('\'').Append(date.ToString(DateFormat, CultureInfo.InvariantCulture)).Append('\'');
                    else
                        result.Append(part);
                    continue;
                }
                string code = part;
                if (code.IndexOf('?') >= 0) positional = true;
                code = Top.Replace(code, m =>
                {
                    limit = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
                    return "SELECT" + m.Groups[1].Value;
                });
                code = GetDate.Replace(code, Now);
                code = InfoSchema.Replace(code, Tables);
                result.Append(code);
            }
            if (limit != null) result.Append(" LIMIT ").Append(limit);
            return Schema(result.ToString());
        }

        // CREATE TABLE / ALTER TABLE: identity columns, case-insensitive text columns as in CE,
        // constraints added later as unique indexes, several ADDed columns one at a time.
        private static string Schema(string sql)
        {
            Match create = CreateTable.Match(sql);
            if (create.Success)
            {
                string table = create.Groups[1].Value.Trim('[', ']');
                // Lengths such as (50) stay in the column type but SQLite does not enforce them,
                // so longer text is stored whole, whereas SQL CE rejects it.
                sql = TextType.Replace(sql, "$0 COLLATE NOCASE");
                Match identity = Identity.Match(sql);
                if (!identity.Success) return sql;
                sql = TablePrimaryKey.Replace(Identity.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT", 1), string.Empty);
                // Only the seed is kept, and the increment of IDENTITY(seed, increment) is
                // dropped, so keys step by 1 from the seed, whereas SQL CE steps by the given
                // increment: IDENTITY(100, 5) puts 99 into sqlite_sequence here and gives keys
                // 100, 101, 102 instead of 100, 105, 110.
                int seed = identity.Groups[4].Success ? int.Parse(identity.Groups[4].Value) : 1;
                if (seed != 1)
                    sql += string.Format(";\nINSERT INTO sqlite_sequence (name, seq) VALUES ('{0}', {1})", table.Replace("'", "''"), seed - 1);
                return sql;
            }
            Match alter = AlterTable.Match(sql);
            if (!alter.Success) return sql;
            string head = alter.Value;
            string rest = sql.Substring(head.Length).Trim();
            Match constraint = AddConstraint.Match(rest);
            if (constraint.Success)
                return string.Format("CREATE UNIQUE INDEX {0} ON {1} {2}", constraint.Groups[1].Value, alter.Groups[1].Value, constraint.Groups[3].Value);
            if (!rest.StartsWith("ADD", StringComparison.OrdinalIgnoreCase)) return sql;
            rest = TextType.Replace(rest.Substring(3), "$0 COLLATE NOCASE");
            StringBuilder result = new StringBuilder();
            foreach (string column in Split(rest, ','))
                result.Append(result.Length > 0 ? ";\n" : string.Empty).Append(head).Append("ADD ").Append(column.Trim());
            return result.ToString();
        }

        // Splits on ',' or ';' outside quotes and brackets; on '\'' it cuts the text into code and
        // quoted literals, each a piece of its own.
        private static List<string> Split(string sql, char separator)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (separator == '\'')
                {
                    if (c != '\'') continue;
                    if (!quoted)
                    {
                        parts.Add(sql.Substring(start, i - start));
                        start = i;
                        quoted = true;
                    }
                    else if (i + 1 < sql.Length && sql[i + 1] == '\'') i++;
                    else
                    {
                        parts.Add(sql.Substring(start, i + 1 - start));
                        start = i + 1;
                        quoted = false;
                    }
                    continue;
                }
                if (c == '\'') quoted = !quoted;
                if (quoted) continue;
                if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;
                else if (c == separator && depth == 0)
                {
                    parts.Add(sql.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(sql.Substring(start));
            return parts;
        }

        // "SELECT * FROM T [WHERE ...]" opened updatable: the rowid comes first so Update finds the row.
        internal static string WithRowId(string sql)
        {
            return SelectAll.IsMatch(sql) ? "SELECT rowid AS __rowid, " + sql.TrimStart().Substring(6).TrimStart() : sql;
        }

        internal static string UpdatableTable(string sql)
        {
            Match m = SelectAll.Match(sql ?? string.Empty);
            return m.Success ? m.Groups[1].Value : null;
        }

        internal static object ToDb(object value, SqlDbType? type)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is INullable && ((INullable)value).IsNull) return DBNull.Value;
            if (value is SqlDateTime) value = ((SqlDateTime)value).Value;
            if (value is string && type == SqlDbType.DateTime) value = DateTime.Parse((string)value, CultureInfo.CurrentCulture);
            if (value is DateTime) return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is Guid || value is char) return value.ToString();
            if (value is bool) return (bool)value ? 1L : 0L;
            if (value is Enum) return Convert.ToInt64(value);
            // Decimals are stored as double, so digits beyond double precision are rounded away,
            // whereas SQL CE's numeric and money columns keep the exact decimal value.
            if (value is decimal) return (double)(decimal)value;
            return value;
        }

        // SQLite hands out 64-bit integers where CE has int (INTEGER keys, COUNT(*), MAX(int)).
        internal static object FromDb(object value, string declaredType)
        {
            if (value is long && !IsBigInt(declaredType) && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        internal static Type FieldType(Type type, string declaredType)
        {
            return type == typeof(long) && !IsBigInt(declaredType) ? typeof(int) : type;
        }

        private static bool IsBigInt(string declaredType)
        {
            return declaredType != null && declaredType.IndexOf("bigint", StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
