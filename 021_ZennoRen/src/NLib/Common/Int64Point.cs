/*
 * Converts integer polygons to Clipper2 paths, runs one boolean operation and converts the result
 * back. Subject and clip polygons collect in two lists across AddPolygons calls and are never
 * cleared. Each Execute therefore builds a fresh Clipper64 over everything added so far, and
 * repeated calls give the same result unless more polygons are added in between.
 */
using System;
using System.Collections.Generic;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Integer polygon point for the polygon clipper.
    /// </summary>
    internal struct Int64Point
    {
        public long X;
        public long Y;

        public Int64Point(long x, long y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// Polygon clipper on Int64Point polygons; the clipping itself is done by the Clipper2 library.
    /// </summary>
    internal class Clipper
    {
        readonly Clipper2Lib.Paths64 m_Subjects = new Clipper2Lib.Paths64();
        readonly Clipper2Lib.Paths64 m_Clips = new Clipper2Lib.Paths64();

        /// <summary>
        /// Each polygon becomes one path with its points in the same order. The target list is
        /// chosen per call, so subjects and clips may be added in any order.
        /// </summary>
        public void AddPolygons(List<List<Int64Point>> polygons, PolyType polyType)
        {
            foreach (List<Int64Point> polygon in polygons)
            {
                Clipper2Lib.Path64 path = new Clipper2Lib.Path64(polygon.Count);
                foreach (Int64Point p in polygon)
                    path.Add(new Clipper2Lib.Point64(p.X, p.Y));
                (polyType == PolyType.ptSubject ? m_Subjects : m_Clips).Add(path);
            }
        }

        public bool Execute(ClipType clipType, List<List<Int64Point>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            // Cleared first, so a false return leaves solution empty rather than holding an
            // earlier result.
            solution.Clear();
            Clipper2Lib.Clipper64 clipper = new Clipper2Lib.Clipper64();
            clipper.AddSubject(m_Subjects);
            clipper.AddClip(m_Clips);
            Clipper2Lib.Paths64 result = new Clipper2Lib.Paths64();
            // A false return from Clipper2 is passed straight through. On success, each result
            // path becomes one polygon in solution.
            if (!clipper.Execute(ToClipType(clipType), ToFillRule(subjFillType), result))
                return false;
            foreach (Clipper2Lib.Path64 path in result)
            {
                List<Int64Point> polygon = new List<Int64Point>(path.Count);
                foreach (Clipper2Lib.Point64 p in path)
                    polygon.Add(new Int64Point(p.X, p.Y));
                solution.Add(polygon);
            }
            return true;
        }

        /// <summary>
        /// Any clip type not listed here, union included, maps to Union.
        /// </summary>
        static Clipper2Lib.ClipType ToClipType(ClipType clipType)
        {
            switch (clipType)
            {
                case ClipType.ctIntersection: return Clipper2Lib.ClipType.Intersection;
                case ClipType.ctDifference: return Clipper2Lib.ClipType.Difference;
                case ClipType.ctXor: return Clipper2Lib.ClipType.Xor;
                default: return Clipper2Lib.ClipType.Union;
            }
        }

        /// <summary>
        /// Any fill type not listed here maps to NonZero.
        /// </summary>
        static Clipper2Lib.FillRule ToFillRule(PolyFillType fillType)
        {
            switch (fillType)
            {
                case PolyFillType.pftEvenOdd: return Clipper2Lib.FillRule.EvenOdd;
                case PolyFillType.pftPositive: return Clipper2Lib.FillRule.Positive;
                case PolyFillType.pftNegative: return Clipper2Lib.FillRule.Negative;
                default: return Clipper2Lib.FillRule.NonZero;
            }
        }
    }
}
