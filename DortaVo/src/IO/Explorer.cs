using System.Windows.Forms;
using Application = System.Windows.Application;
using FileDialogResult = System.Windows.Forms.DialogResult;
// ReSharper disable InconsistentNaming

namespace DortaVo.IO
{
    /// <summary>
    /// The ShowDialog result is not read by these wrappers. After Cancel the returned path is
    /// whatever the dialog held: an empty string unless a name was preset.
    /// </summary>
    public static class Explorer
    {

        /// <summary>
        /// Ask the user to select a directory
        /// </summary>
        /// <param name="windowTitle"></param>
        /// <returns></returns>
        public static string SelectDirectory(string windowTitle)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();

            f.Description = windowTitle;
            f.ShowDialog();

            return f.SelectedPath;
        }

        /// <summary>
        /// Ask the user to select a file
        /// </summary>
        /// <param name="windowTitle"></param>
        /// <param name="initialDirectory"></param>
        /// <param name="extensions"></param>
        /// <returns></returns>
        public static string SelectFile(string windowTitle, string initialDirectory = null, params string[] extensions)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.InitialDirectory = initialDirectory;
            o.Title = windowTitle;
            if (extensions?.Length > 0)
                o.Filter = FileSelector.ArrayToFilter(string.Join(", ", extensions), extensions);

            o.ShowDialog();


            return o.FileName;
        }


        /// <summary>
        /// Open the standard Save dialog and return the selected path
        /// </summary>
        /// <param name="title"></param>
        /// <param name="initialDirectory"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static string OpenSaveFileWindow(string title, string initialDirectory, string extension)
        {
            SaveFileDialog s = new SaveFileDialog();

            // With AddExtension, DefaultExt is appended when the user types a name without an
            // extension.
            s.AddExtension = true;
            s.DefaultExt = extension;
            s.InitialDirectory = initialDirectory;
            s.Title = title;
            s.ValidateNames = true;

            s.ShowDialog();

            return s.FileName;
        }

        /// <summary>
        /// Open the standard Save dialog and return the selected path
        /// </summary>
        /// <param name="title"></param>
        /// <param name="initialDirectory"></param>
        /// <param name="extensionsName"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static string OpenSaveFileWindow(string title, string initialDirectory, string extensionsName, string extension, string fileName = null)
        {
            SaveFileDialog s = new SaveFileDialog
            {
                AddExtension = true,
                DefaultExt = extension,
                Filter = FileSelector.ArrayToFilter(extensionsName, new[] {extension}),
                InitialDirectory = initialDirectory,
                Title = title,
                ValidateNames = true,
                FileName = fileName
            };

            s.ShowDialog();

            return s.FileName;
        }

        /// <summary>
        /// Focus to the awaiting path in Windows Explorer
        /// </summary>
        /// <param name="path"></param>
        public static void FocusFile(string path)
        {
            // Double quotes are removed so the path cannot close the quoted argument early. A null
            // path yields an empty quoted argument.
            System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + path?.Replace("\"", string.Empty) + "\"");
        }

        /// <summary>
        /// Open a Windows Notification Balloon filled with awaiting text and text
        /// </summary>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="time"></param>
        /// <param name="icon"></param>
        public static void Notification(string title, string content, int time, System.Drawing.Icon icon = null)
        {
            // A tray icon is needed for the balloon to appear, hence the application icon
            // fallback. The icon is disposed once its balloon closes or is clicked, or at the
            // latest when the application exits; time is in milliseconds.
            var ni = new NotifyIcon
            {
                BalloonTipTitle = title,
                BalloonTipText = content,
                Icon = icon ?? System.Drawing.SystemIcons.Application,
                BalloonTipIcon = ToolTipIcon.Info,
                Visible = true
            };
            ni.BalloonTipClosed += (s, e) => ni.Dispose();
            ni.BalloonTipClicked += (s, e) => ni.Dispose();
            System.Windows.Forms.Application.ApplicationExit += (s, e) => ni.Dispose();
            ni.ShowBalloonTip(time);
        }
    }
}
