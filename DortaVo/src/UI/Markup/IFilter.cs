namespace DortaVo.UI.Markup
{
    public interface IFilter
    {
        /// <summary>
        /// Returns true to keep the item.
        /// </summary>
        bool Filter(object item);
    }
}
