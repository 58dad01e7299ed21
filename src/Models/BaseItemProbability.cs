/*
 * Holds one row giving the probability of a base item and value within one slot of a dropped base
 * item. DropedBaseItemId and Slot together form the foreign key to the owning BaseItemSlot.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Obravel.Probability.DAL.Models
{
    public class BaseItemProbability
    {
        public long Id { get; set; }

        /// <summary>
        /// The column orders 10 and 20 fix the order of the two-part foreign key, so Entity
        /// Framework pairs the columns in that sequence.
        /// </summary>
        [ForeignKey(nameof(BaseItemSlot))]
        [Column(Order = 10)]
        public int DropedBaseItemId { get; set; }

        [ForeignKey(nameof(BaseItemSlot))]
        [Column(Order = 20)]
        public short Slot { get; set; }

        public int BaseItemId { get; set; }
        public string Value { get; set; }
        public double Probability { get; set; }
        public virtual BaseItemSlot BaseItemSlot { get; set; }

        /// <summary>
        /// Entity Framework uses the parameterless constructor when it materialises rows.
        /// </summary>
        public BaseItemProbability()
        {

        }

        public BaseItemProbability(int dropedBaseItemId, short slot, int baseItemId, string value, double probability)
        {
            DropedBaseItemId = dropedBaseItemId;
            Slot = slot;
            BaseItemId = baseItemId;
            Value = value;
            Probability = probability;
        }
    }
}
