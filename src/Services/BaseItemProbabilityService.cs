/*
 * Converts between stored slot rows and an in-memory map from dropped base item id to its list of
 * SlotArea, and adds or bulk-deletes probability rows. Select loads slots with their probabilities
 * in one query, groups them by dropped base item id and builds one SlotArea per slot. Create only
 * adds entities to the context, so SaveChanges must follow before they are stored. Delete runs its
 * SQL straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obravel.Probability.Common.Types;
using Obravel.Probability.DAL.Models;
using System.Data.Entity;

namespace Obravel.Probability.DAL.Services
{
    public static class BaseItemProbabilityService
    {
        public static IDictionary<int, List<SlotArea>> Select(ProbabilityContext context)
        {
            // ToList runs the grouped query before the dictionary is built in memory. No OrderBy
            // is applied, so the order of slots within each list follows what the database
            // returns.
            return context.BaseItemSlots.Include(x => x.BaseItemProbabilities)
                .GroupBy(x => x.DropedBaseItemId)
                .ToList()
                .ToDictionary(
                    baseItemSlots => baseItemSlots.Key,
                    baseItemSlots => baseItemSlots.Select(InitSlotArea).ToList());
        }

        private static SlotArea InitSlotArea(BaseItemSlot baseItemSlot)
        {
            return new SlotArea(baseItemSlot.Count, ProbabilityItemsToKeyValuePairs(baseItemSlot), baseItemSlot.DropSlotLimit);
        }

        /// <summary>
        /// Each probability row becomes a pair: its BaseItemId and Value form the key, and its
        /// Probability is the weight.
        /// </summary>
        private static KeyValuePair<BaseItemIdLevel, double>[] ProbabilityItemsToKeyValuePairs(BaseItemSlot baseItemSlot)
        {
            return baseItemSlot.BaseItemProbabilities.Select((BaseItemProbability baseItemProbability) => new KeyValuePair<BaseItemIdLevel, double>(new BaseItemIdLevel(baseItemProbability.BaseItemId, baseItemProbability.Value), baseItemProbability.Probability)).ToArray();
        }

        public static void Create(ProbabilityContext context, IEnumerable<KeyValuePair<BaseItemIdLevel, double>> probabilityItems, BaseItemSlot baseItemSlot)
        {
            foreach (KeyValuePair<BaseItemIdLevel, double> keyValuePair in probabilityItems)
            {
                Create(baseItemSlot.DropedBaseItemId, baseItemSlot.Slot, keyValuePair, context);
            }
        }

        public static void Delete(ProbabilityContext context)
        {
            // Removes every probability row in one statement without loading entities. Entities
            // already tracked by the context are not updated.
            string sql = string.Format("DELETE FROM {0}", context.GetTableName<BaseItemProbability>());

            context.ExecuteSql(sql);
        }

        /// <summary>
        /// The new row takes its parent's dropped item id and slot, which fill the two-part foreign
        /// key.
        /// </summary>
        private static void Create(int dropedBaseItemId, short slot, KeyValuePair<BaseItemIdLevel, double> keyValuePair, ProbabilityContext context)
        {
            BaseItemProbability baseItemProbability = new BaseItemProbability(dropedBaseItemId, slot, keyValuePair.Key.BaseItemId, keyValuePair.Key.Value, keyValuePair.Value);

            context.BaseItemProbabilities.Add(baseItemProbability);
        }
    }
}
