using System;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;

namespace ResolveObjMgdCtrls
{
    /// <summary>A drop-down list bound to an open-server variable (id and context) of a data object.</summary>
    public class ComboBoxOS : ComboBox
    {
        private uint varId;
        private uint contextId;
        private ResolveCB callback;
        private IntPtr callbackHandle = IntPtr.Zero;

        public ComboBoxOS()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>The variable id the list stands for.</summary>
        public uint VariableId { get { return varId; } }

        /// <summary>The context id of the object the variable belongs to.</summary>
        public uint ContextId { get { return contextId; } }

        /// <summary>
        /// Binds the list to variable <paramref name="id"/> of the object with <paramref name="context"/>, with the
        /// host callback. The entries are the ones the form put in; the selection is left to the form.
        /// </summary>
        public void LoadControlData(uint id, uint context, ResolveCB cb, IntPtr handle)
        {
            varId = id;
            contextId = context;
            callback = cb;
            callbackHandle = handle;
        }
    }
}
