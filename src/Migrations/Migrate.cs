/*
 * Brings the database up to the latest migration under Configuration, and calls Update only when
 * migrations are pending.
 */
namespace Obravel.Probability.DAL.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Linq;

    public class Migrate
    {
        public static void RunMigrations()
        {
            RunMigrations<Configuration>();
        }

        /// <summary>
        /// T must have a parameterless constructor, so subclasses can run other migration
        /// configurations.
        /// </summary>
        protected static void RunMigrations<T>() where T : DbMigrationsConfiguration, new()
        {
            var migrator = new DbMigrator(new T());
            if (migrator.GetPendingMigrations().Any())
            {
                migrator.Update();
            }
        }
    }
}
