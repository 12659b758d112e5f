using System;
using System.IO;
using Xunit;

// Devices share process-wide state (working folder, web service hosts), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IoT.Tests
{
    /// <summary>
    /// Runs a test in a fresh temporary working folder, where the storage code puts its SQLite files.
    /// </summary>
    public abstract class TempFolder : IDisposable
    {
        protected readonly string Folder;
        readonly string m_previous;

        protected TempFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "iot-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            m_previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Folder;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = m_previous;
            try { Directory.Delete(Folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
