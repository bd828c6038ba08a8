// Example: a form hosting IPMchart, driven only through the control's own (COM) calls.
// Usage: ZenlaRelExample.exe [zoom|unzoom|remove]
//   zoom   - zooms in 200 % (AspectZoomPercent);  unzoom - zooms in, then ZoomUndo;  remove - RemoveSeries(1)
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenlaRel;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		var chart = new IPMchart { Dock = DockStyle.Fill };
		var form = new Form { Text = "IPMchart example", ClientSize = new Size(640, 480) };
		form.Controls.Add(chart);
		chart.ResizeChart(form.ClientSize.Width, form.ClientSize.Height);

		chart.AddSeries((int)SeriesClasses.Line);
		chart.AddSeries((int)SeriesClasses.Line);
		chart.SeriesItemSetTitle(0, "Oil rate");
		chart.SeriesItemSetTitle(1, "Water rate");
		for (int i = 0; i <= 20; i++)
		{
			chart.SeriesItemAddXY(0, i, 100 * Math.Exp(-i / 10.0), "", Color.Empty);
			chart.SeriesItemAddXY(1, i, 5 + 3 * i, "", Color.Empty);
		}
		chart.SeriesItemLinePointerSetVisible(1, true);
		chart.AxisBottomTitleSetCaption("Time (days)");
		chart.AxisLeftTitleSetCaption("Rate (Sm3/d)");
		chart.HeaderSetVisible(true);
		chart.HeaderTextAdd("Production rates");

		string mode = args.Length > 0 ? args[0] : "";
		form.Shown += (s, e) =>		// acts on the chart once it is on screen
		{
			if (mode == "zoom" || mode == "unzoom") chart.AspectZoomPercent(200);
			if (mode == "unzoom") chart.ZoomUndo();
			if (mode == "remove") chart.RemoveSeries(1);
			Console.WriteLine("series: {0}, bottom axis {1:G4}..{2:G4}, left axis {3:G4}..{4:G4}", chart.GetSeriesCount(),
				chart.AxisBottomGetMinimum(), chart.AxisBottomGetMaximum(), chart.AxisLeftGetMinimum(), chart.AxisLeftGetMaximum());
		};
		Application.Run(form);
	}
}
