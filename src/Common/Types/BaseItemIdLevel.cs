namespace Obravel.Probability.Common.Types
{
    /// <summary>
    /// An item and its level text, as one entry of a slot's probabilities.
    /// </summary>
    public class BaseItemIdLevel
    {
        public int BaseItemId { get; }
        public string Value { get; }

        public BaseItemIdLevel(int baseItemId, string value)
        {
            BaseItemId = baseItemId;
            Value = value;
        }
    }
}
