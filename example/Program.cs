/*
 * Sets up the database, replaces whatever drop tables are stored with two new ones, reads them
 * back and updates two custom parameters. Migrations run before any context is opened. The first
 * context clears and inserts the drop tables. A second context lists every slot, raises the
 * version, sets the source text, saves, and prints both parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obravel.Probability.Common.Enums;
using Obravel.Probability.Common.Types;
using Obravel.Probability.DAL;
using Obravel.Probability.DAL.Migrations;
using Obravel.Probability.DAL.Services;

namespace Example
{
    /// <summary>
    /// A back end's part: builds the database, stores a drop table, reads it back and keeps the
    /// custom parameters, printing what comes back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Migrate.RunMigrations();
            Console.WriteLine("Database migrated.");

            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                // Probabilities are cleared before slots, so each run starts from empty tables
                // before inserting again.
                BaseItemProbabilityService.Delete(context);
                BaseItemSlotService.Delete(context);
                Console.WriteLine("Drop tables cleared.");

                // Keys are the dropped item ids. Item 100's two slots come back numbered 0 and 1,
                // and item 200's one slot as 0. A null limit text gives a slot with no
                // DropSlotLimit.
                IDictionary<int, List<SlotArea>> dropTables = new Dictionary<int, List<SlotArea>>
                {
                    [100] = new List<SlotArea>
                    {
                        new SlotArea(1, new[] { Item(7, "1", 0.75), Item(8, "2", 0.25) }, "max 1 per day"),
                        new SlotArea(2, new[] { Item(9, "3", 0.5) }, null),
                    },
                    [200] = new List<SlotArea> { new SlotArea(3, new[] { Item(7, "4", 1.0) }, null) },
                };
                BaseItemSlotService.Insert(dropTables, context);
                context.SaveChanges();
            }

            // A fresh context reads what was saved, not the objects the first context still
            // tracks.
            using (ProbabilityContext context = ProbabilityContext.Create())
            {
                foreach (KeyValuePair<int, List<SlotArea>> dropTable in BaseItemProbabilityService.Select(context))
                {
                    Console.WriteLine("Dropping item " + dropTable.Key + ":");
                    foreach (SlotArea area in dropTable.Value)
                    {
                        string items = string.Join(", ", area.ProbabilityItems.Select(x => "item " + x.Key.BaseItemId + " level " + x.Key.Value + " at " + x.Value));
                        // The second slot under item 100 has a null DropSlotLimit, so it prints
                        // "none".
                        Console.WriteLine("  slot: count " + area.Count + ", limit " + (area.DropSlotLimit?.Source ?? "none") + ", " + items);
                    }
                }

                // The version changes are staged and written by the SaveChanges below. The source
                // text is stamped with the current UTC time in universal sortable form.
                CustomParameterService.IncreaseVersion(context, CustomParameterType.VersionNumber);
                CustomParameterService.Update(context, CustomParameterType.Source, "example " + DateTime.UtcNow.ToString("u"));
                context.SaveChanges();
                Console.WriteLine("Version: " + CustomParameterService.FirstOrCreate(context, CustomParameterType.VersionNumber).Value);
                Console.WriteLine("Source: " + CustomParameterService.FirstOrCreate(context, CustomParameterType.Source).Value);
            }
        }

        /// <summary>
        /// Builds one probability entry: an item id with its level text, paired with that entry's
        /// probability.
        /// </summary>
        private static KeyValuePair<BaseItemIdLevel, double> Item(int baseItemId, string level, double probability)
        {
            return new KeyValuePair<BaseItemIdLevel, double>(new BaseItemIdLevel(baseItemId, level), probability);
        }
    }
}
