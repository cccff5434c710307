namespace DortaVo.UI
{
    /// <summary>
    /// The image formats VisualExtension can export to.
    /// </summary>
    public enum ExportType
    {
        PNG,
        BMP,
        JPEG,
        WMP,
        GIF,
        TIFF
    }
}
