/*
 * Entity Framework context for the probability and slot tables and the custom parameters. It
 * connects through the "ProbabilityEntities" name unless another name or connection string is
 * passed, and offers a helper that runs raw SQL.
 */
using System.Data.Entity;
using Obravel.Probability.DAL.Models;

namespace Obravel.Probability.DAL
{
    public class ProbabilityContext : DbContext
    {
        static ProbabilityContext()
        {
            // Passing null switches off database initialisation for this context, so the schema is
            // not created or checked when the context is first used.
            Database.SetInitializer<ProbabilityContext>(null);
        }
        public ProbabilityContext() : this("ProbabilityEntities")
        {

        }

        public ProbabilityContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
            // Lazy loading lets virtual navigation properties such as BaseItemSlot load on first
            // access.
            Configuration.LazyLoadingEnabled = true;
        }

        public DbSet<BaseItemProbability> BaseItemProbabilities { get; set; }
        public DbSet<BaseItemSlot> BaseItemSlots { get; set; }

        public DbSet<CustomParameter> CustomParameters { get; set; }

        public int ExecuteSql(string sql)
        {
            // Runs the SQL immediately with no parameters and returns the affected row count,
            // independent of SaveChanges.
            return Database.ExecuteSqlCommand(sql, new object[] { });
        }

        public static ProbabilityContext Create()
        {
            return new ProbabilityContext();
        }

        /// <summary>
        /// Does nothing when called, and is not the initializer set in the static constructor.
        /// </summary>
        public class Initializer : IDatabaseInitializer<ProbabilityContext>
        {
            public void InitializeDatabase(ProbabilityContext context)
            {
                
            }
        }
    }
}
