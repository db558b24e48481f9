/*
 * Defines eleven folder names as enum values, numbered zero (Contacts) through ten (Videos) in
 * declaration order.
 */
namespace PSD_Downloader
{
    public enum KnownFolder
    {
        Contacts,
        Desktop,
        Documents,
        Downloads,
        Favorites,
        Links,
        Music,
        Pictures,
        SavedGames,
        SavedSearches,
        Videos
    }
}
