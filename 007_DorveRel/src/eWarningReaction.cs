namespace DorveRel
{
    /// <summary>
    /// Values are explicit, so keep existing numbers unchanged when adding members; only 14 and 15
    /// are drive values; NOTUSED (-1) marks a reaction that could not be read.
    /// </summary>
    public enum eWarningReaction
    {
        Throw_warning = 14,
        ErrorIsCompletelyDisregarded = 15,
        // no reaction read (LormeVel upload fallback)
        NOTUSED = -1
    }
}
