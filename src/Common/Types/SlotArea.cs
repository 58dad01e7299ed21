using System.Collections.Generic;

namespace Obravel.Probability.Common.Types
{
    /// <summary>
    /// One slot of a drop table: how many items it drops, the items with their probabilities,
    /// and its limit, which is null when the limit text is null.
    /// </summary>
    public class SlotArea
    {
        public int Count { get; }
        public KeyValuePair<BaseItemIdLevel, double>[] ProbabilityItems { get; }
        public DropSlotLimit DropSlotLimit { get; }

        public SlotArea(int count, KeyValuePair<BaseItemIdLevel, double>[] probabilityItems, string dropSlotLimit)
        {
            Count = count;
            ProbabilityItems = probabilityItems;
            DropSlotLimit = dropSlotLimit == null ? null : new DropSlotLimit(dropSlotLimit);
        }
    }
}
