/*
 * Finds the database table an entity type maps to. It has Entity Framework generate the query text
 * for the whole entity set and reads the name between "FROM" and " AS".
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Text.RegularExpressions;

namespace Obravel.Probability.DAL
{
    public static class ContextExtensions
    {
        public static string GetTableName<T>(this DbContext context) where T : class
        {
            return GetTableName<T>(((IObjectContextAdapter)context).ObjectContext);
        }

        public static string GetTableName<T>(this ObjectContext context) where T : class
        {
            string sql = context.CreateObjectSet<T>().ToTraceString();
            // The greedy capture runs to the last " AS" in the query text. If nothing matches, the
            // method returns an empty string.
            Regex regex = new Regex("FROM (?<table>.*) AS");
            Match match = regex.Match(sql);

            return match.Groups["table"].Value;
        }
    }
}
