using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Beldevel.BRIDEVIK.WaterChemistryWrapper
{
    /// <summary>
    /// Parallel variant that also keeps a 256-byte native error buffer, read back through
    /// GetLastError.
    /// </summary>
    public partial class PhreeqCP: IDisposable
    {
        int m_iVersion, m_reveal_input_mode;
        unsafe SByte* m_fData;
        int m_fDataLen;
        unsafe SByte* m_szWCIFile;
        unsafe SByte* m_szWCOFile;
        unsafe SByte* m_szWCEFile;
        unsafe SByte* m_reveal_input;
        unsafe SByte* m_sErrorMessage;
        List<ResultData> m_resultData ;
        PhaseData m_phaseData;


        // This object will be used for a lock to prevent multiple threads from accessing the index of the next available
        // dll entry at the same time
        private static readonly object dllIndexLock = new object();

        // Number of processors on the system
        private static  int processors;

        // Index of the next available dll entry
        private static int nextDllIndex;

        private static unsafe phreeqcDLLEntry **phreeqcEntry;
        // Locks for each dll entry that prevent multiple from accessing the same entry, causing serialized access
        private static readonly object[] dllEntryLocks;

        public unsafe PhreeqCP(int iVersion, int reveal_input_mode, String database)
        {
            m_iVersion = iVersion;
            m_reveal_input_mode = reveal_input_mode;
            m_reveal_input = null;

            IntPtr ptr= Marshal.StringToHGlobalAnsi(database);
            m_fData = (SByte*)ptr.ToPointer();
            m_fDataLen = database.Length;

            String temp = Path.GetTempPath();
            String wco = Path.Combine(temp, Path.ChangeExtension(Path.GetRandomFileName(), "wco"));
            String wce = Path.Combine(temp, Path.ChangeExtension(Path.GetRandomFileName(), "wce"));

            m_szWCIFile = null;
            ptr= Marshal.StringToHGlobalAnsi(wco);
            m_szWCOFile = (SByte*)ptr.ToPointer();
            ptr = Marshal.StringToHGlobalAnsi(wce);
            m_szWCEFile = (SByte*)ptr.ToPointer();
            m_resultData = null;
            m_phaseData = null;

            // Allocated through the engine's own allocator so it is released with phreeqc_free,
            // not FreeHGlobal.
            m_sErrorMessage = (SByte*)Module1.phreeqc_malloc(256);
        }

        /// <summary>
        /// Frees buffers and deletes temp files; each pointer is nulled after release so a second
        /// call does nothing.
        /// </summary>
        unsafe private void destroy()
        {
            SByte* ptr = m_fData;
            if (ptr != null)
            {
                Marshal.FreeHGlobal((IntPtr)ptr);
                m_fData = null;
                m_fDataLen = 0;
            }

            SByte* wcoPtr = m_szWCOFile;
            if (wcoPtr != null) { File.Delete(new string(wcoPtr)); Marshal.FreeHGlobal((IntPtr)m_szWCOFile); m_szWCOFile = null; }

            SByte* wcePtr = m_szWCEFile;
            if (wcePtr != null) { File.Delete(new string(wcePtr)); Marshal.FreeHGlobal((IntPtr)m_szWCEFile); m_szWCEFile = null; }

            // Unlike the single-instance class, no engine clean-up is called here.
            if (m_sErrorMessage != null) { Module1.phreeqc_free(m_sErrorMessage); m_sErrorMessage = null; }
        }

        /// <summary>
        /// Reads the buffer as a null-terminated string, so it must be called before Dispose frees
        /// it.
        /// </summary>
        public unsafe string GetLastError()
        {
            return new string(m_sErrorMessage);
        }

        public List<ResultData> GetResultData()
        {
            return m_resultData ;
        }

        public PhaseData GetPhaseData()
        {
            return m_phaseData;
        }

        /// <summary>
        /// This method will iterate through the index of the next phreeqc thread available to process a reaction.
        /// It increments this index in a circular fashion, so no thread will get priority
        /// </summary>
        private static int getNextDLLIndex()
        {
            // The read and the advance happen under one lock so two callers never receive the same
            // index.
            lock (dllIndexLock)
            {
                var currentIndex = nextDllIndex;
                // With 4 processors the indexes handed out run 0, 1, 2, 3, 0, and so on.
                nextDllIndex = (1 + nextDllIndex) % processors;

                return currentIndex;
            }
        }

        // The definition of dispose pattern for the
        // instablce of the phreeqc object created in this class
        
        #region Destructor
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                destroy(); 
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    };
}
