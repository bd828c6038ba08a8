using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
/* *********************************
 * Public Class PcfPumpPerformanceChart
 * ********************************* */
	internal class PcfPumpPerformanceChart:PcfBase, IPcfObjectLinkTarget, ICanvasSheetObject, IXmlIO
	{
		public const string XmlRootElementName = "PumpPerformanceChart";

		private bool m_ChangeMade = false;
		private float m_CurZoomFactor = 1;
		private string m_ApplicationInfo = "";
		private PcfPumpCharacteristic m_PumpCharacteristic;
		private PcfTextBoxSet m_TextBoxSet;
		private PcfLegendBoxSet m_LegendBoxSet;
		private PcfPumpCurveSet m_FreeCurveSet;
		private FrameSystem m_FrameSystem;
		private CrdSystem m_CrdSystem;
		public bool ResetCrdSystem = false;

		/* *** Constructor *** */
		public PcfPumpPerformanceChart(string applicationInfo)
		{
            this.ApplicationInfo = applicationInfo;
			m_PumpCharacteristic = new PcfPumpCharacteristic(PcfPumpCharacteristicType.CalculatedCharacteristic, applicationInfo);
			m_TextBoxSet = new PcfTextBoxSet();
			m_LegendBoxSet = new PcfLegendBoxSet();
			m_FreeCurveSet = new PcfPumpCurveSet(PcfPumpCurveSetType.FreeCurveSet, null);
			m_FrameSystem = new FrameSystem();
			m_CrdSystem = new CrdSystem();
		}

		public void ClearChangeMade()
		{
			this.m_ChangeMade = false;
			this.PumpCharacteristic.ClearChangeMade();
		}

		public void SetChangeMade()
		{
			this.m_ChangeMade = true;
		}

		public bool HasChanges
		{
			get { return this.m_ChangeMade; }
		}

		[Persist(IsXmlAttribute=true)]
		public float CurZoomFactor
		{
			get	{ return this.m_CurZoomFactor; }
			set { this.m_CurZoomFactor = value; }
		}

		[Persist(WriteEmptyValue=true)]
		public string ApplicationInfo
		{
			get { return this.m_ApplicationInfo; }
			set
			{
				this.m_ApplicationInfo = value;
                if (this.PumpCharacteristic != null)
				{
					this.PumpCharacteristic.ApplicationInfo = value;
				}
			}
		}


		/* ********************** PcfPumpCharacteristic ********************** */
		[PcfDataTreeNode]
		public PcfPumpCharacteristic PumpCharacteristic
		{
			get { return this.m_PumpCharacteristic; }
		}

		public void SetPumpCharacteristic(PcfPumpCharacteristic pumpChar)
		{
			this.m_PumpCharacteristic = pumpChar;
		}


		/* ********************** PcfTextBoxSet ********************** */
		[PcfDataTreeNode]
		public PcfTextBoxSet TextBoxSet
		{
			get	{	return this.m_TextBoxSet; }
		}

		public void SetTextBoxSet(PcfTextBoxSet textBoxSet)
		{
			if (textBoxSet == null)
			{
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
					"Setting TextBoxSet to null is not allowed by software design."));
			}
			this.m_TextBoxSet = textBoxSet;
		}


		/* ********************** PcfLegendBoxSet ********************** */
		[PcfDataTreeNode]
		public PcfLegendBoxSet LegendBoxSet
		{
			get	{	return this.m_LegendBoxSet; }
		}


		/* ********************** FreeCurveSet ********************** */
		[PcfDataTreeNode]
		public PcfPumpCurveSet FreeCurveSet
		{
			get { return this.m_FreeCurveSet; }
		}

		public void SetFreeCurveSet(PcfPumpCurveSet freeCurveSet)
		{
			this.m_FreeCurveSet = freeCurveSet;
			this.m_FreeCurveSet.ParentPumpChar = null;
		}


		/* ********************** PcfFrameSystem ********************** */
		public FrameSystem FrameSystem
		{
			get	{ return this.m_FrameSystem; }
		}

		public void SetFrameSystem(FrameSystem frameSys)
		{
			this.m_FrameSystem = frameSys;
		}


		/* ********************** PcfCrdSystem ********************** */
		public CrdSystem CrdSystem
		{
			get { return this.m_CrdSystem; }
		}

		public void SetCrdSystem(CrdSystem crdSystem)
		{
			if (crdSystem == null)
			{
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
					"Setting CrdSystem to null is not allowed by software design."));
			}
			this.m_CrdSystem = crdSystem;
		}

		/* ********************** */
		/* *** Public Methods *** */
		/* ********************** */

		/* ******************** IPfcObject Implementation ******************** */

		public override string ObjectName
		{
			get { return string.Format("Pump Performance Chart"); }
		}

		public override PcfObjectCategory ObjectCategory
		{
			get { return PcfObjectCategory.Ppc; }
		}

		public override PcfObjectIdentity GetObjectIdentity()
		{
			return new PcfObjectIdentity(PcfObjectCategory.Ppc);
		}


		/* **************** IPcfObjectLinkTarget Implementation **************** */

		public PcfObjectLink GetObjectLink()
		{
			return new PcfObjectLink(PcfObjectLinkType.Ppc, GetObjectIdentity());
		}

		public DisplayPropertiesSymbol GetLegendBoxItemDisplayPropSymbol()
		{
			// Es existiert kein spezif. GetDisplayPropSymbol für GroupOfObjects
			// -> DisplayPropertiesSymbol.m_symButton wird nicht separat dargestellt (im Vergleich zu den anderen Objekten in "PcfObjectLink.DrawObjectLink"
			DisplayPropertiesSymbol displayPropSymbol = null;
			return displayPropSymbol;
		}


		/* ************************ Object Filling and Processing ************************ */

		/// <summary>
		/// Verifies all object links for text boxes and legend boxes. This method must be called after
		/// import of curve points from MD3. The function goal is to find all object links in text and legend boxes.
		/// </summary>
		public void VerifyAllObjectLinks()
		{
			foreach (PcfTextBox textBox in this.TextBoxSet.TextBoxes)
			{
				this.VerifyObjectLink(textBox);
			}

			foreach (PcfLegendBox legendBox in this.LegendBoxSet.LegendBoxes)
			{
				this.VerifyObjectLink(legendBox);
			}
		}

		/// <summary>
		/// Verifies if the ObjectLink of object impl. by IPcfObjectLinkSource is existing and set the Visible-prop.
		/// If the link can not be found any more the link is set to null and visibility to true.
		/// </summary>
		/// <param name="objectLinkSource"></param>
		public void VerifyObjectLink(IPcfObjectLinkSource objectLinkSource)
		{
			if (objectLinkSource is PcfLegendBox)
			{
				foreach (PcfLegendBoxItem legendBoxItem in (objectLinkSource as PcfLegendBox).LegendBoxItems)
				{
					this.VerifyObjectLink(legendBoxItem);
				}
			}

			// Runs after the item recursion, so a legend box's own link is checked only once its
			// items have been checked. A missing link or a link back to this chart needs no lookup
			// and is always shown.
			if (objectLinkSource.ObjectLink == null ||
				objectLinkSource.ObjectLink.LinkType == PcfObjectLinkType.Ppc)
			{
				objectLinkSource.Visible = true;
				return;
			}

			// The sources are searched in this order: operating ranges, characteristic curve sets,
			// iso-efficiency curves, system curves, specific points. The first set that reports a
			// match ends the search.
			foreach (PcfOpRangeSet opRangeSet in this.PumpCharacteristic.CharOpRangeSets)
			{
				if (opRangeSet.OpRanges.VerifyObjectLink(objectLinkSource))
				{
					return;
				}
			}

			foreach (PcfPumpCurveSet curveSet in this.PumpCharacteristic.CharCurveSets)
			{
				if (curveSet.PumpCurves.VerifyObjectLink(objectLinkSource))
				{
					return;
				}
			}

			if (this.PumpCharacteristic.IsoEtaCurveSet.PumpCurves.VerifyObjectLink(objectLinkSource))
			{
				return;
			}

			if (this.PumpCharacteristic.SystemCurveSet.PumpCurves.VerifyObjectLink(objectLinkSource))
			{
				return;
			}

			if (this.PumpCharacteristic.CharSpecificPoints.VerifyObjectLink(objectLinkSource))
			{
				return;
			}

			// when reaching this point the object link could not be found
			objectLinkSource.ObjectLink = objectLinkSource is PcfLegendBoxItem ? null : this.GetObjectLink();
			objectLinkSource.Visible = true;
		}

		/* ************************ Object Finding ************************ */

		public bool FindObjectFromXY(PcfObjectCategory objectCategory, float worldPosX, float worldPosY, ObjectSelector objSelector)
		{
			// PumpCharacteristic must not be included in FoundObjects
			if (this.PumpCharacteristic.FindObjectFromXY(objectCategory, worldPosX, worldPosY, objSelector))
			{
				return true;
			}

			if (objectCategory == PcfObjectCategory.TextBox)
			{
				// When objects are already selected, a sizing handle of a selected object takes
				// precedence over a body hit. The selection collapses to that one object, and the
				// handle number is stored one-based, so handle index 0 becomes 1.
				if (objSelector.IsSelection)
				{
					// Assumes every selected object is a text box while this category is active.
					// Any other type in the selection would throw an invalid cast here.
					foreach (PcfTextBox textBox in objSelector.SelectedObjects)
					{
						int handlerNumber = 0;
						if (textBox.GetSizingHandlesWorld().FindFromXY(worldPosX, worldPosY, ref handlerNumber))
						{
							// clear sel. stack (desect all selected objects) and select only this text box
							objSelector.ClearSelection(false);
							objSelector.Add(textBox, true);
							objSelector.FoundObjects.Add(textBox);
							objSelector.SizingHandleNumber = handlerNumber + 1;
							objSelector.SizingPolygonWorld = textBox.GetSizingPolygonWorld();

							return true;
						}
					}
				}

				foreach (PcfTextBox textBox in this.TextBoxSet.TextBoxes)
				{
					// found object must be last one in list, because the last object is drawn on top
					if (textBox.FindFromXY(worldPosX, worldPosY))
					{
						objSelector.FoundObjects.Add(textBox);
						this.TextBoxSet.TextBoxes.MoveToEnd(textBox);

						return true;
					}
				}
			}
			else if (objectCategory == PcfObjectCategory.LegendBox)
			{
				if (objSelector.IsSelection)
				{
					foreach (PcfLegendBox legendBox in objSelector.SelectedObjects)
					{
						int handlerNumber = 0;
						if (legendBox.GetSizingHandlesWorld().FindFromXY(worldPosX, worldPosY, ref handlerNumber))
						{
							// clear sel. stack (desect all selected objects) and select only this legend box
							objSelector.ClearSelection(false);
							objSelector.Add(legendBox, true);
							objSelector.FoundObjects.Add(legendBox);
							objSelector.SizingHandleNumber = handlerNumber + 1;
							objSelector.SizingPolygonWorld = legendBox.GetSizingPolygonWorld();

							return true;
						}
					}
				}

				foreach (PcfLegendBox legendBox in this.LegendBoxSet.LegendBoxes)
				{
					// found object must be last one in list, because the last object is drawn on top
					if (legendBox.FindFromXY(worldPosX, worldPosY))
					{
						objSelector.FoundObjects.Add(legendBox);
						this.LegendBoxSet.LegendBoxes.MoveToEnd(legendBox);

						// Botton item find is not supported. Like the other items after the first found is returned
						// after the break -> possible search function enhancement (like for text box items)

						return true;
					}
				}
			}
			else if (objectCategory == PcfObjectCategory.FreeCurve)
			{
				foreach (PcfPumpCurve freeCurve in this.FreeCurveSet.PumpCurves)
				{
					// Free curves and their points take the first hit in list order. They are not
					// moved to the end of the list.
					if (freeCurve.FindFromXY(worldPosX, worldPosY))
					{
						objSelector.FoundObjects.Add(freeCurve);

						return true;
					}
				}
			}
			else if (objectCategory == PcfObjectCategory.FreeCurvePoint)
			{
				PcfEditPumpCurvePoint editPumpCurvePoint = null;
				foreach (PcfPumpCurve freeCurve in this.FreeCurveSet.PumpCurves)
				{
					editPumpCurvePoint = freeCurve.FindEditPumpCurvePointFromXY(worldPosX, worldPosY);
					if (editPumpCurvePoint != null)
					{
						objSelector.FoundObjects.Add(editPumpCurvePoint);

						return true;
					}
				}
			}
			else if (objectCategory == PcfObjectCategory.FrameItem)
			{
				if (objSelector.IsSelection)
				{
					foreach (FrameItem frameItem in objSelector.SelectedObjects)
					{
						int handlerNumber = 0;
						if (frameItem.GetSizingHandlesWorld().FindFromXY(worldPosX, worldPosY, ref handlerNumber))
						{
							// clear sel. stack (desect all selected objects) and select only this frame item
							objSelector.ClearSelection(false);
							objSelector.Add(frameItem, true);
							objSelector.FoundObjects.Add(frameItem);
							objSelector.SizingHandleNumber = handlerNumber + 1;
							objSelector.SizingPolygonWorld = frameItem.GetSizingPolygonWorld();

							return true;
						}
					}
				}

				foreach (FrameItem frameItem in this.FrameSystem.FrameItems)
				{
					// found object must be last one in list, because the last object is drawn on top
					if (frameItem.FindFromXY(worldPosX, worldPosY))
					{
						objSelector.FoundObjects.Add(frameItem);
						this.FrameSystem.FrameItems.MoveToEnd(frameItem);

						return true;
					}
				}
			}

			return false;
		}

		public bool FindObjectFromBox(PcfObjectCategory objectCategory, RectangleWorld rectWorld, ObjectSelector objSelector)
		{
			if (this.PumpCharacteristic.FindObjectFromBox(objectCategory, rectWorld, objSelector))
			{
				return true;
			}

			if (objectCategory == PcfObjectCategory.TextBox)
			{
				foreach (PcfTextBox textBox in this.TextBoxSet.TextBoxes)
				{
					if (textBox.FindFromBox(rectWorld))
					{
						objSelector.FoundObjects.Add(textBox);
					}
				}
			}
			else if (objectCategory == PcfObjectCategory.LegendBox)
			{
				foreach (PcfLegendBox legendBox in this.LegendBoxSet.LegendBoxes)
				{
					if (legendBox.FindFromBox(rectWorld))
					{
						objSelector.FoundObjects.Add(legendBox);
					}
				}
			}
			else if (objectCategory == PcfObjectCategory.FreeCurve)
			{
				foreach (PcfPumpCurve freeCurve in this.FreeCurveSet.PumpCurves)
				{
					if (freeCurve.FindFromBox(rectWorld))
					{
						objSelector.FoundObjects.Add(freeCurve);
					}
				}
			}
			else if (objectCategory == PcfObjectCategory.FreeCurvePoint)
			{
				// Only the first free curve that returns a non-null list contributes points,
				// because of the break below. Box-selected points therefore never span several
				// curves.
				List<PcfEditPumpCurvePoint> editPumpCurvePoints = null;
				foreach (PcfPumpCurve freeCurve in this.FreeCurveSet.PumpCurves)
				{
					editPumpCurvePoints = freeCurve.FindEditPumpCurvePointsFromBox(rectWorld);
					if (editPumpCurvePoints != null)
					{
						foreach (PcfEditPumpCurvePoint editPumpCurvePoint in editPumpCurvePoints)
						{
							objSelector.FoundObjects.Add(editPumpCurvePoint);
						}
						break;
					}
				}
			}
			else if (objectCategory == PcfObjectCategory.FrameItem)
			{
				foreach (FrameItem frameItem in this.FrameSystem.FrameItems)
				{
					if (frameItem.FindFromBox(rectWorld))
					{
						objSelector.FoundObjects.Add(frameItem);
					}
				}
			}

			// The result also counts objects that were already in FoundObjects before this call,
			// because the list is not cleared here. SelectAllObjects clears it first.
			return (objSelector.FoundObjects.Count > 0);
		}

		public bool SelectAllObjects(PcfObjectCategory objectCategory, ObjectSelector objSelector)
		{
			if (this.PumpCharacteristic.SelectAllObjects(objectCategory, objSelector))
			{
				return true;
			}

			// This runs only after the characteristic has declined the category. Categories not
			// listed below therefore leave FoundObjects empty and return false.
			objSelector.FoundObjects.Clear();

			// corresponding object lists are added
			if (objectCategory == PcfObjectCategory.FreeCurve)
			{
				objSelector.AddListItemsToFoundObjects<PcfPumpCurve>(this.FreeCurveSet.PumpCurves);
			}
			else if (objectCategory == PcfObjectCategory.TextBox)
			{
				objSelector.AddListItemsToFoundObjects<PcfTextBox>(this.TextBoxSet.TextBoxes);
			}
			else if (objectCategory == PcfObjectCategory.FrameItem)
			{
				objSelector.AddListItemsToFoundObjects<FrameItem>(this.FrameSystem.FrameItems);
			}
			else if (objectCategory == PcfObjectCategory.LegendBox)
			{
				objSelector.AddListItemsToFoundObjects<PcfLegendBox>(this.LegendBoxSet.LegendBoxes);
			}

			return (objSelector.FoundObjects.Count > 0);
		}

		public void ShiftObject(object shiftObject, float worldShiftX, float worldShiftY)
		{
			if (shiftObject is PcfPumpCurve)
			{
				(shiftObject as PcfPumpCurve).ShiftBaseUnitVal_ByWorldVal(worldShiftX, worldShiftY);
			}
			else if (shiftObject is TextBase)
			{
				// TextBox, Note
				(shiftObject as TextBase).Shift(worldShiftX, worldShiftY);
			}
			else if (shiftObject is PcfLegendBox)
			{
				(shiftObject as PcfLegendBox).Shift(worldShiftX, worldShiftY);
			}
			else if (shiftObject is FrameItem)
			{
				// Rectangle, Ellipse, InclinedRectangle and SuperRectangle
				(shiftObject as FrameItem).Shift(worldShiftX, worldShiftY);
			}
		}


		public void ShiftFreeCurvePoints(ObjectSelector objectSelector, float worldShiftX, float worldShiftY)
		{
			// The first selected point decides whether the move is allowed at all. If it is
			// locked, no selected point moves, even points that are not locked.
			PcfEditPumpCurvePoint editPumpCurvePoint = objectSelector.FirstSelectedObject as PcfEditPumpCurvePoint;
			if (editPumpCurvePoint == null)
			{
				return;
			}
			
			if (editPumpCurvePoint.IsPositionLocked)
			{
				return;
			}

			// Every selected object is cast to an edit point. The refit below uses only the parent
			// curve of the first point, so a multi-curve selection would refit just that curve.
			foreach (PcfEditPumpCurvePoint epcp in objectSelector.SelectedObjects)
			{
				epcp.ShiftBaseUnitVal_ByWorldVal(worldShiftX, worldShiftY);
			}

            // Curve-Fitting must be refreshed, because values of the curve may change
            PcfPumpCurve parentPumpCurve = editPumpCurvePoint.ParentPumpCurve;

			// Re-sorting is needed because a shifted point can pass its neighbour in X. Without
			// it, an ascending-X curve would be fitted on points that are out of order.
			if (parentPumpCurve.DataSort == DataSort.XValueAsc)
			{
				parentPumpCurve.XYCurve.CurvePoints.SortByX(true);
			}

			// delete and refit from existing XY curve points
			PcfPumpCurveFitMethod fitMethod = parentPumpCurve.CurveFitting.FitMethod;
			int polynomDegree = parentPumpCurve.CurveFitting.PolynomDegree;

			parentPumpCurve.CurveFitting.Clear();
			parentPumpCurve.CurveFitting.FitMethod = fitMethod;
			parentPumpCurve.CurveFitting.PolynomDegree = polynomDegree;
			
			// Display properties are rebuilt only when the refit succeeds. On failure the fitting
			// stays cleared.
			if (parentPumpCurve.CurveFitting.RefreshFromPumpCurve(parentPumpCurve.CurveFitting.FitMethod, null))
			{
				parentPumpCurve.CurveFitting.SetDisplayProperties(parentPumpCurve.CreateFitCurveDisplayPropFromXYCurve(), null);
			}
		}

		public void ShowHiddenObjects(bool showHidden)
		{
			this.PumpCharacteristic.ShowHiddenObjects(showHidden);
			this.TextBoxSet.ShowHiddenObjects(showHidden);
			this.FreeCurveSet.ShowHiddenObjects(showHidden);
		}

		/* ************************ Object Drawing ************************ */

		public void Draw(Graphics gfx)
		{
			if (this.FrameSystem != null)
			{
				this.FrameSystem.Draw(gfx);
			}

			if (this.CrdSystem != null)
			{
				this.CrdSystem.Draw(gfx);
			}

			// order is important
			if (this.PumpCharacteristic != null)
			{
				this.PumpCharacteristic.Draw(gfx);
			}
			if (this.FreeCurveSet != null)
			{
				this.FreeCurveSet.Draw(gfx);
			}
			if (this.TextBoxSet != null)
			{
				this.TextBoxSet.Draw(gfx);
			}
			if (this.LegendBoxSet != null)
			{
				this.LegendBoxSet.Draw(gfx);
			}
		}

		public void DrawObject(Graphics gfx, object drawObject, Color foreColor)
		{
			if (drawObject is PcfPumpCurveSet)
			{
				(drawObject as PcfPumpCurveSet).Draw(gfx, foreColor);
			}
			else if (drawObject is PcfPumpCurve)
			{
				(drawObject as PcfPumpCurve).Draw(gfx, foreColor);
			}
			else if (drawObject is PcfPumpSpecificPoint)
			{
				(drawObject as PcfPumpSpecificPoint).Draw(gfx, foreColor);
			}
			else if (drawObject is PcfOpRange)
			{
				(drawObject as PcfOpRange).Draw(gfx, foreColor);
			}
			else if (drawObject is PcfOpRangeSet)
			{
				(drawObject as PcfOpRangeSet).Draw(gfx, foreColor);
			}
			else if (drawObject is TextBase)
			{
				// Text Box and Notes on performance chart
				(drawObject as TextBase).Draw(gfx, foreColor);
			}
			else if (drawObject is PcfLegendBox)
			{
				(drawObject as PcfLegendBox).Draw(gfx, foreColor);
			}
			else if (drawObject is FrameItem)
			{
				// Rectangle, Ellipse, InclinedRectangle and SuperRectangle
				(drawObject as FrameItem).Draw(gfx, foreColor);
			}
			else if (drawObject is PcfEditPumpCurvePoint)
			{
				(drawObject as PcfEditPumpCurvePoint).Draw(gfx, foreColor);
			}
		}

		/* ************************ Object Sizing ************************ */

		public void ResizeObject(object resizeObject, XYPolygon polygonWorld)
		{
			if (resizeObject is TextBase)
			{
				// Text Box and Notes on performance chart
				(resizeObject as TextBase).Resize(polygonWorld);
			}
			else if (resizeObject is PcfLegendBox)
			{
				(resizeObject as PcfLegendBox).Resize(polygonWorld.GetRectangleWorld());
			}
			else if (resizeObject is FrameItem)
			{
				// Rectangle, Ellipse, InclinedRectangle and SuperRectangle
				(resizeObject as FrameItem).Resize(polygonWorld.GetRectangleWorld());
			}
		}

		/* ************************ Mapping and Object replication ************************ */

		public bool RefreshCrdMapping(UnitConfig appliedUnitConfig, ErrorInfo errInfo)
		{
			// Apply unit settings always
			appliedUnitConfig.ApplyUnitSettingsToCrdSystem(this.CrdSystem);

			/* *** Crd-Mapping *** */
            // ClearXYDataRanges must be called before PumpCharacteristic.LinkObjectsToCrdAreas and PcfPumpCurveSet.LinkToCrdAreas

            foreach (CrdArea crdArea in this.CrdSystem.CrdAreas)
			{
				// Each area's range is cleared because linking adds data into it. Without the
				// reset, ranges from the previous refresh would stay in the scaling.
				crdArea.ClearXYDataRange();
			}

			this.PumpCharacteristic.LinkObjectsToCrdAreas(this.CrdSystem);
			this.PumpCharacteristic.MapObjectDataRangesToCrdAreaXYDataRanges();

			this.FreeCurveSet.LinkToCrdAreas(this.CrdSystem);
			
            /* *** Init NoDimFactor's *** */
			// - corresponding CrdAreas must be initialized, so that CrdArea.GetNoDimFactorXWorld() and
			//	 CrdArea.GetNoDimFactorYWorld() can be executed (called in whithin PumpCurveSet.RefreshCurveAxisObject())
			// - to init NoDimFactor's CrdArea.CrdAreaType must already be initialized, this happens in CrdSystem.LinkObjectsToCrdAreas
			this.PumpCharacteristic.InitNoDimFactors(this.CrdSystem);
			
			/* *** Init AutoScale/ FixScale *** */
			if (this.CrdSystem.IsAutoScale)
			{
				if (!this.CrdSystem.InitAutoScale(errInfo))
				{
					return false;
				}
			}
			else if (this.CrdSystem.IsFixScale)
			{
				if (!this.CrdSystem.InitFixScale(errInfo))
				{
					return false;
				}
			}
			else
			{
                if (errInfo != null)
				{
					errInfo.AddError("Processing of AxScalingMode = {0} not supported.", this.CrdSystem.AxScalingMode);
				}
				return false;
			}

			/* *** Init TextBox and LegendBox positions *** */
			this.TextBoxSet.SetAllTextBoxPositions(this);
			this.LegendBoxSet.SetAllLegendBoxPositions(this);
			
			return true;
		}

		/* ************************ formatting ************************ */

		/// <summary>
		/// Formatting overwrites all settings from 'formatDef' higher priority than 'PcfBase'-properties.
		/// </summary>
		/// <param name="formatDef">PcfFormatDef-object where to apply format from</param>
		public void ApplyFormatDef(PcfFormatDef formatDef, PcfDataTree dataTree)
		{
			/* *** basic settings (clone all needed objects) *** */
			if (formatDef.FrameSystem != null)
			{
				// The template systems are cloned, so later edits to the chart never change the
				// format definition. A null system in the template keeps the current one.
				this.m_FrameSystem = formatDef.FrameSystem.CloneObjectGraph();
			}

			if (formatDef.CrdSystem != null)
			{
				this.m_CrdSystem = formatDef.CrdSystem.CloneObjectGraph();
			}

			/* *** apply format values from PcfPumpCurve *** */
			// set specific points
			foreach (PcfPumpSpecificPoint specificPoint in this.PumpCharacteristic.CharSpecificPoints)
			{
				// Specific points are formatted with index 0 and no curve type. Curves and
				// operating ranges pass their own set number.
				formatDef.ApplyFormat_SpecificPoint(specificPoint, 0, PcfPumpCurveType.None);
			}

			// characteristics
			foreach  (PcfPumpCurveSet pcSet in this.PumpCharacteristic.CharCurveSets)
			{
				foreach (PcfPumpCurve pc in pcSet.PumpCurves)
				{
					formatDef.ApplyFormat_PumpCurve(pc, pcSet.CurveSetNo);
				}
			}

			// isolines
			foreach (PcfPumpCurve pc in this.PumpCharacteristic.IsoEtaCurveSet.PumpCurves)
			{
				formatDef.ApplyFormat_PumpCurve(pc, this.PumpCharacteristic.IsoEtaCurveSet.CurveSetNo);
			}

			//system curves
			foreach (PcfPumpCurve pc in this.PumpCharacteristic.SystemCurveSet.PumpCurves)
			{
				formatDef.ApplyFormat_PumpCurve(pc, this.PumpCharacteristic.SystemCurveSet.CurveSetNo);
			}

			/* *** apply format values from PcfOpRange *** */
			foreach (PcfOpRangeSet opRangeSet in this.PumpCharacteristic.CharOpRangeSets)
			{
				foreach (PcfOpRange opRange in opRangeSet.OpRanges)
				{
					formatDef.ApplyFormat_OpRange(opRange, opRangeSet.OpRangeSetNo);
				}
			}

            /* *** Apply format values from TextBox *** */
			this.TextBoxSet.DeleteAllLinkedTextBoxes();
			/* *Add new by format definition loaded text boxes* */
			foreach (PcfTextBox textBox in formatDef.FormatTextBoxes)
			{
                PcfDataTreeNode dataTreeNode = textBox.IsObjectLink ?
                    dataTree.FindDataTreeNode(textBox.ObjectLink) : null;

                if (dataTreeNode != null)
				{
					this.TextBoxSet.TextBoxes.Add(textBox);
				}
			}
			
			/* *** Add new by format definition loaded legend boxes *** */
			this.LegendBoxSet.DeleteAllLinkedLegendBoxes();
			// Legend boxes are added without any link check. The symbol pass below updates their
			// items' links.
			foreach (PcfLegendBox legendBox in formatDef.FormatLegendBoxes)
			{
				// consider entire legend box without items
				this.LegendBoxSet.LegendBoxes.Add(legendBox);
			}

			// unique for LegendBoxItems -> set the symbols (includes update of ObjectLink)
			this.LegendBoxSet.SetAllLegendBoxItemSymbols(this);
		}
 
		/* ************************ Xml File Import and Export ************************ */

		/// <summary>
		/// Write the Xml-file.
		/// </summary>
		/// <param name="xElement">XmlElement</param>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Attribute-level properties such as CurZoomFactor and ApplicationInfo are written
				// first. Child element names must match those read back in FromXml.
				XmlLib.WriteObjectToXmlElement(this, xElement);
				this.PumpCharacteristic.ToXml(XmlLib.AddChildElement(xElement, "PumpCharacteristic"));
				
				this.TextBoxSet.ToXml(XmlLib.AddChildElement(xElement, "TextBoxSet"));
				this.LegendBoxSet.ToXml(XmlLib.AddChildElement(xElement, "LegendBoxSet"));
				this.FreeCurveSet.ToXml(XmlLib.AddChildElement(xElement, "FreeCurveSet"));
                this.FrameSystem.ToXml(XmlLib.AddChildElement(xElement, "FrameSystem"));
				this.CrdSystem.ToXml(XmlLib.AddChildElement(xElement, "CrdSystem"));
			}
			catch (PcfPumpException)
			{
				// Library exceptions pass through unchanged, and any other exception is wrapped so
				// that callers see only PcfPumpException.
				throw;
			}
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}

		/// <summary>
		/// Read the Xml-file.
		/// </summary>
		/// <param name="xElement">XmlElement</param>
		public void FromXml(XmlElement xElement)
		{
			// A null element leaves the chart unchanged and raises no error.
			if (xElement == null) { return; }

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				
				// this is the first possibility to set the field ApplicationInfo
				if (this.ApplicationInfo.Length == 0)
				{
					this.ApplicationInfo = PcfSystem.ApplicationInfo;
				}

				this.PumpCharacteristic.FromXml(XmlLib.GetChildElement(xElement, "PumpCharacteristic"));

				this.TextBoxSet.FromXml(XmlLib.GetChildElement(xElement, "TextBoxSet"));
				this.LegendBoxSet.FromXml(XmlLib.GetChildElement(xElement, "LegendBoxSet"));
				this.FreeCurveSet.FromXml(XmlLib.GetChildElement(xElement, "FreeCurveSet"));
				this.FrameSystem.FromXml(XmlLib.GetChildElement(xElement, "FrameSystem"));
				this.CrdSystem.FromXml(XmlLib.GetChildElement(xElement, "CrdSystem"));

				// after all object are internal read from file, the IPcfObjectLinkSource-objects must be updated
				this.VerifyAllObjectLinks();
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}
	}


}
