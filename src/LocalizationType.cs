namespace CyreLor
{
    /// <summary>
    /// Localization categories; All is -1 and None is 0, so the default is None; ILocalizedKey.Type
    /// holds one.
    /// </summary>
    public enum LocalizationType
    {
        All = -1,

        None = 0,
        Interface = 1,
        Task = 2,
        Vehicle = 3,
        Module = 4,
        Tutorial = 5,
        Combo = 6,
        Vote = 7,
        Tip = 8
    }
}
