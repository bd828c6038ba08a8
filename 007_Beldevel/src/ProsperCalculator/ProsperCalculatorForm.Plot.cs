/*
 * Shows the latest gradient profile in a modal plot window, after first checking that
 * calculator.GradientOut holds at least two points. The window's Paint handler calls DrawProfile,
 * which fits depth to the vertical axis and gives pressure and temperature their own horizontal
 * ranges in the same frame. It then draws pressure as a blue line and temperature as a red one.
 * Resizing the window triggers a full repaint, so the scaling follows the new client size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

namespace ProsperCalculator
{
    public partial class ProsperCalculatorForm
    {
        /// <summary>
        /// Shows the last calculated profile: pressure and temperature against true vertical depth.
        /// </summary>
        protected void Plot()
        {
            List<GradientProfileResult> profile = calculator.GradientOut.profile;
            // A line needs at least two points, so empty and single-point profiles stop here.
            if (profile.Count < 2)
            {
                MessageBox.Show(this, "There is no profile to plot: run the gradient calculation first.", Text);
                return;
            }
            // ShowDialog blocks until the window closes, and only then does the using block
            // dispose it.
            using (Form plot = new Form { Text = Text, ClientSize = new Size(640, 480), StartPosition = FormStartPosition.CenterParent, BackColor = Color.White })
            {
                plot.Paint += (s, e) => DrawProfile(e.Graphics, plot.ClientRectangle, profile);
                // Form does not redraw everything on resize by default, so this forces the plot to
                // rescale instead of painting only the newly exposed strip.
                plot.Resize += (s, e) => plot.Invalidate();
                plot.ShowDialog(this);
            }
        }

        private static void DrawProfile(Graphics g, Rectangle area, List<GradientProfileResult> profile)
        {
            // Leaves 70 px margins on the left and right and 40 px on the top and bottom. For
            // example, a 640x480 client area gives a 500x400 frame at (70,40).
            Rectangle box = new Rectangle(area.Left + 70, area.Top + 40, area.Width - 140, area.Height - 80);
            double dMax = double.MinValue, pMin = double.MaxValue, pMax = double.MinValue, tMin = double.MaxValue, tMax = double.MinValue;
            foreach (GradientProfileResult r in profile)
            {
                dMax = Math.Max(dMax, r.TVD);
                pMin = Math.Min(pMin, r.Pressure); pMax = Math.Max(pMax, r.Pressure);
                tMin = Math.Min(tMin, r.Temperature); tMax = Math.Max(tMax, r.Temperature);
            }
            // Depth is scaled from 0 rather than from the shallowest point. These floors prevent
            // division by zero; a constant temperature of 80 becomes the range 80–81, which puts
            // every point on the left edge.
            if (dMax <= 0) dMax = 1;
            if (pMax <= pMin) pMax = pMin + 1;
            if (tMax <= tMin) tMax = tMin + 1;
            g.DrawRectangle(Pens.Black, box);
            using (Font f = new Font(FontFamily.GenericSansSerif, 8f))
            {
                g.DrawString("Depth 0", f, Brushes.Black, area.Left + 5, box.Top);
                g.DrawString("Depth " + dMax.ToString("0"), f, Brushes.Black, area.Left + 5, box.Bottom - 12);
                g.DrawString("Pressure " + pMin.ToString("0.#") + " - " + pMax.ToString("0.#"), f, Brushes.Blue, box.Left, area.Top + 8);
                g.DrawString("Temperature " + tMin.ToString("0.#") + " - " + tMax.ToString("0.#"), f, Brushes.Red, box.Left, area.Top + 22);
            }
            PointF[] pp = new PointF[profile.Count], tp = new PointF[profile.Count];
            for (int i = 0; i < profile.Count; i++)
            {
                // Depth increases downward. TVD 1500 with dMax 3000 in a 400 px frame lands 200 px
                // below the top.
                float y = box.Top + (float)(profile[i].TVD / dMax * box.Height);
                // The minimum maps to the left edge and the maximum to the right edge,
                // independently for each curve.
                pp[i] = new PointF(box.Left + (float)((profile[i].Pressure - pMin) / (pMax - pMin) * box.Width), y);
                tp[i] = new PointF(box.Left + (float)((profile[i].Temperature - tMin) / (tMax - tMin) * box.Width), y);
            }
            using (Pen bp = new Pen(Color.Blue, 2f)) g.DrawLines(bp, pp);
            using (Pen rp = new Pen(Color.Red, 2f)) g.DrawLines(rp, tp);
        }
    }
}
