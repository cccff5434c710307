namespace DortaVo
{
    /// <summary>
    /// The quartiles that ExtendMath.GetQuartile can compute.
    /// </summary>
    public enum Quartile
    {
        Q1,
        Median,
        Q3
    }
}
