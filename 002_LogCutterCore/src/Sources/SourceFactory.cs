/*
 * Builds the search source from the input settings. Only SearchSourceType.FileSystem is handled,
 * giving a FileSystemSearchSource built from the whole arguments object; any other type throws
 * NotSupportedException.
 */
using System;

using LogCutter.Core.Config;
using log4net;

namespace LogCutter.Core.Sources
{
    public class SourceFactory
    {
        #region Methods
        public static ISearchSource GetSource(Arguments arguments)
        {
            ISearchSource source;
            switch (arguments.Input.SourceType)
            {
                case SearchSourceType.FileSystem:
                    source = new FileSystemSearchSource(arguments);
                    break;
                default:
                    string msg = string.Format("Search source type not supported: {0}", arguments.Input.SourceType);
                    throw new NotSupportedException(msg);
            }
            return source;
        }
        #endregion
    }
}
