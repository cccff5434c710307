using System.Collections.Generic;

namespace DortaVo.IO
{
    public interface IExtensionfilter
    {
        /// <summary>
        /// Each filter name with its extensions, without "*.".
        /// </summary>
        Dictionary<string, string[]> NameExtensionsDictionary { get; }
    }
}
