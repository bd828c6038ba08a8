namespace Beldevel.BRIDEVIK.PxCluster
{
    /// <summary>
    /// Names and formats of the cluster event log (folder per job, file per process).
    /// </summary>
    internal static class ClusterLogFormats
    {
        /// <summary>{0} = temp folder, {1} = job ID</summary>
        public static readonly string PXC_FMT_LOG_POST = "{0}/events/job{1}";
        /// <summary>{0} = temp folder, {1} = job ID, {2} = job name</summary>
        public static readonly string PXC_FMT_LOG_NAMED = "{0}/events/job{1}_{2}";
        /// <summary>{0} = job folder, {1} = process ID</summary>
        public static readonly string PXC_FMT_LOG_FILE = "{0}/events_{1}.log";
        /// <summary>Environment variable holding the folder that event logs go under</summary>
        public static readonly string PXC_ENV_LEGACY = "PXC_TEMPDIR";
        /// <summary>{0} = timestamp, {1} = message</summary>
        public static readonly string PXC_LOG_MESSAGE_DOT = "{0}. {1}";
        public static readonly string PXC_FILE_TIMESTAMP = "yyyy-MM-dd HH:mm:ss.fff";
    }
}
