using System;
using System.IO;
using Xunit;

// The parts keep their state in static globals, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MRC.Tests
{
    /// <summary>
    /// A temporary folder for one test, removed afterwards.
    /// </summary>
    public class TempFolder : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "MRC.Tests." + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(Root);
        }

        /// <summary>
        /// Creates an empty file at the path under Root and returns its full path.
        /// </summary>
        public string File(params string[] Parts)
        {
            string FullPath = Path.Combine(Root, Path.Combine(Parts));
            Directory.CreateDirectory(Path.GetDirectoryName(FullPath));
            System.IO.File.WriteAllText(FullPath, "");
            return FullPath;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
