namespace ZennoRen.PCF.Common
{
   using ZennoRen.NLib.Common;

   /// <summary>
   /// Contains data to transfer between windows.
   /// </summary>
   internal class PcfClipboard
   {
      private IClipboardObject m_ClipboardObject;
      private PcfObjectCategory m_ObjectCategory;


      #region Constructors  ------------------------------------------------------------------

      /// <summary>Constructor.</summary>
      public PcfClipboard ()
      {
      } // PcfClipboard

      #endregion


      #region Public methods  ----------------------------------------------------------------

      /// <summary>
      /// Sets the clipboardObject and its category.
      /// </summary>
      public void SetClipboardObject (IClipboardObject clipboardObject, PcfObjectCategory objectCategory)
      {
         // The stored reference is kept as given; a copy is made only when the object is read
         // back.
         m_ClipboardObject = clipboardObject;
         m_ObjectCategory = objectCategory;
      } // SetClipboardObject


      /// <summary>
      /// Copies the clipboard object.
      /// </summary>
      public IClipboardObject ClipboardObject
      {
         // Every read returns a fresh clone, so pasting twice gives two independent objects.
         // Reading after Clear or before any Set fails on the null reference.
         get { return m_ClipboardObject.CloneObjectGraph();}
      } // ClipboardObject


      /// <summary>
      /// Returns the category of the actual clipboard object.
      /// </summary>
      public PcfObjectCategory ObjectCategory
      {
         get { return m_ObjectCategory; }
      } // ObjectCategory


      /// <summary>
      /// Sets the clipboardObject and its category to initial state.
      /// </summary>
      public void Clear()
      {
         m_ClipboardObject = null;
         m_ObjectCategory = PcfObjectCategory.None;
      }

      #endregion

   } // Class PcfClipboard
}
