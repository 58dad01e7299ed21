namespace Obravel.Probability.Common.Types
{
    /// <summary>
    /// A slot's limit, kept as its source text.
    /// </summary>
    public class DropSlotLimit
    {
        public string Source { get; }

        public DropSlotLimit(string source)
        {
            Source = source;
        }
    }
}
