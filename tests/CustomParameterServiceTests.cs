/*
 * Tests the custom parameter service against the database file. xUnit builds a new instance per
 * test, so the constructor deletes the file and migrates before each test. Each test uses several
 * contexts so that values are read back from the store and not from tracked objects.
 */
using Obravel.Probability.Common.Enums;
using Obravel.Probability.DAL.Migrations;
using Obravel.Probability.DAL.Services;
using Xunit;

namespace Obravel.Probability.DAL.Tests
{
    [Collection("Database")]
    public class CustomParameterServiceTests
    {
        public CustomParameterServiceTests()
        {
            MigrateTests.EmptyDatabase();
            Migrate.RunMigrations();
        }

        [Fact]
        public void IncreaseVersionStartsAMissingVersionAtZeroAndCountsOnAfterASave()
        {
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                // On an empty database the first increase returns 1, so a missing version counts
                // as 0. It is saved so the next context can see it.
                Assert.Equal(1, CustomParameterService.IncreaseVersion(context, CustomParameterType.VersionNumber));
                context.SaveChanges();
            }
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                // A new context getting 2 shows the first increase was stored.
                Assert.Equal(2, CustomParameterService.IncreaseVersion(context, CustomParameterType.VersionNumber));
            }
        }

        [Fact]
        public void FirstOrCreateSavesAnEmptySourceAndUpdateIsReadBackAfterASave()
        {
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                // This context never calls SaveChanges.
                Assert.Equal(string.Empty, CustomParameterService.FirstOrCreate(context, CustomParameterType.Source).Value);
            }
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                // Exactly one row with an empty value shows that FirstOrCreate stored the row
                // without a save by the caller.
                Assert.Equal(string.Empty, Assert.Single(context.CustomParameters).Value);
                CustomParameterService.Update(context, CustomParameterType.Source, "source text");
                context.SaveChanges();
            }
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                Assert.Equal("source text", CustomParameterService.FirstOrCreate(context, CustomParameterType.Source).Value);
            }
        }
    }
}
