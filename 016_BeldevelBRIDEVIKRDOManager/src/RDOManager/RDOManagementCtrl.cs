/*
 * Hosts an editing surface where resolve data objects are placed, named, moved, connected and
 * deleted, with a log pane below it. Setup must run first. It fills the icon tables and the list
 * of addable types, and it stores the object model that every later handler reads and changes.
 * Items keep their positions as fractions of the panel size, so hit-testing, painting and the
 * mouse handlers all convert through the panel's current client rectangle. Left clicks are held
 * back by a timer so that a double-click can turn the click into an edit, and press-drag-release
 * in move or connect mode draws XOR rubber bands and frames before the model changes. Toolbar and
 * context-menu handlers switch the edit mode, save or load the model as bytes, and pass file and
 * clipboard work to the selected item's data object.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Beldevel.BRIDEVIK.ResolveObj;

#endregion

namespace RDOManager
{
    /// <summary>
    /// User control with which resolve data objects may be specified.
    /// </summary>
    public class RDOManagementCtrl : System.Windows.Forms.UserControl
    {
        #region Members

        /// <summary>
        /// Display settings
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, System.Drawing.Image> bitmapList;
        /// <summary>
        /// Maps each category key to its own UserType-to-image table; tsbNewObject_Click walks it
        /// to build the two-level add menu, while bitmapList holds the same images flattened for
        /// lookup during painting.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Drawing.Image>> hierBitmapList;

        /// <summary>
        /// Aggregate of every category's types, keyed by CLR Type; the paint handler looks up an
        /// item's DataObject type here and skips the item when it is absent.
        /// </summary>
        protected Beldevel.BRIDEVIK.RDOManager.RDOTypeList TypeList;
        protected Beldevel.BRIDEVIK.RDOManager.RDOTypeListCollection TypeListCollection;
        /// <summary>
        /// The model being edited: items are keyed by VarName and connections refer to items by
        /// name, so a rename must update both.
        /// </summary>
        protected Beldevel.BRIDEVIK.RDOManager.RDOManagement ObjectData;
        /// <summary>
        /// Addable types in TypeList enumeration order; objectType is an index into this list.
        /// </summary>
        protected List<Beldevel.BRIDEVIK.RDOManager.RDOType> availableObjects;

        /// <summary>
        /// Set by MouseDoubleClick while the click timer runs; the timer then edits instead of
        /// adding or deleting, and clears the flag.
        /// </summary>
        private bool skipClick;
        /// <summary>
        /// Approximate milliseconds since the last left click, advanced by 100 on each timer tick.
        /// </summary>
        private int clickTimerCount;
        /// <summary>
        /// Left-click arguments saved for the timer, which replays them once the double-click
        /// window has passed; right clicks also overwrite this field.
        /// </summary>
        private MouseEventArgs clickEvent;
        private Beldevel.BRIDEVIK.RDOManager.RDOResolveContextData ctx;
        /// <summary>
        /// False while the click timer runs, so further left clicks are ignored until the timer
        /// finishes.
        /// </summary>
        private bool clickReady = true;
        /// <summary>
        /// Scales the base icon size of 25 pixels; 25 * 1.5 = 37.5, which itemSize truncates to 37.
        /// </summary>
        private double widthRatio = 1.5;
        /// <summary>
        /// Used both for item labels and for the height of the rename box, so the two line up.
        /// </summary>
        private Font dispFont = new Font(FontFamily.GenericSerif, 8, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
        private EditMode editMode;

        /// <summary>
        /// Index into availableObjects chosen from the add menu; -1 means no type has been chosen,
        /// and addObject then does nothing in add mode.
        /// </summary>
        private int objectType = -1;
        /// <summary>
        /// Screen coordinates of the drag start, because the reversible drawing calls work in
        /// screen space.
        /// </summary>
        private Point dragStart;
        /// <summary>
        /// End of the rubber-band line currently on screen; X == -1 marks that no line has been
        /// drawn yet, so there is nothing to erase.
        /// </summary>
        private Point prevLoc;
        /// <summary>
        /// True only between a MouseDown that found an item in move or connect mode and the next
        /// MouseUp.
        /// </summary>
        private bool dragging;
        private bool gridDisplay = true;
        /// <summary>
        /// Grid divisions per axis; one step is 1/30 of the panel in each direction.
        /// </summary>
        private int gridSize = 30;
        /// <summary>
        /// Item under the mouse when the drag began: the source of a new connection, or the item
        /// repositioned in move mode.
        /// </summary>
        private Beldevel.BRIDEVIK.RDOManager.RDOItem converterFrom;
        /// <summary>
        /// Item last targeted by a right-click or just added; the rename box and the context-menu
        /// actions work on it.
        /// </summary>
        private Beldevel.BRIDEVIK.RDOManager.RDOItem converterTo;
        /// <summary>
        /// Candidate targets for the current connect drag, each with the port names it accepts from
        /// converterFrom; filled on MouseDown and used for the XOR frames and the drop check.
        /// </summary>
        private RdoOptionsMap convertFrom = new RdoOptionsMap();
        /// <summary>
        /// Writes log lines into rtxLog; appendLog forwards to it.
        /// </summary>
        private LogWriter logWriter;

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// InitializeComponent must run before the rest, because the log writer needs rtxLog and
        /// uiReset sets the toolbar buttons and the panel cursor.
        /// </summary>
        public RDOManagementCtrl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            bitmapList = new Dictionary<string, Image>();
            hierBitmapList = new Dictionary<string, Dictionary<string, Image>>();
            availableObjects = new List<Beldevel.BRIDEVIK.RDOManager.RDOType>();
            objectType = -1;

            // Setup the log
            logWriter = new LogWriter(rtxLog);

            // Reset UI
            uiReset();
        }

        /// <summary>
        /// Must be called once before the control is used, because painting and the mouse handlers
        /// read ObjectData, TypeList and ctx. A second call would add the same keys to bitmapList
        /// and hierBitmapList again, and Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void Setup(Beldevel.BRIDEVIK.RDOManager.RDOManagement objectData, Beldevel.BRIDEVIK.RDOManager.RDOTypeListCollection typeList, Beldevel.BRIDEVIK.RDOManager.RDOResolveContextData _ctx)
        {
            ObjectData = objectData;
            TypeListCollection = typeList;
            TypeList = typeList.AggregateTypeList();
            ctx = _ctx;

            // Setup menu and store bitmaps
            int maxWidth = 0;
            int maxHeight = 0;
            foreach (KeyValuePair<string, Beldevel.BRIDEVIK.RDOManager.RDOTypeList> kvp in TypeListCollection)
            {
                Dictionary<string, Image> categoryBitmapList = new Dictionary<string, Image>();

                // Initialize the bitmaps and add to the list
                foreach (KeyValuePair<Type, Beldevel.BRIDEVIK.RDOManager.RDOType> kvp2 in kvp.Value)
                {
                    // Fallback icon, kept when the type cannot be created, is not a RslvDataObj,
                    // or GetHBitmap throws; the empty catch below swallows those failures.
                    Image bitmap = Resources.Resources.ResourceImage5;
                    try
                    {
                        // How easier this would be if
                        // the bitmap was a dynamic parameter.
                        object o = Activator.CreateInstance(kvp2.Value.ObjectType);

                        // Only RslvDataObj instances supply an icon. The instance exists just to
                        // read its bitmap and is disposed right after when it implements
                        // IDisposable.
                        RslvDataObj rdo = o as RslvDataObj;
                        if (rdo != null)
                        {
                            rdo.GetHBitmap();
                            bitmap = Image.FromHbitmap(rdo.GetHBitmap());
                        }
                        IDisposable d = rdo as IDisposable;
                        if (d != null)
                        {
                            d.Dispose();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Keyed by UserType; this Add sits outside the try, so two types with the same
                    // UserType in one category make Setup throw.
                    categoryBitmapList.Add(kvp2.Value.UserType, bitmap);

                    // Find largest height and width
                    maxWidth = Math.Max(maxWidth, bitmap.Width);
                    maxHeight = Math.Max(maxHeight, bitmap.Height);
                }

                // Build a list for a flat dictionary
                foreach (KeyValuePair<string, Image> kvp2 in categoryBitmapList)
                {
                    // The flat table also needs UserType to be unique across all categories, or
                    // this Add throws.
                    bitmapList.Add(kvp2.Key, kvp2.Value);
                }

                // Store the hierarchical dictionary
                hierBitmapList.Add(kvp.Key, categoryBitmapList);
            }

            // Build a list of objects that may be added to the workspace
            foreach (KeyValuePair<Type, Beldevel.BRIDEVIK.RDOManager.RDOType> kvp in TypeList)
            {
                // The order of this list is the order in which objectType indexes types.
                availableObjects.Add(kvp.Value);
            }
        }

        #endregion

        #region Mouse Events

        /// <summary>
        /// Run by the click timer once no double-click has arrived; it acts only in add and delete
        /// modes, and any other mode falls through the switch.
        /// </summary>
        private void addObject(MouseEventArgs e)
        {
            // Hide converter
            txtConverter.Visible = false;

            switch (editMode)
            {
            case EditMode.eAdd:
                // No type has been chosen from the add menu yet.
                if (objectType < 0)
                {
                    return;
                }

                Beldevel.BRIDEVIK.RDOManager.RDOType selectedType = availableObjects[objectType];

                // Assign a name to the variable
                string varName = selectedType.UserType;
                // Finds the first free name. For UserType "T" with "T" and "T_1" already present,
                // the loop tries "T_1", then "T_2", and stops there.
                int varNameCnt = 1;
                Beldevel.BRIDEVIK.RDOManager.RDOItem tmp;
                while (ObjectData.ItemList.TryGetValue(varName, out tmp))
                {
                    varName = selectedType.UserType + "_" + varNameCnt.ToString();
                    ++varNameCnt;
                }

                // Create a new object
                Beldevel.BRIDEVIK.RDOManager.RDOItem newItem = new Beldevel.BRIDEVIK.RDOManager.RDOItem(ctx, varName, selectedType);
                // Stores the click as a fraction of the panel size, snapped to the grid when the
                // grid is shown. For a click at x = 556 in a 1113-pixel panel, 556/1113 ≈ 0.4996
                // snaps to 15/30 = 0.5.
                newItem.XPosition = roundGrid((double)e.X / bufferPanel.Size.Width);
                newItem.YPosition = roundGrid((double)e.Y / bufferPanel.Size.Height);
                ObjectData.ItemList.Add(varName, newItem);
                appendLog("Object added: " + varName + " (" + selectedType.UserType + ")", Beldevel.BRIDEVIK.RDOManager.LogSeverity.eMsg);

                // Kick off a rename of the new object
                converterTo = newItem;
                // Opens the rename box over the new item at once; it must come after the
                // ItemList.Add so that the key removed during the rename exists.
                showConverter();

                // Reset object variable
                editMode = EditMode.eEdit;

                // After leaving add mode, uiReset unchecks the New Object button and resets the
                // cursor, so the next click does not add another item.
                uiReset();
                bufferPanel.Invalidate();
                break;
            case EditMode.eDelete:
                // Hit-tests the click; a click on empty space deletes nothing.
                Beldevel.BRIDEVIK.RDOManager.RDOItem delObj = findItem(new System.Drawing.Point(e.X, e.Y));
                if (delObj == null)
                {
                    break;
                }

                // Removal goes through the model, with appendLog as its log callback.
                ObjectData.Remove(delObj, new Beldevel.BRIDEVIK.RDOManager.AddLogText(appendLog));
                bufferPanel.Invalidate();
                break;
            }
        }

        /// <summary>
        /// Returns the first item, in ItemList enumeration order, whose icon square contains the
        /// point; where icons overlap, that order decides which one is hit. Returns null when no
        /// icon is hit.
        /// </summary>
        private Beldevel.BRIDEVIK.RDOManager.RDOItem findItem(System.Drawing.Point pt)
        {
            foreach (KeyValuePair<String, Beldevel.BRIDEVIK.RDOManager.RDOItem> kvp in ObjectData.ItemList)
            {
                Beldevel.BRIDEVIK.RDOManager.RDOItem item = kvp.Value;
                Rectangle bounds = itemRect(item, bufferPanel.ClientRectangle);
                if (bounds.Contains(pt))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs when a double-click arrived during the click delay, whatever the edit mode; a
        /// double-click on empty space does nothing.
        /// </summary>
        private void editObject(MouseEventArgs e)
        {
            Beldevel.BRIDEVIK.RDOManager.RDOItem item = findItem(new System.Drawing.Point(e.X, e.Y));
            if (item != null)
            {
                item.DataObject.Edit(Handle, true);
            }
        }

        /// <summary>
        /// A right click on an item opens the context menu; a left click only starts the click
        /// delay, and the real action waits for timerClickDelay_Tick.
        /// </summary>
        private void bufferPanel_MouseClick(object sender, MouseEventArgs e)
        {
            clickEvent = e;

            switch (e.Button)
            {
            case MouseButtons.Right:

                Beldevel.BRIDEVIK.RDOManager.RDOItem item = findItem(new System.Drawing.Point(e.X, e.Y));
                if (item == null)
                {
                    return;
                }

                // Remembered so that the context-menu handlers know which item to act on.
                converterTo = item;
                contextMenuStrip1.Show(bufferPanel.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
                break;
            case MouseButtons.Left:
                // A delay is already running, and this click belongs to it.
                if (!clickReady)
                {
                    return;
                }
                clickReady = false;

                // Now kick off a timer so we can see if a double-click occurs
                clickTimerCount = 0;
                // Starting the timer instead of acting now lets a following MouseDoubleClick set
                // skipClick before the action is chosen.
                timerClickDelay.Start();
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// In WinForms the second click of a double-click raises MouseDoubleClick rather than
        /// another MouseClick, so this handler only needs to flag the pending delay.
        /// </summary>
        private void bufferPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            skipClick = true;
        }

        /// <summary>
        /// Draws a line between the centres of the two icon rectangles, with a V-shaped arrowhead
        /// at its midpoint pointing toward toRect.
        /// </summary>
        private void drawArrow(Rectangle fromRect, Rectangle toRect, PaintEventArgs e)
        {
            Pen pen = new Pen(Color.Magenta, 2f);

            // Connect the centres of both objects
            fromRect.Offset(fromRect.Width / 2, fromRect.Height / 2);
            // After both offsets each Location is a centre point; Rectangle is a struct passed by
            // value, so the callers' rectangles are unchanged.
            toRect.Offset(toRect.Width / 2, toRect.Height / 2);
            e.Graphics.DrawLine(pen, fromRect.Location, toRect.Location);

            // Direction of the connection
            double dx = toRect.Location.X - fromRect.Location.X;
            double dy = toRect.Location.Y - fromRect.Location.Y;
            double length = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
            double sin = 0.0;
            double cos = 1.0;
            // Coincident centres give zero length; the defaults cos = 1 and sin = 0 then point the
            // arrowhead to the right instead of dividing by zero.
            if (Math.Abs(length) >= 0.0001)
            {
                sin = dy / length;
                cos = dx / length;
            }

            // Arrow head at the middle of the line
            double midX = (toRect.Location.X + fromRect.Location.X) / 2;
            // The two coordinates are summed and halved in integer arithmetic before conversion,
            // so the midpoint is truncated to whole pixels.
            double midY = (toRect.Location.Y + fromRect.Location.Y) / 2;
            // With the 37-pixel icon, size = (int)(37 / 1.5) = 24.
            int size = (int)(fromRect.Width / 1.5);

            // The tip lies size pixels beyond the midpoint along the line. Each barb end is the
            // point (3/4 size, ±1/4 size) in line coordinates, rotated by the line angle. For a
            // line going right with size 24, the tip is at mid + (24, 0) and the barbs end at mid
            // + (18, ±6).
            double tipX = size * cos + midX;
            double tipY = size * sin + midY;
            double barbX = 3 * size / 4.0;
            double barbY = size / 4.0;

            e.Graphics.DrawLine(pen, (float)tipX, (float)tipY,
                (float)(barbX * cos - barbY * sin + midX), (float)(barbX * sin + barbY * cos + midY));
            e.Graphics.DrawLine(pen, (float)tipX, (float)tipY,
                (float)(barbX * cos + barbY * sin + midX), (float)(barbX * sin - barbY * cos + midY));
        }

        /// <summary>
        /// Paints in three layers: grid dots, then connection arrows, then icons with labels, so
        /// the icons cover the arrow ends.
        /// </summary>
        private void bufferPanel_Paint(object sender, PaintEventArgs e)
        {
            if (gridDisplay)
            {
                // Draw Grid
                Brush brush = new SolidBrush(Color.LightBlue);
                const double eps = 0.0001;
                double[] pos = new double[2];
                // Dots sit at every multiple of 1/gridSize strictly inside the panel; eps keeps
                // accumulated floating-point error from adding a dot on the far edge. With
                // gridSize 30 that gives 29 × 29 = 841 dots.
                for (pos[0] = 1.0 / gridSize; pos[0] <= 1.0 - eps; pos[0] += 1.0 / gridSize)
                {
                    for (pos[1] = 1.0 / gridSize; pos[1] <= 1.0 - eps; pos[1] += 1.0 / gridSize)
                    {
                        Point desiredPos = pointFromArray(pos, bufferPanel.ClientRectangle);

                        // A 4×4 dot centred on the grid point.
                        Rectangle rectFillDesired = new Rectangle(desiredPos.X - 2, desiredPos.Y - 2, 4, 4);
                        e.Graphics.FillEllipse(brush, rectFillDesired);
                    }
                }
            }

            // Until Setup has run, only the grid is drawn.
            if (ObjectData != null)
            {
                // Draw Connections
                foreach (Beldevel.BRIDEVIK.RDOManager.RDOConnection conn in ObjectData.ConnectionList)
                {
                    Beldevel.BRIDEVIK.RDOManager.RDOItem from, to;
                    // A connection whose endpoint names are not both in ItemList is skipped.
                    if (ObjectData.ItemList.TryGetValue(conn.From, out from) && ObjectData.ItemList.TryGetValue(conn.To, out to))
                    {
                        Rectangle fromRect = itemRect(from, bufferPanel.ClientRectangle);
                        Rectangle toRect = itemRect(to, bufferPanel.ClientRectangle);

                        drawArrow(fromRect, toRect, e);
                    }
                }

                Brush brush = new SolidBrush(Color.DarkBlue);
                StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap);
                fmt.Alignment = StringAlignment.Center;

                // Draw resolve objects
                foreach (KeyValuePair<string, Beldevel.BRIDEVIK.RDOManager.RDOItem> kvp in ObjectData.ItemList)
                {
                    Beldevel.BRIDEVIK.RDOManager.RDOItem item = kvp.Value;

                    // Find the full name
                    Beldevel.BRIDEVIK.RDOManager.RDOType type;
                    // Items without a data object, or whose type is not in TypeList, are not drawn
                    // at all.
                    if (item.DataObject == null || !TypeList.TryGetValue(item.DataObject.GetType(), out type))
                    {
                        continue;
                    }

                    Image bitmap;
                    // Falls back to the default icon when no image was stored for this UserType.
                    if (!bitmapList.TryGetValue(type.UserType, out bitmap))
                    {
                        bitmap = Resources.Resources.ResourceImage5;
                    }

                    // Draw object at desired position
                    Rectangle bounds = itemRect(item, bufferPanel.ClientRectangle);
                    e.Graphics.DrawImage(bitmap, bounds);

                    // Now draw the text below the object
                    bounds.Offset(0, bounds.Height + 5);
                    // Together with the offset above, this puts the label box 5 pixels below the
                    // icon and 20 pixels wider on each side, centred without wrapping;
                    // showConverter uses the same geometry for the rename box.
                    bounds.Inflate(20, 0);
                    e.Graphics.DrawString(item.VarName, dispFont, brush, bounds, fmt);
                }
            }
        }

        /// <summary>
        /// When the grid is shown, snaps a fraction to the nearest multiple of 1/gridSize, rounding
        /// a fractional part of 0.5 or more up; with the grid hidden the value is returned
        /// unchanged. With gridSize 30, 0.52 gives 15.6 steps, which round to 16, so the result is
        /// 16/30 ≈ 0.533. Nothing clamps the result to 0..1.
        /// </summary>
        private double roundGrid(double val)
        {
            double distVal = val;
            if (gridDisplay)
            {
                double step = 1.0 / gridSize;
                double steps = val / step;
                double n = Math.Truncate(steps);
                if (steps - n >= 0.5)
                {
                    steps = Math.Ceiling(steps);
                }
                else
                {
                    steps = Math.Floor(steps);
                }
                distVal = steps * step;
            }
            return distVal;
        }

        /// <summary>
        /// Converts pixels to fractions of the panel size, the inverse of pointFromArray apart from
        /// truncation.
        /// </summary>
        private double[] arrayFromPoint(Point pos, Rectangle panelRect)
        {
            return new double[]{ (double)pos.X / (double)panelRect.Width, 
                (double)pos.Y / (double)panelRect.Height };
        }

        /// <summary>
        /// Truncates to whole pixels.
        /// </summary>
        private Point pointFromArray(double[] pos, Rectangle panelRect)
        {
            return new Point((int)(panelRect.Width * pos[0]), (int)(panelRect.Height * pos[1]));
        }

        /// <summary>
        /// Fixed icon edge length in pixels, (int)(25 * 1.5) = 37, independent of the panel size.
        /// </summary>
        private int itemSize()
        {
            return (int)(25 * widthRatio);
        }

        /// <summary>
        /// A square of itemSize centred on the item's scaled position. For a 1113×450 panel and
        /// position (0.5, 0.5), the centre is (556, 225); with size 37 and 37/2 = 18, the square is
        /// (538, 207, 37, 37).
        /// </summary>
        private Rectangle itemRect(Beldevel.BRIDEVIK.RDOManager.RDOItem item, Rectangle panelRect)
        {
            int width = (int)(panelRect.Width * item.XPosition);
            int height = (int)(panelRect.Height * item.YPosition);
            Point pt = new System.Drawing.Point(width, height);
            int size = itemSize();
            return new System.Drawing.Rectangle(pt.X - size / 2, pt.Y - size / 2, size, size);
        }

        /// <summary>
        /// Positions are fractions of the panel, so every item moves with a resize and the whole
        /// panel must repaint.
        /// </summary>
        private void bufferPanel_Resize(object sender, EventArgs e)
        {
            bufferPanel.Invalidate();
        }

        /// <summary>
        /// The timer's Interval is left at its default of 100 ms, so the count tracks milliseconds;
        /// if the system double-click time is 500 ms, the action runs on the fifth tick. Waiting
        /// until then gives a double-click time to set skipClick.
        /// </summary>
        private void timerClickDelay_Tick(object sender, EventArgs e)
        {
            clickTimerCount += 100;
            if (clickTimerCount < SystemInformation.DoubleClickTime)
            {
                return;
            }
            timerClickDelay.Stop();

            if (skipClick)
            {
                editObject(clickEvent);
            }
            else
            {
                addObject(clickEvent);
            }
            // Reopens left clicks and clears the double-click flag for the next cycle.
            clickReady = true;
            skipClick = false;
        }

        /// <summary>
        /// Syncs the toolbar check states and the panel cursor with editMode and gridDisplay; every
        /// mode change calls it.
        /// </summary>
        private void uiReset()
        {
            // toolStripButton6 is the delete toggle, tswConnect the connect toggle, tsbMove the
            // move toggle and toolStripButton5 the grid toggle.
            tsbNewObject.Checked = editMode == EditMode.eAdd;
            toolStripButton6.Checked = editMode == EditMode.eDelete;
            tswConnect.Checked = editMode == EditMode.eConnect;
            tsbMove.Checked = editMode == EditMode.eMove;
            toolStripButton5.Checked = gridDisplay;

            switch (editMode)
            {
            case EditMode.eAdd:
                bufferPanel.Cursor = System.Windows.Forms.Cursors.Arrow;
                break;
            case EditMode.eDelete:
                bufferPanel.Cursor = System.Windows.Forms.Cursors.Cross;
                break;
            case EditMode.eConnect:
                bufferPanel.Cursor = System.Windows.Forms.Cursors.PanNW;
                break;
            case EditMode.eMove:
                bufferPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;
                break;
            // Any other mode, including eEdit, shows the hand cursor.
            default:
                bufferPanel.Cursor = System.Windows.Forms.Cursors.Hand;
                break;
            }
        }

        /// <summary>
        /// In connect mode the hit point is shifted up and left by a quarter of the control's
        /// cursor size. MouseDown, MouseMove and MouseUp all go through this method, so the drag
        /// start, the rubber band and the drop target agree.
        /// </summary>
        private Point screenPt(int x, int y)
        {
            return editMode == EditMode.eConnect ? new Point(x - Cursor.Size.Width / 4, y - Cursor.Size.Height / 4) : new Point(x, y);
        }

        /// <summary>
        /// Draws an inverted frame, 5 pixels larger on each side, around every connect candidate.
        /// The frames are XOR-drawn in screen coordinates, so a second call with the same
        /// convertFrom contents erases them: MouseDown draws them, and MouseUp calls this again to
        /// remove them.
        /// </summary>
        private void massDrawSquares()
        {
            var iter = convertFrom.GetEnumerator();
            while (iter.MoveNext())
            {
                KeyValuePair<Beldevel.BRIDEVIK.RDOManager.RDOItem, RdoItemOptions> val = iter.Current;
                Rectangle def = itemRect(val.Value.Item, bufferPanel.ClientRectangle);
                def = bufferPanel.RectangleToScreen(def);
                def.Inflate(5, 5);
                ControlPaint.DrawReversibleFrame(def, Color.White, FrameStyle.Thick);
            }
        }

        /// <summary>
        /// Starts a drag in move or connect mode when the press lands on an item.
        /// </summary>
        private void bufferPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            switch (editMode)
            {
            case EditMode.eConnect:
            case EditMode.eMove:

                Point mousePos = screenPt(e.X, e.Y);

                // converterFrom is assigned before the check, so a press on empty space also
                // clears the previous source.
                converterFrom = findItem(mousePos);
                if (converterFrom == null)
                {
                    return; // Cannot move what doesn't exist
                }

                if (editMode == EditMode.eConnect)
                {
                    convertFrom.Clear();

                    // Find all resolve objects from which this
                    // one may connect
                    foreach (KeyValuePair<string, Beldevel.BRIDEVIK.RDOManager.RDOItem> kvp in ObjectData.ItemList)
                    {
                        if (kvp.Value == converterFrom)
                        {
                            // Skip if this item is the selected one
                            continue;
                        }

                        // Asks each other item's data object which of its ports accept a
                        // connection from the pressed item; items with at least one such port
                        // become candidates.
                        List<string> ports = kvp.Value.DataObject.CanConnectFrom(converterFrom.DataObject);
                        if (ports.Count > 0)
                        {
                            convertFrom.Add(kvp.Value, new RdoItemOptions(kvp.Value, ports));
                        }
                    }

                    // With no candidates the drag never starts, so releasing the button changes
                    // nothing.
                    if (convertFrom.Count == 0)
                    {
                        return;
                    }

                    // Flash these suckers
                    massDrawSquares();
                }

                // prevLoc.X = -1 records that no rubber-band line is on screen yet.
                dragStart = bufferPanel.PointToScreen(mousePos);
                prevLoc.X = -1;
                dragging = true;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// While dragging, erases the previous XOR line and draws a new one from the drag start to
        /// the current mouse point.
        /// </summary>
        private void bufferPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            switch (editMode)
            {
            case EditMode.eConnect:
            case EditMode.eMove:

                if (!dragging)
                {
                    return;
                }

                // Erase our previous line
                if (prevLoc.X != -1)
                {
                    // Drawing the same reversible line a second time restores the screen, which is
                    // how the old line is erased.
                    ControlPaint.DrawReversibleLine(dragStart, prevLoc, Color.White);
                }

                // Draw and compute a new line
                prevLoc = bufferPanel.PointToScreen(screenPt(e.X, e.Y));
                ControlPaint.DrawReversibleLine(dragStart, prevLoc, Color.White);

                break;
            default:
                break;
            }
        }

        // =====================================
        // Name: bufferPanel_MouseUp
        // Desc: Action to move an item
        // =====================================
        private void bufferPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a drag begun in MouseDown reaches the actions below.
            if (!dragging)
            {
                return;
            }
            dragging = false;

            // Erase last line displayed
            if (prevLoc.X != -1)
            {
                ControlPaint.DrawReversibleLine(dragStart, prevLoc, Color.White);
            }
            switch (editMode)
            {
            case EditMode.eConnect:
                // Clear display
                massDrawSquares();

                // The drop target must be one of the candidates found at MouseDown; anything else
                // ends the drag with no change.
                Beldevel.BRIDEVIK.RDOManager.RDOItem to = findItem(screenPt(e.X, e.Y));
                if (to == null)
                {
                    return;
                }

                if (!convertFrom.ContainsKey(to))
                {
                    return;
                }

                // See if this connection exists
                Beldevel.BRIDEVIK.RDOManager.RDOConnection conn = ObjectData.ConnectionList.GetByConnection(converterFrom.VarName, to.VarName);
                if (conn == null)
                {
                    // Find connection list
                    RdoItemOptions connObj;
                    if (!convertFrom.TryGetValue(to, out connObj))
                    {
                        return;
                    }

                    string port;

                    // A single port is taken without asking; otherwise the user picks one in a
                    // dialog.
                    if (connObj.Options.Count == 1)
                    {
                        port = connObj.Options[0];
                    }
                    else
                    {
                        // Query user for which port should be connected
                        RDOSelectPort selPort = new RDOSelectPort("Select Port", connObj.Options);
                        selPort.ShowDialog(this);
                        port = selPort.GetSelection();
                    }

                    // The target's data object is connected first, and then the connection record
                    // is stored with the chosen port, so the drawn arrow runs from source to
                    // target.
                    to.DataObject.Connect(converterFrom.DataObject, converterFrom.VarName, port);
                    ObjectData.ConnectionList.Add(new Beldevel.BRIDEVIK.RDOManager.RDOConnection(converterFrom, to, port));
                    appendLog("Connection added from " + converterFrom.VarName + " to " + to.VarName, Beldevel.BRIDEVIK.RDOManager.LogSeverity.eMsg);
                }
                else
                {
                    // Remove the connection
                    appendLog("Connection removed from " + conn.From + " to " + conn.To, Beldevel.BRIDEVIK.RDOManager.LogSeverity.eMsg);
                    ObjectData.ConnectionList.Remove(conn);
                }
                break;
            // The default branch is move mode, the only other mode in which dragging can be true;
            // the item jumps to the release point, snapped to the grid.
            default:
                Point screenPos = new Point(e.X, e.Y);
                double[] dpos = arrayFromPoint(screenPos, bufferPanel.ClientRectangle);
                converterFrom.XPosition = roundGrid(dpos[0]);
                converterFrom.YPosition = roundGrid(dpos[1]);
                break;
            }

            // Redraw the graph
            bufferPanel.Invalidate();
        }

        #endregion

        /// <summary>
        /// Wired to toolStripButton7. Serialises the whole model with ToByteArray and writes it,
        /// replacing any existing file because of FileMode.Create. Failures are logged and shown,
        /// with the inner exception's message appended after resource text when there is one.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Open file chooser
            saveFileDialog1.Filter = ResourceStrings.LookupString(38460);
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                byte[] buff = ObjectData.ToByteArray();
                using (FileStream fileStream = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
                {
                    fileStream.Write(buff, 0, buff.Length);
                    fileStream.Close();
                }
                appendLog(ResourceStrings.LookupString(38627) + saveFileDialog1.FileName, Beldevel.BRIDEVIK.RDOManager.LogSeverity.eMsg);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (ex.InnerException != null)
                {
                    msg = msg + ResourceStrings.LookupString(38640) + ex.InnerException.Message;
                }
                appendLog(msg, Beldevel.BRIDEVIK.RDOManager.LogSeverity.eError);
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Wired to tsbSave. Reads the whole file into a buffer the size of the file and hands it,
        /// with ctx, to FromByteArray. The panel repaints afterwards whether or not loading
        /// succeeded.
        /// </summary>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            // Open file chooser
            openFileDialog1.Filter = ResourceStrings.LookupString(38460);
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                using (FileStream fileStream = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read))
                {
                    byte[] buff = new byte[fileStream.Length];
                    fileStream.Read(buff, 0, buff.Length);
                    ObjectData.FromByteArray(buff, ctx);
                }
                appendLog(ResourceStrings.LookupString(38642) + openFileDialog1.FileName, Beldevel.BRIDEVIK.RDOManager.LogSeverity.eMsg);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (ex.InnerException != null)
                {
                    msg = msg + ResourceStrings.LookupString(38640) + ex.InnerException.Message;
                }
                appendLog(msg, Beldevel.BRIDEVIK.RDOManager.LogSeverity.eError);
                MessageBox.Show(msg);
            }

            // Refresh graph
            bufferPanel.Invalidate();
        }

        /// <summary>
        /// Menu items carry their index in Tag as an int; choosing one switches to add mode, so the
        /// next single click places that type.
        /// </summary>
        private void tsbObjectType_Click(object sender, EventArgs e)
        {
            ToolStripItem clickItem = sender as ToolStripItem;
            if (clickItem == null)
            {
                return;
            }
            objectType = (int)clickItem.Tag;
            editMode = EditMode.eAdd;
            uiReset();
        }

        /// <summary>
        /// Rebuilds the add menu each time it opens: one submenu per category, each entry tagged
        /// with a running index across all categories, and each category showing its last entry's
        /// image, or none for an empty category.
        /// </summary>
        private void tsbNewObject_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripButton))
            {
                return;
            }

            tscDropDown.Items.Clear();

            int index = 0;
            foreach (KeyValuePair<string, Dictionary<string, Image>> cm in hierBitmapList)
            {
                // Setup individual categories
                ToolStripMenuItem toolStripItemGen = new ToolStripMenuItem(cm.Key);
                Image lastImg = null;

                foreach (KeyValuePair<string, Image> kvp in cm.Value)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(kvp.Key, kvp.Value, tsbObjectType_Click);
                    item.Tag = index++;
                    lastImg = kvp.Value;
                    toolStripItemGen.DropDownItems.Add(item);
                }
                toolStripItemGen.Image = lastImg;
                toolStripItemGen.Name = cm.Key;

                tscDropDown.Items.Add(toolStripItemGen);
            }

            // Pops up near the panel's top-left corner, at (5, 5) in panel coordinates.
            tscDropDown.Show(bufferPanel.PointToScreen(new System.Drawing.Point(5, 5)));
        }

        /// <summary>
        /// Wired to toolStripButton6; toggles between delete mode and eEdit, so pressing the button
        /// again leaves delete mode.
        /// </summary>
        private void tsbMakeNew_Click(object sender, EventArgs e)
        {
            editMode = editMode == EditMode.eDelete ? EditMode.eEdit : EditMode.eDelete;
            uiReset();
        }

        /// <summary>
        /// Wired to tsbMove; toggles move mode on and off.
        /// </summary>
        private void tswConnect_Click(object sender, EventArgs e)
        {
            editMode = editMode == EditMode.eMove ? EditMode.eEdit : EditMode.eMove;
            uiReset();
        }

        /// <summary>
        /// Wired to tswConnect; toggles connect mode on and off.
        /// </summary>
        private void tsbMove_Click(object sender, EventArgs e)
        {
            editMode = editMode == EditMode.eConnect ? EditMode.eEdit : EditMode.eConnect;
            uiReset();
        }

        #region Main Toolstrip operations

        /// <summary>
        /// Has the AddLogText delegate shape, so it is also passed to the model as its log
        /// callback.
        /// </summary>
        private void appendLog(string str, Beldevel.BRIDEVIK.RDOManager.LogSeverity sev)
        {
            logWriter.AppendLog(str, sev);
        }

        /// <summary>
        /// Pushes the edited model through Update with appendLog as the log callback; errors are
        /// logged and shown in the same way as file errors.
        /// </summary>
        private void tswUpdateResolve_Click(object sender, EventArgs e)
        {
            // Now pass back updated pointer
            try
            {
                ObjectData.Update(appendLog);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (ex.InnerException != null)
                {
                    msg = msg + ResourceStrings.LookupString(38640) + ex.InnerException.Message;
                }
                appendLog(msg, Beldevel.BRIDEVIK.RDOManager.LogSeverity.eError);
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Wired to the grid button; turning the grid off also turns off snapping in roundGrid.
        /// </summary>
        private void tswPan_Click(object sender, EventArgs e)
        {
            gridDisplay = !gridDisplay;
            uiReset();
            bufferPanel.Invalidate();
        }

        /// <summary>
        /// Wired to tsbNew; logs a message and clears the model through Reset.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            string msg = ResourceStrings.LookupString(38604);
            Beldevel.BRIDEVIK.RDOManager.LogSeverity sev = Beldevel.BRIDEVIK.RDOManager.LogSeverity.eMsg;

            appendLog(msg, sev);
            ObjectData.Reset();
            bufferPanel.Invalidate();
        }

        #endregion // Main-Toolstrip

        #region Item Toolstrip operations

        /// <summary>
        /// Bound to txtConverter.KeyPress: Enter renames converterTo and Escape cancels, and any
        /// exception inside is swallowed.
        /// </summary>
        private void tsbConverterKeyDown(object sender, KeyPressEventArgs e)
        {
            // Upon hitting enter, set the new object name. Ensure that the
            // name is not duplicated
            try
            {
                if (e.KeyChar == 13)
                {
                    string newName = converterTo.VarName;
                    string varName = txtConverter.Text;

                    Beldevel.BRIDEVIK.RDOManager.RDOItem riOther;
                    // A name held by another item is refused and the box stays open for another
                    // try; entering the unchanged name passes this check.
                    if (string.Compare(newName, varName) != 0 && ObjectData.ItemList.TryGetValue(varName, out riOther))
                    {
                        return;
                    }

                    // Remove from ItemList and re-add with new name
                    ObjectData.ItemList.Remove(newName);
                    converterTo.VarName = txtConverter.Text;
                    txtConverter.Visible = false;

                    appendLog("Object name changed from " + newName + " to " + converterTo.VarName, Beldevel.BRIDEVIK.RDOManager.LogSeverity.eMsg);

                    // Re-adding under the new key works even for an unchanged name, because the
                    // old key was removed above; otherwise Add would throw on the duplicate.
                    ObjectData.ItemList.Add(varName, converterTo);
                    // Connections hold item names, so records that point to the old name are
                    // rewritten to the new one.
                    foreach (Beldevel.BRIDEVIK.RDOManager.RDOConnection conn in ObjectData.ConnectionList)
                    {
                        if (string.Compare(conn.From, newName) == 0)
                        {
                            conn.From = varName;
                        }
                        else if (string.Compare(conn.To, newName) == 0)
                        {
                            conn.To = varName;
                        }
                    }

                    // Reset selected item
                    converterTo = null;

                    bufferPanel.Invalidate();
                }
                // Escape hides the box and drops the selection without renaming.
                if (e.KeyChar == 27)
                {
                    txtConverter.Visible = false;
                    converterTo = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Places the rename box where the label is drawn: 20 pixels left of the icon, 5 pixels
        /// below it, 40 pixels wider than the icon and one font line high. It needs converterTo to
        /// be set.
        /// </summary>
        private void showConverter()
        {
            // Setup the conversion edit
            Rectangle screenRect = itemRect(converterTo, bufferPanel.ClientRectangle);
            txtConverter.Location = new Point(screenRect.X - 20, screenRect.Bottom + 5);
            txtConverter.Size = new Size(screenRect.Width + 40, dispFont.Height);
            txtConverter.Visible = true;
            txtConverter.Text = converterTo.VarName;
            txtConverter.Focus();
            txtConverter.SelectAll();
        }

        #endregion // Item-Toolstrip

        #region Contextual Menu Handlers

        /// <summary>
        /// converterTo was set by the right-click that opened this menu.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showConverter();
        }

        /// <summary>
        /// Lets the selected item's data object load its own content from a chosen file. Errors
        /// append the inner message, wrapped in resource text, and a success shows a confirmation.
        /// </summary>
        private void readFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (converterTo == null)
            {
                return;
            }

            if (converterTo.DataObject == null)
            {
                return;
            }

            openFileDialog1.Filter = ResourceStrings.LookupString(38565);
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                converterTo.DataObject.ReadFile(openFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (ex.InnerException != null)
                {
                    msg = msg + ResourceStrings.LookupString(38531) + ex.InnerException.Message + ResourceStrings.LookupString(38511);
                }
                MessageBox.Show(msg);
                return;
            }
            MessageBox.Show(ResourceStrings.LookupString(38540));
        }

        /// <summary>
        /// Same pattern for writing the data object to a file; only failures produce a message.
        /// </summary>
        private void writeToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (converterTo == null)
            {
                return;
            }

            if (converterTo.DataObject == null)
            {
                return;
            }

            // Open file chooser
            saveFileDialog1.Filter = ResourceStrings.LookupString(38565);
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                converterTo.DataObject.WriteFile(saveFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (ex.InnerException != null)
                {
                    msg = msg + ResourceStrings.LookupString(38531) + ex.InnerException.Message + ResourceStrings.LookupString(38511);
                }
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// A zero return ends quietly; any other return shows the message that the data object put
        /// into msg.
        /// </summary>
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (converterTo == null)
            {
                return;
            }

            if (converterTo.DataObject == null)
            {
                return;
            }

            string msg = string.Empty;
            if (converterTo.DataObject.CopyToClipboard(ref msg) == 0)
            {
                return;
            }

            MessageBox.Show(msg);
        }

        /// <summary>
        /// Same return-code convention as copying: a zero return ends quietly, and any other return
        /// shows msg.
        /// </summary>
        private void pasteFromClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (converterTo == null)
            {
                return;
            }

            if (converterTo.DataObject == null)
            {
                return;
            }

            string msg = string.Empty;

            if (converterTo.DataObject.PasteFromClipboard(ref msg) == 0)
            {
                return;
            }

            MessageBox.Show(msg);
        }

        #endregion // Context-menu-stuff

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Drawing surface for the diagram; all item positions are fractions of its client
        /// rectangle.
        /// </summary>
        private System.Windows.Forms.Panel bufferPanel;
        private System.Windows.Forms.ToolStrip toolStrip2;
        /// <summary>
        /// Its Interval keeps the default of 100 ms, which the tick handler's counting relies on.
        /// </summary>
        private System.Windows.Forms.Timer timerClickDelay;
        private System.Windows.Forms.ToolStripButton tsbNewObject;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton tswConnect;
        private System.Windows.Forms.ToolStripSeparator tswSep2;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton tsbMove;
        private System.Windows.Forms.ToolStripButton tswUpdateResolve;
        private System.Windows.Forms.ToolStripSeparator tswSep3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox rtxLog;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripSeparator tswSep4;
        private System.Windows.Forms.ToolStripButton tsbNew;
        /// <summary>
        /// Inline rename box, a child of bufferPanel, hidden until showConverter runs.
        /// </summary>
        private System.Windows.Forms.TextBox txtConverter;
        /// <summary>
        /// Item context menu, opened by a right click on an icon.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem readFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteFromClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Add-object menu, refilled by tsbNewObject_Click every time it opens.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip tscDropDown;
        private System.Windows.Forms.ToolStripSeparator tswSep1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components, such as the timer, the tooltip and both menus, are released
            // only on explicit disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RDOManagementCtrl));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerClickDelay = new System.Windows.Forms.Timer(this.components);
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.bufferPanel = new System.Windows.Forms.Panel();
            this.txtConverter = new System.Windows.Forms.TextBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.tswUpdateResolve = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tswSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbNewObject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.tswConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbMove = new System.Windows.Forms.ToolStripButton();
            this.tswSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tswSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.rtxLog = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteFromClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.readFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tscDropDown = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tswSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.bufferPanel.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerClickDelay
            // 
            this.timerClickDelay.Tick += new System.EventHandler(this.timerClickDelay_Tick);
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "New File";
            this.tsbNew.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // bufferPanel
            // 
            this.bufferPanel.BackColor = System.Drawing.SystemColors.Window;
            this.bufferPanel.Controls.Add(this.txtConverter);
            this.bufferPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel.Location = new System.Drawing.Point(0, 0);
            this.bufferPanel.Name = "bufferPanel";
            this.bufferPanel.Size = new System.Drawing.Size(1113, 450);
            this.bufferPanel.TabIndex = 1;
            this.bufferPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.bufferPanel_Paint);
            this.bufferPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.bufferPanel_MouseClick);
            this.bufferPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.bufferPanel_MouseDoubleClick);
            this.bufferPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bufferPanel_MouseDown);
            this.bufferPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.bufferPanel_MouseMove);
            this.bufferPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bufferPanel_MouseUp);
            this.bufferPanel.Resize += new System.EventHandler(this.bufferPanel_Resize);
            // 
            // txtConverter
            // 
            this.txtConverter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtConverter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConverter.Location = new System.Drawing.Point(15, 15);
            this.txtConverter.Name = "txtConverter";
            this.txtConverter.Size = new System.Drawing.Size(64, 20);
            this.txtConverter.TabIndex = 3;
            this.txtConverter.Visible = false;
            this.txtConverter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tsbConverterKeyDown);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.toolStripButton7,
            this.tsbSave,
            this.tswSep4,
            this.tsbNewObject,
            this.tswSep1,
            this.toolStripButton6,
            this.tswConnect,
            this.tsbMove,
            this.tswSep2,
            this.tswUpdateResolve,
            this.tswSep3,
            this.toolStripButton5});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1117, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton7.Text = "Save File As...";
            this.toolStripButton7.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tswUpdateResolve
            // 
            this.tswUpdateResolve.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tswUpdateResolve.Image = ((System.Drawing.Image)(resources.GetObject("tswUpdateResolve.Image")));
            this.tswUpdateResolve.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tswUpdateResolve.Name = "tswUpdateResolve";
            this.tswUpdateResolve.Size = new System.Drawing.Size(23, 22);
            this.tswUpdateResolve.Text = "Update the current model...";
            this.tswUpdateResolve.Click += new System.EventHandler(this.tswUpdateResolve_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "Load File";
            this.tsbSave.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tswSep4
            // 
            this.tswSep4.Name = "tswSep4";
            this.tswSep4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbNewObject
            // 
            this.tsbNewObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewObject.Image = ((System.Drawing.Image)(resources.GetObject("tsbNewObject.Image")));
            this.tsbNewObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewObject.Name = "tsbNewObject";
            this.tsbNewObject.Size = new System.Drawing.Size(23, 22);
            this.tsbNewObject.Text = "New Object";
            this.tsbNewObject.Click += new System.EventHandler(this.tsbNewObject_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton6.Text = "toolStripButton6";
            this.toolStripButton6.Click += new System.EventHandler(this.tsbMakeNew_Click);
            // 
            // tswConnect
            // 
            this.tswConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tswConnect.Image = ((System.Drawing.Image)(resources.GetObject("tswConnect.Image")));
            this.tswConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tswConnect.Name = "tswConnect";
            this.tswConnect.Size = new System.Drawing.Size(23, 22);
            this.tswConnect.Text = "Connect TEM Objects";
            this.tswConnect.Click += new System.EventHandler(this.tsbMove_Click);
            // 
            // tsbMove
            // 
            this.tsbMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMove.Image = ((System.Drawing.Image)(resources.GetObject("tsbMove.Image")));
            this.tsbMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMove.Name = "tsbMove";
            this.tsbMove.Size = new System.Drawing.Size(23, 22);
            this.tsbMove.Text = "Move Object";
            this.tsbMove.Click += new System.EventHandler(this.tswConnect_Click);
            // 
            // tswSep2
            // 
            this.tswSep2.Name = "tswSep2";
            this.tswSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tswSep3
            // 
            this.tswSep3.Name = "tswSep3";
            this.tswSep3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "Toggle Grid Lines";
            this.toolStripButton5.Click += new System.EventHandler(this.tswPan_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.bufferPanel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.rtxLog);
            this.splitContainer1.Size = new System.Drawing.Size(1117, 577);
            this.splitContainer1.SplitterDistance = 454;
            this.splitContainer1.TabIndex = 3;
            // 
            // rtxLog
            // 
            this.rtxLog.BackColor = System.Drawing.SystemColors.Window;
            this.rtxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxLog.Location = new System.Drawing.Point(0, 0);
            this.rtxLog.Name = "rtxLog";
            this.rtxLog.ReadOnly = true;
            this.rtxLog.Size = new System.Drawing.Size(1113, 115);
            this.rtxLog.TabIndex = 0;
            this.rtxLog.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem,
            this.toolStripSeparator2,
            this.copyToClipboardToolStripMenuItem,
            this.pasteFromClipboardToolStripMenuItem,
            this.toolStripSeparator1,
            this.readFromFileToolStripMenuItem,
            this.writeToFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 126);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.propertiesToolStripMenuItem.Text = "Change &name";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(181, 6);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy to Clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // pasteFromClipboardToolStripMenuItem
            // 
            this.pasteFromClipboardToolStripMenuItem.Name = "pasteFromClipboardToolStripMenuItem";
            this.pasteFromClipboardToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.pasteFromClipboardToolStripMenuItem.Text = "Paste from Clipboard";
            this.pasteFromClipboardToolStripMenuItem.Click += new System.EventHandler(this.pasteFromClipboardToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // readFromFileToolStripMenuItem
            // 
            this.readFromFileToolStripMenuItem.Name = "readFromFileToolStripMenuItem";
            this.readFromFileToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.readFromFileToolStripMenuItem.Text = "Read from file";
            this.readFromFileToolStripMenuItem.Click += new System.EventHandler(this.readFromFileToolStripMenuItem_Click);
            // 
            // writeToFileToolStripMenuItem
            // 
            this.writeToFileToolStripMenuItem.Name = "writeToFileToolStripMenuItem";
            this.writeToFileToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.writeToFileToolStripMenuItem.Text = "Write to file";
            this.writeToFileToolStripMenuItem.Click += new System.EventHandler(this.writeToFileToolStripMenuItem_Click);
            // 
            // tscDropDown
            // 
            this.tscDropDown.Name = "tscDropDown";
            this.tscDropDown.Size = new System.Drawing.Size(61, 4);
            // 
            // tswSep1
            // 
            this.tswSep1.Name = "tswSep1";
            this.tswSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // RDOManagementCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip2);
            this.Name = "RDOManager";
            this.Size = new System.Drawing.Size(1117, 602);
            this.bufferPanel.ResumeLayout(false);
            this.bufferPanel.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
