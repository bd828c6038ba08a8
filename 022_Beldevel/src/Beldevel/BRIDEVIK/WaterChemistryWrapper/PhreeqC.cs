/*
 * Holds a water chemistry session's native resources: an ANSI copy of the database text in
 * unmanaged memory, plus two temporary output file paths (.wco and .wce) stored the same way. The
 * constructor allocates them, and Dispose runs destroy, which deletes the two files, frees each
 * buffer and passes m_iVersion to Module1.phreeqc_clean. The result and phase data start as null
 * and are returned by the getters unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

namespace Beldevel.BRIDEVIK.WaterChemistryWrapper
{
    /// <summary>
    /// One result row with a name, formula, element list, molality, activity, gfw, type and charge;
    /// the constructor sets empty strings, an empty list, zeros and eType.None.
    /// </summary>
    public class ResultData
    {
        public string name;
        public string formula;
        public List<string> elements;
        public double molality;
        public double activity;
        public double gfw ;
        public eType type;
        public int charge ;

        public ResultData()
        {
            name = formula = "";
            elements = new List<string>();
            molality = 0; activity = 0; gfw = 0;
            type = eType.None;
            charge = 0;
        }
    };

    /// <summary>
    /// Phase totals (ionic strength, gas volume, gas pressure, water mass), all starting at zero.
    /// </summary>
    public class PhaseData
    {
        public double IonicStrength;
        public double GasVolume;
        public double GasPressure;
        public double WaterMass;

        public PhaseData()
        {
            IonicStrength = 0; GasVolume = 0; GasPressure = 0; WaterMass = 0;
        }
    };

    public class PhreeqC: IDisposable
    {
        int m_iVersion, m_reveal_input_mode;
        unsafe SByte* m_fData;
        int m_fDataLen;
        unsafe SByte* m_szWCIFile;
        unsafe SByte* m_szWCOFile;
        unsafe SByte* m_szWCEFile;
        unsafe SByte* m_reveal_input;
        List<ResultData> m_resultData;
        PhaseData m_phaseData;

        public unsafe PhreeqC(int iVersion, int reveal_input_mode, String database)
        {
            m_iVersion = iVersion;
            m_reveal_input_mode = reveal_input_mode;
            m_reveal_input = null;

            // The database text is copied to unmanaged ANSI memory that only destroy frees.
            IntPtr ptr= Marshal.StringToHGlobalAnsi(database);
            m_fData = (SByte*)ptr.ToPointer();
            m_fDataLen = database.Length;

            String temp = Path.GetTempPath();
            // GetRandomFileName returns a name with its own random extension, which
            // ChangeExtension replaces, so "abc.xyz" becomes "abc.wco" under the temp folder; this
            // only builds the path and creates no file.
            String wco = Path.Combine(temp, Path.ChangeExtension(Path.GetRandomFileName(), "wco"));
            String wce = Path.Combine(temp, Path.ChangeExtension(Path.GetRandomFileName(), "wce"));

            m_szWCIFile = null;
            ptr= Marshal.StringToHGlobalAnsi(wco);
            m_szWCOFile = (SByte*)ptr.ToPointer();
            ptr = Marshal.StringToHGlobalAnsi(wce);
            m_szWCEFile = (SByte*)ptr.ToPointer();
            m_resultData = null;
            m_phaseData = null;
        }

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
            // The path is read back from its ANSI copy to delete the file before the buffer is
            // freed, because the pointer is no longer usable after FreeHGlobal; the pointer is
            // then set to null so a later destroy skips this block.
            if (wcoPtr != null) { File.Delete(new string(wcoPtr)); Marshal.FreeHGlobal((IntPtr)m_szWCOFile); m_szWCOFile = null; }

            SByte* wcePtr = m_szWCEFile;
            if (wcePtr != null) { File.Delete(new string(wcePtr)); Marshal.FreeHGlobal((IntPtr)m_szWCEFile); m_szWCEFile = null; }

            Module1.phreeqc_clean(m_iVersion);
        }

        public List<ResultData> GetResultData()
        {
            // Returns null until something assigns the list.
            return m_resultData ;
        }

        public PhaseData GetPhaseData()
        {
            return m_phaseData;
        }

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
