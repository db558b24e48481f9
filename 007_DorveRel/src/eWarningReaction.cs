namespace DorveRel
{
    /// <summary>
    /// Values are explicit, so keep existing numbers unchanged when adding members; only 14 and 15
    /// are defined.
    /// </summary>
    public enum eWarningReaction
    {
        Throw_warning = 14,
        ErrorIsCompletelyDisregarded = 15
    }
}
