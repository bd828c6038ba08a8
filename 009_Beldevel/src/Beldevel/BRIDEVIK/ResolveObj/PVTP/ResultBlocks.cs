/*
 * Saves and restores the native state of the PVTP objects beyond their plain values: each class
 * gets a WriteParts and a ReadParts override that work on a shared WrkByteStreamer in a fixed
 * order. ResultBlocks writes a count and then each native record's bytes, and on reading it turns
 * those bytes back into new blocks, whose pointers the callers wrap in new result objects. The
 * stream carries no names, so each ReadParts must read the same chunks in the same order as its
 * WriteParts writes them. Salt, PathToSurface and LNGPlant also store plain lists through
 * WriteList and ReadList, while CVD and CCE nest whole sub-object streams as single chunks.
 */
using System;
using System.Collections.Generic;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    // The parts of each object's state beyond its plain values, for files, copies and the clipboard.
    internal static class ResultBlocks
    {
        /// <summary>Writes the records behind result wrappers (their native pointers).</summary>
        public static unsafe void Write(WrkByteStreamer s, IList<IntPtr> blocks)
        {
            // The count goes into its own chunk before the records so that Read knows how many
            // chunks follow. Any pointer whose lookup is not a PvtpRecord is written as an empty
            // record, so one record chunk is written for each entry.
            s.Write(BitConverter.GetBytes(blocks.Count));
            foreach (IntPtr b in blocks)
            {
                PvtpRecord r = PvtpFluids.Get((void*)b) as PvtpRecord ?? new PvtpRecord();
                s.Write(r.ToBytes());
            }
        }

        public static List<IntPtr> Read(WrkByteStreamer s)
        {
            var l = new List<IntPtr>();
            int n = BitConverter.ToInt32(s.Read(), 0);
            // Each record gets a new block from FromBytes, and the returned pointers are handed to
            // the caller to wrap.
            for (int i = 0; i < n; i++) { PvtpRecord r; l.Add(PvtpRecord.FromBytes(s.Read(), out r)); }
            return l;
        }
    }

    public partial class Hydrate
    {
        /// <summary>
        /// Inputs are written first and outputs second, and ReadParts reads them back in the same
        /// order.
        /// </summary>
        protected override void WriteParts(WrkByteStreamer s) { _hydrateIn.GetFileStream(s); _hydrateOut.GetFileStream(s); }
        protected override void ReadParts(WrkByteStreamer s) { _hydrateIn.SetFileStream(s); _hydrateOut.SetFileStream(s); }
    }

    public partial class Wax
    {
        protected override void WriteParts(WrkByteStreamer s) { _WAT.GetFileStream(s); _waxAmount.GetFileStream(s); }
        protected override void ReadParts(WrkByteStreamer s) { _WAT.SetFileStream(s); _waxAmount.SetFileStream(s); }
    }

    public partial class Salt
    {
        protected override void WriteParts(WrkByteStreamer s)
        {
            // Pressures and temperatures are written as separate lists for the map and then for
            // the solubility, and ReadParts pairs each pair of lists back up by index.
            WriteList(s, saltMap.Pressures); WriteList(s, saltMap.Temperatures);
            WriteList(s, saltSolubility.Pressures); WriteList(s, saltSolubility.Temperatures);
        }
        protected override void ReadParts(WrkByteStreamer s)
        {
            List<double> p = ReadList(s), t = ReadList(s);
            for (int i = 0; i < p.Count; i++) { saltMap.set_Pressures(i, p[i]); saltMap.set_Temperatures(i, t[i]); }
            p = ReadList(s); t = ReadList(s);
            for (int i = 0; i < p.Count; i++) { saltSolubility.set_Pressures(i, p[i]); saltSolubility.set_Temperatures(i, t[i]); }
        }
    }

    public partial class PhaseEnvelope
    {
        protected override void WriteParts(WrkByteStreamer s)
        {
            string err = string.Empty;
            // The inputs go first, followed by one record per curve in the order of results, and
            // ReadParts restores those records as new wrappers in that order.
            inputs.GetFileStream(s, ref err);
            ResultBlocks.Write(s, results.ConvertAll(r => r.Block));
        }
        protected override void ReadParts(WrkByteStreamer s)
        {
            string err = string.Empty;
            inputs.SetFileStream(s, ref err);
            // Old results are cleared before the blocks that were read are wrapped, and hasResults
            // then reflects how many curves were read.
            ClearResults();
            foreach (IntPtr b in ResultBlocks.Read(s)) results.Add(new PhaseEnvelopeResults(b));
            hasResults = results.Count > 0;
        }
    }

    public partial class CVD
    {
        protected override void WriteParts(WrkByteStreamer s)
        {
            // Each stage is written as one nested chunk holding its pressure and then its
            // path-to-surface bytes, so CVDStage.SetFileStream receives a whole stage from a
            // single s.Read().
            s.Write(BitConverter.GetBytes(stages.Count));
            foreach (CVDStage st in stages)
            {
                using (WrkByteStreamer one = new WrkByteStreamer())
                {
                    one.Write(BitConverter.GetBytes(st.pressure));
                    byte[] pts = new byte[0];
                    string err = string.Empty;
                    st.pathToSurface.GetFileStream(ref pts, ref err);
                    one.Write(pts);
                    byte[] bytes = new byte[0];
                    one.ToByteArray(ref bytes);
                    s.Write(bytes);
                }
            }
            // One entry is passed per stage, with a missing result given as IntPtr.Zero, so that
            // the records line up with the stages by index.
            ResultBlocks.Write(s, stages.ConvertAll(st => st.results == null ? IntPtr.Zero : st.results.getNativePtr()));
        }
        protected override void ReadParts(WrkByteStreamer s)
        {
            int n = BitConverter.ToInt32(s.Read(), 0);
            stages.Clear();
            for (int i = 0; i < n; i++)
            {
                CVDStage st = new CVDStage();
                st.SetFileStream(s.Read());
                stages.Add(st);
            }
            List<IntPtr> results = ResultBlocks.Read(s);
            // Records are assigned to stages by index, stopping at whichever list is shorter.
            for (int i = 0; i < results.Count && i < stages.Count; i++) stages[i].results = new CVDStageResults(results[i]);
        }
    }

    public partial class PathToSurface
    {
        protected override void WriteParts(WrkByteStreamer s)
        {
            List<double> p, t;
            // The separator train is stored as its pressure and temperature lists and rebuilt
            // through MakeSeparatorTrain on reading; the results follow as a list of zero or one
            // record.
            SeparatorConditions(out p, out t);
            WriteList(s, p); WriteList(s, t);
            ResultBlocks.Write(s, Results == null ? new List<IntPtr>() : new List<IntPtr> { Results.getNativePtr() });
        }
        protected override void ReadParts(WrkByteStreamer s)
        {
            List<double> p = ReadList(s), t = ReadList(s);
            processNetwork.MakeSeparatorTrain(p, t);
            // When no record was written, the loop does nothing and the current OilGasResults is
            // left as it is.
            foreach (IntPtr b in ResultBlocks.Read(s)) m_ResultsWrapper.OilGasResults = new PathToSurfaceResults(b);
        }
    }

    public partial class CCE
    {
        protected override void WriteParts(WrkByteStreamer s)
        {
            // Result records come first, followed by one chunk per path to surface. ReadParts
            // reads one chunk for each entry of m_pathsToSurface, so that list must be as long as
            // it was when the stream was written.
            ResultBlocks.Write(s, calcResults.ConvertAll(r => r.getNativePtr()));
            foreach (PathToSurface pts in m_pathsToSurface)
            {
                byte[] b = new byte[0];
                string err = string.Empty;
                pts.GetFileStream(ref b, ref err);
                s.Write(b);
            }
        }
        protected override void ReadParts(WrkByteStreamer s)
        {
            FreeNativeResources();
            foreach (IntPtr b in ResultBlocks.Read(s)) calcResults.Add(new CCECalcResults(b));
            foreach (PathToSurface pts in m_pathsToSurface)
            {
                string err = string.Empty;
                pts.SetFileStream(s.Read(), ref err);
            }
        }
    }
}

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class IsenthalpicFlash
    {
        /// <summary>
        /// One record is written per stage result, and on reading the native data is released
        /// before the new wrappers are added.
        /// </summary>
        protected override void WriteParts(WrkByteStreamer s) { ResultBlocks.Write(s, stageResults.ConvertAll(r => r.getNativePtr())); }
        protected override void ReadParts(WrkByteStreamer s)
        {
            ReleaseNativeData();
            foreach (IntPtr b in ResultBlocks.Read(s)) stageResults.Add(new IsenthalpicFlashStageResults(b));
        }
    }

    public unsafe partial class PhaseEnvelopeResults
    {
        /// <summary>
        /// Exposes the calculator pointer so that WriteParts can pass it to ResultBlocks.Write.
        /// </summary>
        internal IntPtr Block { get { return (IntPtr)calculator; } }
    }
}

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class LNGPlant
    {
        protected override void WriteParts(WrkByteStreamer s)
        {
            LngRecord r = Rec;
            // Writes five lists, then the results record, then the results flag, which is the
            // order ReadParts reads them in.
            WriteList(s, r.ToLNG); WriteList(s, r.ToLPG); WriteList(s, r.ToFuel); WriteList(s, r.Efficiency); WriteList(s, r.Impurities);
            s.Write(r.Results.ToBytes());
            s.Write(BitConverter.GetBytes(_bHasResults));
        }
        protected override void ReadParts(WrkByteStreamer s)
        {
            LngRecord r = Rec;
            r.ToLNG = ReadList(s); r.ToLPG = ReadList(s); r.ToFuel = ReadList(s); r.Efficiency = ReadList(s); r.Impurities = ReadList(s);
            PvtpRecord.FromBytes(s.Read(), out r.Results);
            // A single stored flag sets both _bHasResults and _bCalculated.
            _bHasResults = _bCalculated = BitConverter.ToBoolean(s.Read(), 0);
        }
    }
}
