//----------------------------------------------------------------------
//	Common Delegates in                    ====>    GENERAL
//----------------------------------------------------------------------

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// Handler shape for unit class change events, with UnitClassChangedEventArgs as the payload.
  /// </summary>
  internal delegate void UnitClassChangedEventHandler(object sender, UnitClassChangedEventArgs e);
  /// <summary>
  /// Takes only the sender; no change data is passed.
  /// </summary>
  internal delegate void ApplyChangesDelegate(object sender);

}
