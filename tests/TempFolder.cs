using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// A new empty folder for each test, deleted after it.
    /// </summary>
    public abstract class TempFolder : IDisposable
    {
        /// <summary>
        /// A random name under the temp path. xUnit makes a new instance for each test, so each
        /// test gets its own folder.
        /// </summary>
        protected readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            // Recursive, so the files a test wrote go too.
            Directory.Delete(Dir, true);
        }
    }
}
