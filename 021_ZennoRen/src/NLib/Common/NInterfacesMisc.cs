/*
 * Declares a canvas drawing contract, a keyed tree node with a level and an editor, and an editor
 * contract that covers change tracking, unit settings, focus, visibility and layout suspension.
 */
using System.Windows.Forms;

namespace ZennoRen.NLib.Common
{
  internal interface ICanvasSheetObject
  {
    void Draw(System.Drawing.Graphics gfx);
    void DrawObject(System.Drawing.Graphics gfx, object drawObject, System.Drawing.Color foreColor);
  }

  internal interface ITreeObject
  {
    string Key { get; set; }
    string ObjectName { get; }
    int TreeLevel { get; set; }
    IObjectEditor ObjectEditor { get; set; }
    ITreeObject FindTreeObject( string key );
  }

  internal interface IObjectEditor
  {
    bool ChangeMade { get; set; }
    void MapUnitSettings(UnitConfig unitConfig);
    void SetFocus();
    bool Visible { get; set; }
    bool Enabled { get; set; }
    void BringToFront();
    /// <summary>
    /// SuspendLayout and ResumeLayout form a pair, as they do on Windows Forms controls.
    /// </summary>
    void SuspendLayout();
    void ResumeLayout();
  }
}
