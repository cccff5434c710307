using System.IO;
using System.Windows.Threading;

namespace DortaVo.IO
{
    public delegate void ProgressChangeDelegate(double percentage, ref bool cancelFlag);
    public delegate void Completedelegate(bool value);

    /// <summary>
    /// Copies in chunks, reporting a percentage after each write; a progress handler stops the copy
    /// by setting cancelFlag to true.
    /// </summary>
    public class CustomFileCopier
    {
        public event ProgressChangeDelegate ProgressChanged;
        public event Completedelegate OnComplete;

        /// <summary>
        /// Give the buffer size used by the file copy. Big value will use more ram but allow faster copy, low value
        /// will use less ram but will give lower performance when you copy big files.
        /// 
        /// Put a value in function of the file sizes you want to copy (in KiloBytes).
        /// 
        /// Default value is 1024
        /// </summary>
        public int BufferSize { get; set; } = 1024;

        public CustomFileCopier(string source, string dest)
        {
            this.SourceFilePath = source;
            this.DestFilePath = dest;
            // Empty handlers keep both events non-null even with no subscribers.
            this.ProgressChanged += delegate { };
            this.OnComplete += delegate { };
        }

        public bool Copy(Dispatcher dispatcher = null)
        {
            // BufferSize is in kilobytes: the default 1024 allocates a 1 MiB buffer.
            byte[] buffer = new byte[BufferSize * 1024];
            bool cancelFlag = false;
            using (FileStream source = new FileStream(SourceFilePath, FileMode.Open, FileAccess.Read))
            {
                long fileLength = source.Length;
                // CreateNew throws IOException if the destination already exists, so nothing is
                // overwritten.
                using (FileStream dest = new FileStream(DestFilePath, FileMode.CreateNew, FileAccess.Write))
                {
                    long totalBytes = 0;
                    int currentBlockSize = 0;

                    while ((currentBlockSize = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        totalBytes += currentBlockSize;
                        // Example: a 3 MiB file with a 1 MiB buffer reports 33.3, 66.7 and 100. An
                        // empty file never enters the loop and reports no progress.
                        double percentage = totalBytes * 100.0 / fileLength;

                        dest.Write(buffer, 0, currentBlockSize);

                        // Reset before every callback, so a handler must set the flag on the same
                        // call to cancel.
                        cancelFlag = false;
                        ProgressChanged?.Invoke(percentage, ref cancelFlag);

                        //Stop the copy process
                        if (cancelFlag)
                            break;
                    }
                }
            }

            // Runs after both using blocks have closed the streams, so the partial destination
            // file is no longer open when deleted.
            if (cancelFlag)
            {
                if (dispatcher != null)
                    dispatcher.Invoke(() =>
                    {
                        //Delete dest file here
                        File.Delete(DestFilePath);
                    });
                else
                    File.Delete(DestFilePath);
            }

            // The argument is true when the copy was cancelled, the opposite of the return value.
            OnComplete?.Invoke(cancelFlag);
            return !cancelFlag;
        }

        public void Cut()
        {
            // The source is deleted only after a copy that was not cancelled.
            if (Copy(null))
            {
                File.Delete(SourceFilePath);
            }
        }

        public string SourceFilePath { get; set; }

        public string DestFilePath { get; set; }
    }
}
