// Stand-in for SQL Server: writes SQLite SQL for the operations that this project's migrations
// and EF's __MigrationHistory table produce, and no others.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Linq;

namespace Stubs
{
    public class SqliteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            return migrationOperations.SelectMany(Generate).Select(sql => new MigrationStatement { Sql = sql }).ToList();
        }

        private static IEnumerable<string> Generate(MigrationOperation operation)
        {
            switch (operation)
            {
                case CreateTableOperation create:
                    bool identityKey = create.Columns.Any(c => c.IsIdentity);
                    IEnumerable<string> columns = create.Columns.Select(Column);
                    if (!identityKey)
                    {
                        columns = columns.Concat(new[] { "PRIMARY KEY (" + Names(create.PrimaryKey.Columns) + ")" });
                    }
                    return new[] { "CREATE TABLE " + Name(create.Name) + " (" + string.Join(", ", columns) + ")" };
                case AddColumnOperation add:
                    return new[] { "ALTER TABLE " + Name(add.Table) + " ADD COLUMN " + Column(add.Column) };
                case CreateIndexOperation index:
                    return new[] { "CREATE " + (index.IsUnique ? "UNIQUE " : "") + "INDEX " + Name(index.Name) + " ON " + Name(index.Table) + " (" + Names(index.Columns) + ")" };
                // A foreign key without cascade delete reaches the default case and throws here,
                // where SQL Server's generator writes a FOREIGN KEY constraint for either kind.
                case AddForeignKeyOperation key when key.CascadeDelete:
                    // SQLite can't add a constraint to an existing table, so a trigger does the
                    // cascade: deleting a principal row deletes its dependants.
                    string match = string.Join(" AND ", key.DependentColumns.Zip(key.PrincipalColumns, (d, p) => Name(d) + " = OLD." + Name(p)));
                    return new[] { "CREATE TRIGGER " + Name(key.Name) + " AFTER DELETE ON " + Name(key.PrincipalTable) + " FOR EACH ROW BEGIN DELETE FROM " + Name(key.DependentTable) + " WHERE " + match + "; END" };
                case HistoryOperation history:
                    return history.CommandTrees.Select(Insert);
                default:
                    throw new NotSupportedException(operation.GetType().Name + " is not supported on SQLite.");
            }
        }

        private static string Insert(DbModificationCommandTree commandTree)
        {
            // Only insert trees are handled, whereas SQL Server's generator also writes history
            // deletes, as when migrating down.
            if (!(commandTree is DbInsertCommandTree insert))
            {
                throw new NotSupportedException(commandTree.GetType().Name + " is not supported on SQLite.");
            }
            EntitySet table = (EntitySet)((DbScanExpression)insert.Target.Expression).Target;
            IEnumerable<DbSetClause> clauses = insert.SetClauses.Cast<DbSetClause>();
            string columns = Names(clauses.Select(c => ((DbPropertyExpression)c.Property).Property.Name));
            // A migration SQL generator is handed no parameters (a MigrationStatement is text only),
            // so the history row's values are written as escaped literals: the one place where
            // values go into SQL text.
            string values = string.Join(", ", clauses.Select(c => Literal(((DbConstantExpression)c.Value).Value)));
            return "INSERT INTO " + Name(table.Table ?? table.Name) + " (" + columns + ") VALUES (" + values + ")";
        }

        private static string Literal(object value)
        {
            return value is byte[] bytes ? "X'" + Convert.ToHexString(bytes) + "'" : "'" + value.ToString().Replace("'", "''") + "'";
        }

        private static string Column(ColumnModel column)
        {
            if (column.IsIdentity)
            {
                // Only a single INTEGER primary key makes SQLite generate the key.
                return Name(column.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            return Name(column.Name) + " " + StoreType(column.Type) + (column.IsNullable == false ? " NOT NULL" : "");
        }

        private static string StoreType(PrimitiveTypeKind type)
        {
            switch (type)
            {
                case PrimitiveTypeKind.Byte: return "tinyint";
                case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "int";
                case PrimitiveTypeKind.Double: return "float";
                // Strings become plain nvarchar whatever their maximum length, where SQL Server's
                // generator writes a length or max.
                case PrimitiveTypeKind.String: return "nvarchar";
                case PrimitiveTypeKind.DateTime: return "datetime";
                case PrimitiveTypeKind.Binary: return "blob";
                default: throw new NotSupportedException(type + " columns are not supported on SQLite.");
            }
        }

        // SQLite has no schemas, so "dbo." is dropped.
        private static string Name(string name)
        {
            return "\"" + name.Substring(name.LastIndexOf('.') + 1) + "\"";
        }

        private static string Names(IEnumerable<string> names)
        {
            return string.Join(", ", names.Select(Name));
        }
    }
}
