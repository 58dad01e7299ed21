namespace Obravel.Probability.Common.Enums
{
    /// <summary>
    /// The kinds of custom parameter; each value cast to byte is the parameter's key.
    /// </summary>
    public enum CustomParameterType : byte
    {
        VersionNumber,
        Source
    }
}
