/*
 * Stores one setting as text, keyed by a byte cast from a CustomParameterType value, with a UTC
 * time stamp. The constructor and IncreaseVersion refresh the time stamp; assigning Value directly
 * does not.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using Obravel.Probability.Common.Enums;

namespace Obravel.Probability.DAL.Models
{
    public class CustomParameter
    {
        /// <summary>
        /// The database does not generate ids; they come from the enum cast, so each parameter type
        /// has at most one row.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public byte Id { get; set; }
        public string Value { get; set; }
        public DateTime ChangedAt { get; set; }

        public CustomParameter()
        {

        }

        public CustomParameter(CustomParameterType id, string value)
        {
            Id = (byte)id;
            Value = value;

            Changed();
        }

        /// <summary>
        /// Treats Value as an integer counter, counting unparsable text as 0. For example, "7"
        /// becomes "8" and "" becomes "1". The new number is written in invariant culture and
        /// returned.
        /// </summary>
        public int IncreaseVersion()
        {
            int versionNumber;
            if (!int.TryParse(Value, out versionNumber))
            {
                versionNumber = 0;
            }
            versionNumber++;
            Value = versionNumber.ToString(CultureInfo.InvariantCulture);

            Changed();
            return versionNumber;
        }

        private void Changed()
        {
            ChangedAt = DateTime.UtcNow;
        }
    }
}
