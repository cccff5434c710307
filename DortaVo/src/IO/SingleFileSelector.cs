/*
 * Builds Windows Forms open-file filter strings and wraps OpenFileDialog in single-selection and
 * multi-selection selectors. Each static Show creates a selector through its private constructor,
 * then sets up a new dialog with a title, an initial directory, a Multiselect flag and a filter.
 * It shows the dialog and copies FileNames into Result. The instance Show does the same, but reads
 * WindowTitle and Directory from the selector. Filters come from GetFilter for a FileType, or from
 * ArrayToFilter for a caller-supplied name and extensions.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DortaVo.IO
{
    /// <summary>
    /// Builds Windows Forms filter strings, which alternate "label|patterns" pairs separated by
    /// '|'.
    /// </summary>
    public abstract class FileSelector : IFileSelector
    {
        /// <summary>
        /// Only the instance Show overrides read these two properties; the static Show methods take
        /// the title and directory as arguments and leave them unset.
        /// </summary>
        public string WindowTitle { get; set; }
        public string Directory { get; set; }

        
        public abstract void Show(FileType fileType = FileType.All);


        /// <summary>
        /// Extensions are listed without a leading dot, because the builders prefix each one with
        /// "*." and join them with ';'.
        /// </summary>
        public static readonly string[] ImagesExt = { "bmp", "jpg", "jpeg", "png", "webp", "svg", "tiff", "gif" };
        public static readonly string[] SoundExt = { "mp3", "wma", "flac", "ogg", "wav", "aac" };
        //http://resources.infosecinstitute.com/common-media-file-extensions-and-their-uses/
        public static readonly string[] MovieExt = { "mp4", "wmv", "mkv", "avi", "mpeg", "flv", "3gp", "webm", "vob", "ogv", "drc", "mov", "amv", "m4v", "f4a" };       

        #region building methods

        /// <summary>
        /// Example: ("Images", {"png","jpg"}) gives "Images |*.png;*.jpg|All Files (*.*)|*.*". With
        /// addAll false the trailing '|' is cut, giving "Images |*.png;*.jpg".
        /// </summary>
        public static string ArrayToFilter(string name, string[] filters, bool addAll = true)
        {
            string res = string.Empty;
            res += name + " ";
            if(filters != null)
                res += "|*." + string.Join(";*.", filters) + "|";
            // When filters is null and addAll is false, the Substring below cuts the trailing
            // space after the name rather than a '|'.
            if (addAll)
                res += "All Files (*.*)|*.*";
            else
                res = res.Substring(0, res.Length - 1);
            return res;
        }

        /// <summary>
        /// Example: Sound gives "Sounds |*.mp3;...;*.aac|All Files (*.*)|*.*". All gives only "All
        /// Files (*.*)|*.*".
        /// </summary>
        protected string GetFilter(FileType fileType, bool addAll = true)
        {
            string[] exts = null;

            string res = string.Empty;
            // Any value other than the four listed types reaches the default branch and throws.
            switch (fileType)
            {
                case FileType.Images:
                    exts = ImagesExt;
                    res += "Images ";
                    break;
                case FileType.Sound:
                    exts = SoundExt;
                    res += "Sounds ";
                    break;
                case FileType.All:
                    res += "All Files (*.*)|*.*";
                    break;
                case FileType.Movies:
                    exts = MovieExt;
                    res += "Videos ";
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fileType), fileType, null);
            }
            // FileType.All leaves exts null, so its only pair is the all-files one written above.
            if (exts != null)
                res += "|*." + string.Join(";*.", exts) + "|";
            // All already holds the all-files pair, so it is not added twice.
            if (addAll && fileType != FileType.All)
                res += "All Files (*.*)|*.*";
            // Without addAll the list ends in '|', which a dialog filter must not have.
            if (res.EndsWith("|"))
                res = res.Substring(0, res.Length - 1);

            return res;
        }

        /// <summary>
        /// Example: a dictionary holding "Docs" with {"txt","md"} gives "Docs|*.txt;*.md|All Files
        /// (*.*)|*.*". With addAll false, TrimEnd removes every trailing '|', giving
        /// "Docs|*.txt;*.md".
        /// </summary>
        protected string GetFilter(IExtensionfilter extensionfilter, bool addAll = true)
        {
            string res = string.Empty;
            foreach (var keyValuePair in extensionfilter.NameExtensionsDictionary)
            {
                // Pairs are written in dictionary enumeration order; unlike the other builders, no
                // space follows the name.
                res += keyValuePair.Key;
                res += "|*." + string.Join(";*.", keyValuePair.Value) + "|";
            }

            // Unlike the other builders, an empty dictionary with addAll true yields only the
            // all-files pair.
            if (addAll) res += "All Files (*.*)|*.*";
            else res = res.TrimEnd('|');
            return res;
        }

        protected FileSelector()
        {
        }

        #endregion
    }

    /// <summary>
    /// Result is null after Cancel, because FileNames is then empty and FirstOrDefault returns
    /// null.
    /// </summary>
    public class SingleFileSelector : FileSelector
    {
        public string Result { get; private set; }


        /// <summary>
        /// Each call builds a new selector and a new dialog. Because the constructors are private,
        /// this method and its overload are the only way to get an instance.
        /// </summary>
        public static SingleFileSelector Show(string windowTitle, string initialDirectory, FileType filter = FileType.All, bool addAll = true)
        {
            var selector = new SingleFileSelector();

            OpenFileDialog o = new OpenFileDialog();
            o.InitialDirectory = initialDirectory;
            o.Title = windowTitle;
            o.Multiselect = false;
            // addAll only takes effect when the type is not All.
            o.Filter = selector.GetFilter(filter, addAll && filter != FileType.All);

            o.ShowDialog();

            selector.Result = o.FileNames?.FirstOrDefault();

            return selector;
        }

        /// <summary>
        /// Example: ("Pick", dir, "Text", "txt") sets the filter "Text |*.txt|All Files (*.*)|*.*".
        /// The all-files pair is always added here, because ArrayToFilter is called with its
        /// default addAll.
        /// </summary>
        public static SingleFileSelector Show(string windowTitle, string initialDirectory, string extensionsName = null, params string[] extensions)
        {
            var fileSelector = new SingleFileSelector();

            OpenFileDialog o = new OpenFileDialog();
            o.InitialDirectory = initialDirectory;
            o.Title = windowTitle;
            o.Multiselect = false;
            o.Filter = FileSelector.ArrayToFilter(extensionsName, extensions);
            o.ShowDialog();

            fileSelector.Result = o.FileNames?.FirstOrDefault();

            return fileSelector;
        }

        public override void Show(FileType filter = FileType.All)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.InitialDirectory = this.Directory;
            o.Title = this.WindowTitle;
            o.Multiselect = false;
            // The addAll argument is always true here, yet FileType.All still gets a single
            // all-files pair, since GetFilter skips the second one for All.
            o.Filter = GetFilter(filter, true);

            o.ShowDialog();

            this.Result = o.FileNames?.FirstOrDefault();
        }

        private SingleFileSelector()
        {
        }
    }

    /// <summary>
    /// Result is an empty list after Cancel.
    /// </summary>
    public class MultifileSelector : FileSelector
    {
        public System.Collections.Generic.List<string> Result { get; private set; }

        /// <summary>
        /// GetFilter runs with its default addAll true, so every type except All also offers the
        /// all-files pair.
        /// </summary>
        public static MultifileSelector Show(string windowTitle, string initialDirectory, FileType filter = FileType.All)
        {
            var selector = new MultifileSelector();

            OpenFileDialog o = new OpenFileDialog();
            o.InitialDirectory = initialDirectory;
            o.Title = windowTitle;
            o.Multiselect = true;
            // Unlike the single selector's static Show, this method has no addAll parameter.
            o.Filter = selector.GetFilter(filter);

            o.ShowDialog();

            // Result is a new list holding every selected path, since Multiselect is on.
            selector.Result = o.FileNames.ToList();

            return selector;
        }

        public static MultifileSelector Show(string windowTitle, string initialDirectory, string extensionsName = null, params string[] extensions)
        {
            var selector = new MultifileSelector();

            OpenFileDialog o = new OpenFileDialog();
            o.InitialDirectory = initialDirectory;
            o.Title = windowTitle;
            o.Multiselect = true;
            o.Filter = FileSelector.ArrayToFilter(extensionsName, extensions);
            o.ShowDialog();

            selector.Result = o.FileNames.ToList();

            return selector;
        }

        /// <summary>
        /// Calling this again replaces Result with the paths from the new dialog.
        /// </summary>
        public override void Show(FileType filter = FileType.All)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.InitialDirectory = this.Directory;
            o.Title = this.WindowTitle;
            o.Multiselect = true;
            o.Filter = GetFilter(filter);

            o.ShowDialog();

            this.Result = o.FileNames.ToList();
        }

        /// <summary>
        /// The private constructor leaves Result null until one of the Show methods assigns it.
        /// </summary>
        private MultifileSelector()
        {
        }
    }
}
