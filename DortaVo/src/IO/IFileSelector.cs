/*
 * Window title and start directory of a selector, shown filtered by FileType.
 */
namespace DortaVo.IO
{
    public interface IFileSelector
    {
        string WindowTitle { get; set; }
        string Directory { get; set; }
        void Show(FileType fileType = FileType.All);
    }
}
