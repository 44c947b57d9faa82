// Stand-in for SQL Server's side of EF6: turns the operations of this project's migrations and of
// EF's __MigrationHistory table into SQLite statements, Up and Down.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;

namespace Stubs
{
    public class SQLiteMigrationSqlGenerator : MigrationSqlGenerator
    {
        // Store names that System.Data.SQLite reads back as the model's CLR types.
        private static readonly Dictionary<PrimitiveTypeKind, string> Typen = new Dictionary<PrimitiveTypeKind, string>
        {
            { PrimitiveTypeKind.Int32, "int" }, { PrimitiveTypeKind.Byte, "tinyint" }, { PrimitiveTypeKind.Boolean, "bit" },
            { PrimitiveTypeKind.DateTime, "datetime" }, { PrimitiveTypeKind.String, "nvarchar" }, { PrimitiveTypeKind.Binary, "blob" }
        };

        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            var operationen = migrationOperations.ToList();
            return operationen.SelectMany(o => Sql(o, operationen)).Select(s => new MigrationStatement { Sql = s }).ToList();
        }

        private static IEnumerable<string> Sql(MigrationOperation operation, List<MigrationOperation> operationen)
        {
            switch (operation)
            {
                case CreateTableOperation t:
                    var teile = t.Columns.Select(c => Spalte(c, false)).ToList();
                    if (!t.Columns.Any(c => c.IsIdentity)) teile.Add("PRIMARY KEY (" + Namen(t.PrimaryKey.Columns) + ")");
                    // SQLite can't add a foreign key later, so one of the same migration goes inline.
                    teile.AddRange(operationen.OfType<AddForeignKeyOperation>().Where(f => f.DependentTable == t.Name)
                        .Select(f => "FOREIGN KEY (" + Namen(f.DependentColumns) + ") REFERENCES " + Name(f.PrincipalTable) + " (" + Namen(f.PrincipalColumns) + ")"));
                    return new[] { "CREATE TABLE " + Name(t.Name) + " (" + string.Join(", ", teile) + ")" };
                // Added inline above; a key that is dropped goes with its table.
                case AddForeignKeyOperation _:
                case DropForeignKeyOperation _:
                    // Unlike the SQL Server generator, which emits ALTER TABLE ADD or DROP
                    // CONSTRAINT, these give no SQL here. A foreign key added later to a table
                    // created in an earlier migration is therefore never created.
                    return new string[0];
                case CreateIndexOperation i:
                    return new[] { "CREATE " + (i.IsUnique ? "UNIQUE " : "") + "INDEX " + Name(i.Name) + " ON " + Name(i.Table) + " (" + Namen(i.Columns) + ")" };
                case DropIndexOperation i:
                    return new[] { "DROP INDEX " + Name(i.Name) };
                case DropTableOperation t:
                    return new[] { "DROP TABLE " + Name(t.Name) };
                case AddColumnOperation a:
                    return new[] { "ALTER TABLE " + Name(a.Table) + " ADD COLUMN " + Spalte(a.Column, true) };
                case DropColumnOperation d:
                    return new[] { "ALTER TABLE " + Name(d.Table) + " DROP COLUMN " + Name(d.Name) };
                case AlterColumnOperation a:
                    // SQLite has no ALTER COLUMN: the values move to a column of the new definition.
                    var tabelle = "ALTER TABLE " + Name(a.Table);
                    var alt = Name(a.Column.Name + "_alt");
                    return new[]
                    {
                        tabelle + " RENAME COLUMN " + Name(a.Column.Name) + " TO " + alt,
                        tabelle + " ADD COLUMN " + Spalte(a.Column, true),
                        "UPDATE " + Name(a.Table) + " SET " + Name(a.Column.Name) + " = " + alt,
                        tabelle + " DROP COLUMN " + alt
                    };
                case HistoryOperation h:
                    return h.CommandTrees.Select(Sql);
                default:
                    // Operations not listed, such as renames or raw SQL, throw here, whereas the
                    // SQL Server generator produces statements for them.
                    throw new NotSupportedException(operation.GetType().Name);
            }
        }

        // The history row; a MigrationStatement carries no parameters, so its values go in as literals.
        private static string Sql(DbModificationCommandTree baum)
        {
            var tabelle = Name(((DbScanExpression)baum.Target.Expression).Target.Table);
            var einfuegen = baum as DbInsertCommandTree;
            if (einfuegen == null) return "DELETE FROM " + tabelle + " WHERE " + Bedingung(((DbDeleteCommandTree)baum).Predicate);
            var setzen = einfuegen.SetClauses.Cast<DbSetClause>().ToList();
            return "INSERT INTO " + tabelle + " (" + string.Join(", ", setzen.Select(s => Name(((DbPropertyExpression)s.Property).Property.Name)))
                + ") VALUES (" + string.Join(", ", setzen.Select(s => Literal(((DbConstantExpression)s.Value).Value))) + ")";
        }

        private static string Bedingung(DbExpression ausdruck)
        {
            var und = ausdruck as DbAndExpression;
            if (und != null) return Bedingung(und.Left) + " AND " + Bedingung(und.Right);
            var vergleich = (DbComparisonExpression)ausdruck;
            return Name(((DbPropertyExpression)vergleich.Left).Property.Name) + " = " + Literal(((DbConstantExpression)vergleich.Right).Value);
        }

        // A NOT NULL column that is added gets its type's default for the rows already there.
        private static string Spalte(ColumnModel spalte, bool mitDefault)
        {
            if (spalte.IsIdentity) return Name(spalte.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT";
            // Types missing from Typen, such as decimal or Guid, throw KeyNotFoundException here;
            // the SQL Server generator maps them.
            var sql = Name(spalte.Name) + " " + Typen[spalte.Type] + (spalte.MaxLength != null ? "(" + spalte.MaxLength + ")" : "");
            if (spalte.IsNullable == false) sql += " NOT NULL" + (mitDefault ? " DEFAULT " + Literal(spalte.ClrDefaultValue) : "");
            return sql;
        }

        private static string Literal(object wert)
        {
            if (wert is string s) return "'" + s.Replace("'", "''") + "'";
            if (wert is byte[] b) return "X'" + BitConverter.ToString(b).Replace("-", "") + "'";
            if (wert is DateTime d) return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (wert is bool w) return w ? "1" : "0";
            return Convert.ToString(wert, CultureInfo.InvariantCulture);
        }

        private static string Name(string name)
        {
            // Only the dbo prefix is dropped, and any other schema stays inside the quoted name;
            // SQL Server keeps schema and table as separate parts.
            return "\"" + (name.StartsWith("dbo.") ? name.Substring(4) : name) + "\"";
        }

        private static string Namen(IEnumerable<string> namen)
        {
            return string.Join(", ", namen.Select(Name));
        }
    }
}
