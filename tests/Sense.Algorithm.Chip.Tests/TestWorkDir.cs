using System;
using System.IO;
using Xunit;

// The tests share the working folder and AppCfg.Cfg, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sense.Algorithm.Chip.Tests
{
    /// <summary>A temporary working folder holding a copy of the shipped configuration, which is loaded
    /// into AppCfg. Dispose restores the working folder and deletes the temporary one.</summary>
    public sealed class TestWorkDir : IDisposable
    {
        private readonly string oldDir = Environment.CurrentDirectory;
        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "chiptest_" + Guid.NewGuid().ToString("N"));

        public TestWorkDir()
        {
            Directory.CreateDirectory(Dir);
            // Mono's file dialog opens on the desktop folder and stops on a message box when it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppCfg.FileName), Path.Combine(Dir, AppCfg.FileName));
            Environment.CurrentDirectory = Dir;
            Assert.True(AppCfg.Load(out string msg), msg);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
