/*
 * Configures Entity Framework migrations for ProbabilityContext so that schema changes come only
 * from explicit migration classes and no seed data is added.
 */
namespace Obravel.Probability.DAL.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<ProbabilityContext>
    {
        public Configuration()
        {
            this.AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(ProbabilityContext context)
        {
        }
    }
}
