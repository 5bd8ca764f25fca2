using System;
using System.IO;

namespace LogCutter.Tests
{
    /// <summary>
    /// A folder under the temp path that the test writes its files into and that is deleted after.
    /// </summary>
    public sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "LogCutterTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string Path { get; private set; }

        public string Write(string relativeName, params string[] lines)
        {
            string fileName = System.IO.Path.Combine(Path, relativeName);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileName));
            File.WriteAllLines(fileName, lines);
            return fileName;
        }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
