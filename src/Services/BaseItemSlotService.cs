/*
 * Writes the map of dropped base items to slot areas back as slot entities with their probability
 * rows, and bulk-deletes slots. Insert numbers each dropped item's slots from 0 in list order, so
 * a list position becomes the Slot key. The added entities are stored only when SaveChanges is
 * called on the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obravel.Probability.Common.Types;
using Obravel.Probability.DAL.Models;

namespace Obravel.Probability.DAL.Services
{
    public static class BaseItemSlotService
    {
        public static BaseItemSlot Create(ProbabilityContext context, int dropedBaseItemId, short slot, int count, string dropSlotLimit)
        {
            return context.BaseItemSlots.Add(new BaseItemSlot(dropedBaseItemId, slot, count, dropSlotLimit));
        }

        public static void Insert(IDictionary<int, List<SlotArea>> dictionary, ProbabilityContext context)
        {
            foreach (KeyValuePair<int, List<SlotArea>> keyValuePair in dictionary)
            {
                short slot = 0;
                foreach (SlotArea area in keyValuePair.Value)
                {
                    // A null DropSlotLimit is stored as a null limit string; otherwise its Source
                    // text is kept.
                    BaseItemSlot baseItemSlot = Create(context, keyValuePair.Key, slot, area.Count, area.DropSlotLimit?.Source);
                    BaseItemProbabilityService.Create(context, area.ProbabilityItems, baseItemSlot);
                    slot++;
                }
            }
        }

        public static void Delete(ProbabilityContext context)
        {
            // Runs immediately, independent of SaveChanges. Tracked slot entities in the context
            // are not updated.
            string sql = string.Format("DELETE FROM {0}", context.GetTableName<BaseItemSlot>());

            context.ExecuteSql(sql);
        }
    }
}
