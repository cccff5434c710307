namespace DortaVo.IO
{
    /// <summary>
    /// The kinds of files a <see cref="FileSelector"/> can filter on.
    /// </summary>
    public enum FileType
    {
        All,
        Images,
        Sound,
        Movies
    }
}
