/*
 * Checks that a logger created with PXC_JOBID and PXC_TEMPDIR set writes a single .log file
 * somewhere under the temporary folder. The file's path carries the job number and the case name
 * with its slash dropped, and the logged text ends a timestamped line.
 */
using System;
using System.IO;
using Beldevel.BRIDEVIK.PxCluster;
using Xunit;

namespace Scientific.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another; these set process-wide environment
    /// variables, so sharing the collection keeps them from seeing each other's values.
    /// </summary>
    [Collection("Environment")]
    public class ClusterLoggerTests
    {
        [Fact]
        public void LogMsgWritesTimestampedLinesUnderTheJobFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pxc" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("PXC_JOBID", "7");
            Environment.SetEnvironmentVariable("PXC_TEMPDIR", dir);
            try
            {
                using (var log = new ClusterLogger("Case/1", true))
                    log.LogMsg("hello");
                string[] files = Directory.GetFiles(dir, "*.log", SearchOption.AllDirectories);
                Assert.Single(files);
                Assert.Contains("job7_Case1", files[0]);
                Assert.EndsWith(". hello", File.ReadAllText(files[0]).TrimEnd());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PXC_JOBID", null);
                Environment.SetEnvironmentVariable("PXC_TEMPDIR", null);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
