/*
 * Deletes the database file and checks that running migrations twice records each of three
 * migrations once and leaves a schema that matches the model. The other database test classes call
 * EmptyDatabase before every test.
 */
using System.IO;
using System.Linq;
using Obravel.Probability.DAL.Migrations;
using Xunit;

namespace Obravel.Probability.DAL.Tests
{
    [Collection("Database")]
    public class MigrateTests
    {
        // The file that the configuration's connection string names; the tests sharing it run one at a time.
        public static void EmptyDatabase()
        {
            File.Delete(Path.Combine(System.AppContext.BaseDirectory, "probability.db"));
        }

        [Fact]
        public void RunMigrationsBuildsTheModelsSchemaOnceOnAnEmptyDatabase()
        {
            EmptyDatabase();

            Migrate.RunMigrations();
            // The second run must add nothing. A repeated migration id would make the exact
            // comparison below fail.
            Migrate.RunMigrations();

            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                string[] migrations = context.Database.SqlQuery<string>("SELECT MigrationId FROM __MigrationHistory").ToArray();
                Assert.Equal(new[] { "201601201152362_Init", "201612011639040_AddBaseItemSlot", "201709140757521_AddDropSlotLimitColumn" }, migrations);
                // Passing true makes the check throw, not return false, when the database holds no
                // model metadata.
                Assert.True(context.Database.CompatibleWithModel(true));
            }
        }
    }
}
