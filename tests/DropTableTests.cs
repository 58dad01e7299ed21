/*
 * Stores the same two drop tables in a freshly migrated database, then checks what Select returns
 * and how the two Delete methods affect each table. The Database collection keeps these tests from
 * running at the same time as other classes that use the same file.
 */
using System.Collections.Generic;
using System.Linq;
using Obravel.Probability.Common.Types;
using Obravel.Probability.DAL.Migrations;
using Obravel.Probability.DAL.Services;
using Xunit;

namespace Obravel.Probability.DAL.Tests
{
    [Collection("Database")]
    public class DropTableTests
    {
        private static KeyValuePair<BaseItemIdLevel, double> Item(int baseItemId, string level, double probability)
        {
            return new KeyValuePair<BaseItemIdLevel, double>(new BaseItemIdLevel(baseItemId, level), probability);
        }

        /// <summary>
        /// Deletes and migrates the file, then inserts and saves in its own context, so each test
        /// reads through a new context.
        /// </summary>
        private static void StoreDropTables()
        {
            MigrateTests.EmptyDatabase();
            Migrate.RunMigrations();
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                BaseItemSlotService.Insert(new Dictionary<int, List<SlotArea>>
                {
                    [100] = new List<SlotArea> { new SlotArea(1, new[] { Item(7, "1", 0.75), Item(8, "2", 0.25) }, "max 1"), new SlotArea(2, new[] { Item(9, "3", 0.5) }, null) },
                    [200] = new List<SlotArea> { new SlotArea(3, new[] { Item(7, "4", 1.0) }, null) },
                }, context);
                context.SaveChanges();
            }
        }

        [Fact]
        public void SelectGivesBackWhatInsertStoredWithSlotsNumberedFromZeroPerItem()
        {
            StoreDropTables();

            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                IDictionary<int, List<SlotArea>> dropTables = BaseItemProbabilityService.Select(context);

                Assert.Equal(new[] { 100, 200 }, dropTables.Keys.OrderBy(x => x));
                // Slot rows are numbered from 0 within each dropped item. Item 100's two slots are
                // 0 and 1, and item 200's single slot is 0.
                Assert.Equal(new[] { "100/0", "100/1", "200/0" }, context.BaseItemSlots.OrderBy(x => x.DropedBaseItemId).ThenBy(x => x.Slot).ToList().Select(x => x.DropedBaseItemId + "/" + x.Slot));
                SlotArea first = dropTables[100][0], second = dropTables[100][1];
                // "max 1" comes back wrapped in a DropSlotLimit, while the second slot's null
                // limit stays null, not an empty limit.
                Assert.Equal(new object[] { 1, "max 1", 2, null, 3 }, new object[] { first.Count, first.DropSlotLimit.Source, second.Count, second.DropSlotLimit, dropTables[200][0].Count });
                // The entries are sorted as text so their order of return doesn't matter.
                // Invariant culture prints 0.75 with a dot.
                Assert.Equal(new[] { "7 1 0.75", "8 2 0.25" }, first.ProbabilityItems.Select(x => x.Key.BaseItemId + " " + x.Key.Value + " " + x.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)).OrderBy(x => x));
            }
        }

        [Fact]
        public void DeletesClearTheDropTablesAndDeletingSlotsTakesTheirProbabilities()
        {
            StoreDropTables();
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                // Deleting probabilities leaves all three slot rows in place.
                BaseItemProbabilityService.Delete(context);
                Assert.Empty(context.BaseItemProbabilities);
                Assert.Equal(3, context.BaseItemSlots.Count());

                BaseItemSlotService.Delete(context);
                // With the slots gone as well, Select finds no drop tables.
                Assert.Empty(BaseItemProbabilityService.Select(context));
            }

            // A fresh store checks that deleting slots alone also leaves no probability rows.
            StoreDropTables();
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                BaseItemSlotService.Delete(context);
                Assert.Empty(context.BaseItemProbabilities);
            }
        }
    }
}
