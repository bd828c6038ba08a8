/*
 * Assembles the layers of a pump characteristic chart: a frame, a coordinate system created with
 * the source-characteristic defaults, the characteristic itself, text boxes and legend boxes.
 * RefreshCrdMapping must run before Draw so the coordinate areas hold current data ranges and a
 * scaling. Draw then paints frame, coordinates, curves, text and legend in that order, each layer
 * over the previous one.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using ZennoRen.NLib.Common;
#endregion

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// This class contains all data and all methods to draw a Pump Characteristic Chart
	/// </summary>
	//==========================
	internal class PcfPumpCharacteristicCurveChart : PcfBase, ICanvasSheetObject
	{
		//--- data ---
		//------
		private PcfPumpCharacteristic		m_PumpChar;

		private PcfTextBoxSet				m_TextBoxSet;
		private PcfLegendBoxSet				m_LegendBoxSet;
		private FrameSystem					m_FrameSystem;
		private CrdSystem					m_CrdSystem;

		//--- methods ----
		//----------------------------
		public PcfPumpCharacteristicCurveChart(PcfPumpCharacteristic pumpChar)
		{
			m_PumpChar = pumpChar;

			m_TextBoxSet	= new PcfTextBoxSet();
			m_LegendBoxSet  = new PcfLegendBoxSet();
			m_FrameSystem	= new FrameSystem();
			m_CrdSystem		= PcfFormatDef.CreateDefaultCrdSystem(PcfCalculationCase.View_SourceCharacteristic);

			// The pump head axis is set to a fixed length of 80 right after the default coordinate
			// system is created.
			m_CrdSystem.FindPrimaryCrdAx(UnitGroupName.PumpHead).Length = 80.0f;
		}

		public PcfPumpCharacteristic	PumpChar { get { return m_PumpChar; } }

		public PcfTextBoxSet			TextBoxSet { get { return m_TextBoxSet; } }
		public PcfLegendBoxSet			LegendBoxSet { get { return m_LegendBoxSet; } }

		public FrameSystem				FrameSystem { get { return m_FrameSystem; } }
		public CrdSystem				CrdSystem { get { return m_CrdSystem; } }

		//--------------------------
		public Boolean RefreshCrdMapping(ErrorInfo errInfo)
		{
			// Unit settings are applied first so the following range mapping and scaling use the
			// current units.
			this.PumpChar.UnitConfigPumpChar.ApplyUnitSettingsToCrdSystem(this.CrdSystem);
			// Ranges are cleared before mapping so ranges from an earlier refresh cannot widen the
			// new ones.
			foreach(CrdArea crdArea in this.CrdSystem.CrdAreas)
				crdArea.ClearXYDataRange();

			this.PumpChar.LinkObjectsToCrdAreas(this.CrdSystem);
			this.PumpChar.MapObjectDataRangesToCrdAreaXYDataRanges();
			this.PumpChar.InitNoDimFactors(this.CrdSystem);
			
			// Only auto and fixed scaling are handled. Any other mode returns false and records an
			// error only when errInfo is not null.
			if(this.CrdSystem.IsAutoScale)
			{
				if (!this.CrdSystem.InitAutoScale(errInfo))
					return false; // errors already added...
			}
			else if(this.CrdSystem.IsFixScale)
			{
				if (!this.CrdSystem.InitFixScale(errInfo))
					return false; // errors already added...
			}
			else
			{
				if (errInfo != null)
					errInfo.AddError("Processing of AxScalingMode = {0} not supported.", this.CrdSystem.AxScalingMode);
				return false;
			}

			return true;
		}

		//----------------------------
		public void Draw(Graphics gfx)
		{
			// Layers are drawn back to front; each one is skipped when its object is null.
			if(this.FrameSystem != null)
				this.FrameSystem.Draw(gfx);

			if(this.CrdSystem != null)
				this.CrdSystem.Draw(gfx);

			if(this.PumpChar != null)
				this.PumpChar.Draw(gfx);

			if(this.TextBoxSet != null)
				this.TextBoxSet.Draw(gfx);

			if(this.LegendBoxSet != null)
				this.LegendBoxSet.Draw(gfx);
		}

		#region ICanvasSheetObject Members
		// not yet supported
		public void DrawObject(Graphics gfx, object drawObject, Color swapColor) {}
		#endregion
	}
}
