/*
 * Declares the object classes and return kinds used by Active Directory helpers. Both enums start
 * at 1, so 0 has no name.
 */
using System.Windows.Forms;

using System.DirectoryServices;

namespace ZennoRen.NLib.Common
{
  //--------------------------------------------------------------------
  // AD Helper Functions
  //--------------------------------------------------------------------

  internal enum AdsObjectClass
  {
    User = 1,
    Group = 2,
    Computer = 3
  }

  internal enum AdsReturnType
  {
    distinguishedName = 1,
    ObjectGUID = 2
  }
}
