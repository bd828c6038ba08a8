using System;
using System.Diagnostics;
using System.IO;

namespace Beldevel.BRIDEVIK.PxCluster
{
    public class ClusterLogger : IDisposable
    {
        /// <summary>
        /// Environment variable containing the host name
        /// </summary>
        const string ENV_HOST = "PXC_HOST";
        /// <summary>
        /// Environment varibale containing the job slot ID (0 if it's running locally, 1-n if running on cluster)
        /// </summary>
        const string ENV_JOBSLOT = "PXC_JOBSLOT";
        /// <summary>
        /// Environment varible containing the job ID (0 if it's running locally instead of on a cluster)
        /// </summary>
        const string ENV_JOBID = "PXC_JOBID";
        /// <summary>
        /// Overridable environment variable containing the directory where events are created (defaults to connection directory)
        /// </summary>
        const string ENV_CLUSTERDIR = "PXCLUSTER_ENV";

        string clusterDir;
        string jobHost;
        int jobId;
        string tempDir;
        string jobName;
        int processId;
        bool outputDisabled;

        FileStream outputStream;
        // TextWriter doesn't implement AutoFlush, so we need to go through StreamWriter
        // http://www.opensource.apple.com/source/mono/mono-8.8/corlib/System.IO/TextWriter.cs
        // http://www.opensource.apple.com/source/mono/mono-8.8/corlib/System.IO/StreamWriter.cs
        TextWriter outputWriter; // StreamWriter
        /// <summary>
        ///  Return if this isn't a slot job (e.g. local connection) or no temp dir has been specified
        /// </summary>
        /// <returns></returns>
        bool enabled()
        {
            // All three conditions are needed before any file or stream exists, so LogMsg can rely
            // on outputWriter being set whenever this returns true.
            return (jobId != 0 && !string.IsNullOrEmpty(tempDir) && !outputDisabled);
        }

        /// <summary>
        /// Returns the directory path (in the temp directory) for this file
        /// </summary>
        /// <returns></returns>
        string jobDir()
        {
            if (string.IsNullOrEmpty(jobName))
            {
                // With no job name the folder is keyed only by the temp folder and job ID, so
                // unnamed jobs with the same ID share one folder; their files differ only by
                // process ID.
                return String.Format(ClusterLogFormats.PXC_FMT_LOG_POST, tempDir, jobId);
            } else {
                char[] invalidChars = Path.GetInvalidFileNameChars();
                string jobNameClone = (string)jobName.Clone();

                foreach (char c in invalidChars)
                {
                    // Removing, not replacing, invalid characters means a name made only of such
                    // characters becomes empty, and distinct names can collapse to the same
                    // folder.
                    jobNameClone = jobNameClone.Replace(c.ToString(), "");
                }

                var jd = String.Format(ClusterLogFormats.PXC_FMT_LOG_NAMED, tempDir, jobId, jobNameClone);
                // Path < 260 characters or all sorts of horrible things can happen.
                return jd.Substring(0, Math.Min(jd.Length, 240));
            }
        }
        
        /// <summary>
        /// Returns the name of the output file
        /// </summary>
        /// <returns></returns>
        string eventsFilePath()
        {
            return String.Format(ClusterLogFormats.PXC_FMT_LOG_FILE, jobDir(), processId);
        }

        /// <summary>
        /// Destructor/finalizer - ensure FileStream disposed if Dispose is not called
        /// </summary>
        ~ClusterLogger()
        {
            Dispose(false);
        }

        /// <summary>
        /// IDispose - close streams on dispose
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// IDispose - close streams on dispose
        /// </summary>
        /// <param name="disposing">Called from Dispose, as oppossed to finalizer</param>
        protected void Dispose(bool disposing)
        {
            // Errors on close are swallowed so disposal, including from the finalizer, never
            // throws.
            if (outputStream != null)
            {
                try
                {
                    outputStream.Close();
                }
                catch (Exception) {}
                finally
                {
                    outputStream.Dispose();
                }
            }

            // The writer wraps outputStream, which may already be closed here, so its close can
            // fail and that failure is ignored.
            if (outputWriter != null)
            {
                try
                {
                    outputWriter.Close();
                }
                catch (Exception) {}
                finally
                {
                    outputWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Initialise the cluster logger.
        /// </summary>
        /// <param name="_jobName">The name of the job being run</param>
        /// <param name="enable">Whether or not event logging is enabled</param>
        public ClusterLogger(string _jobName, bool enable) {
            // Only proceed if event logging is enabled
            if (!enable) {
                // With logging off, jobId stays 0, so enabled() is false and LogMsg does nothing.
                return;
            }

            outputDisabled = false;
            jobName = _jobName;
            clusterDir = Environment.GetEnvironmentVariable(ENV_CLUSTERDIR);
            jobHost = Environment.GetEnvironmentVariable(ENV_HOST);
            tempDir = Environment.GetEnvironmentVariable(ClusterLogFormats.PXC_ENV_LEGACY);
            string siJobId = Environment.GetEnvironmentVariable(ENV_JOBID);

            // A missing variable leaves jobId at 0 and an unparsable one forces it to 0; either
            // way enabled() returns false and nothing is written.
            if (!string.IsNullOrEmpty(siJobId) && !Int32.TryParse(siJobId, out jobId)) {
                jobId = 0;
            }

            // 'Process' is a little bit overloaded of a term in dotnet.
            processId = System.Diagnostics.Process.GetCurrentProcess().Id;

            // Ensure our output directory exists and that we can write events to it
            if (enabled())
            {
                try
                {
                    Directory.CreateDirectory(jobDir());
                }
                catch (Exception)
                {
                    // If the folder cannot be created, logging is switched off for the life of
                    // this object instead of failing the job.
                    outputDisabled = true;
                    return;
                }

                // Set up our output filestream
                outputStream = new FileStream(eventsFilePath(), FileMode.Create, FileAccess.Write, FileShare.Read);
                outputWriter = new StreamWriter(outputStream);
            }
        }

        public void LogMsg(string text)
        {
            if (!enabled())
            {
                return;
            }

            // Format our text for output: timestamp, then text
            string realText = String.Format(ClusterLogFormats.PXC_LOG_MESSAGE_DOT, DateTime.Now.ToString(ClusterLogFormats.PXC_FILE_TIMESTAMP), text);

            // Automatically flush so events appear immediately to anything monitoring the file
            outputWriter.WriteLine(realText);
            // Flushing after every line makes each message visible to a reader right away, at the
            // cost of a write per message.
            outputWriter.Flush();
        }
    }
}
