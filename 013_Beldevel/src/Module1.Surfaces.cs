/*
 * Moves managed objects in and out of native memory. It retargets or reads objects held by
 * GCHandles stored in native slots, packs a length and a mode into a native header word, and
 * answers reflection queries about types and properties. Many methods only forward to other
 * Module1 routines or return fixed values and ignore their arguments. Replacing a template needs a
 * fixed order: the old object is disposed before the handle points at the new one, and the slot
 * must already hold a valid GCHandle.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PxSimpleScripting;
using PxManagedUtils.ExtensionCore;
using PxManagedUtils.ExtensionCore.AttrSchema;
using PxManagedUtils;
using PxManagedUtils.WrkHelpers;
using System.Runtime.InteropServices;
using FormDesigner;
using System.Windows.Forms;
using PxVisualWorkflow;
using PxVisualWorkflow.WrkExecutionLogic;
using System.Diagnostics;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Passing the template already stored does nothing, so it is never disposed while still in
    /// use. Example: old A, new B gives A.Dispose() and then the handle targets B. A null template
    /// disposes A and clears the target.
    /// </summary>
    internal unsafe static void UpdateTemplateHandle(VtRecord* record, UserTemplate template)
    {
        if ((object)GetUserTemplate((WnSlot*)record) == (object)template)
        {
            return;
        }
        if ((object)GetUserTemplate((WnSlot*)record) != null)
        {
            IDisposable disposable = GetUserTemplate((WnSlot*)record);
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        Module1.SetTemplateTarget((WnSlot*)record, template);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static WnSlot* SetTemplateTarget(WnSlot* slot, UserTemplate template)
    {
        // The first 8 bytes at slot are read as the IntPtr of an existing GCHandle. Only its
        // Target changes, so no handle is allocated or freed here.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        handle.Target = template;
        return slot;
    }

    /// <summary>
    /// Ignores state and always returns -1 cast to XdMode.
    /// </summary>
    internal unsafe static XdMode GetInvalidHandleValue(yw* state)
    {
        return (XdMode)(-1);
    }

    /// <summary>
    /// Ignores state and always reports true, as IsSupported does.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsAvailable(yw* state)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSupported(yw* state)
    {
        return true;
    }

    internal unsafe static int GetStatusCode(yw* state, ly* position, [MarshalAs(UnmanagedType.U1)] bool flag, int value)
    {
        return 0;
    }

    internal unsafe static DnRecord* GetDefaultHandle()
    {
        return kfy();
    }

    /// <summary>
    /// The block argument is unused and the result comes from iyv alone. GetSecondarySurface,
    /// GetAltResource, GetLinkedSurface, GetAttachedSurface and GetCurrentContext follow the same
    /// pattern.
    /// </summary>
    internal unsafe static EsRecord* GetPrimaryResource(NativeBlock536A* block)
    {
        return iyv();
    }

    internal unsafe static void* FinalizeWithFlags(qt* block, uint flags)
    {
        izw(block);
        // Bit 0 of flags adds the jmp call with the block and 56 after izw. Other bits are
        // ignored, and the same pointer is returned either way.
        if ((flags & 1u) != 0u)
        {
            jmp((void*)block, 56ul);
        }
        return (void*)block;
    }

    /// <summary>
    /// Only the exact runtime type matches, so instances of derived types are skipped. A null items
    /// or type gives null, and every element must be non-null.
    /// </summary>
    internal static object FindFirstOfType(object[] items, Type type)
    {
        if (items == null)
        {
            return null;
        }
        if (type == null)
        {
            return null;
        }
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].GetType() == type)
            {
                return items[i];
            }
        }
        return null;
    }

    internal static void CollectReflectedProperties(Type type, List<PropertyInfo> properties)
    {
        if (properties == null)
        {
            return;
        }
        // Clearing first means a null type leaves an empty list instead of stale entries.
        properties.Clear();
        if (type == null)
        {
            return;
        }
        Dictionary<string, PropertyInfo> propertiesByName = new Dictionary<string, PropertyInfo>();
        foreach (PropertyInfo property in type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
        {
            propertiesByName[property.Name] = property;
        }
        Type current = type;
        // A type that carries exactly one non-inherited WrkReflectBaseClass pulls its base into
        // the walk. Example: for C : B : A with C and B marked, the properties of C, B and A are
        // collected; with only C marked, A is skipped.
        while (current.GetCustomAttributes(typeof(WrkReflectBaseClass), false).Length == 1)
        {
            current = current.BaseType;
            if (current == null)
            {
                break;
            }
            foreach (PropertyInfo property in current.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
            {
                // Names already seen win, so a derived property hides a base property with the
                // same name.
                if (!propertiesByName.ContainsKey(property.Name))
                {
                    propertiesByName[property.Name] = property;
                }
            }
        }
        properties.AddRange(propertiesByName.Values);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryGetItemIndexerType(PropertyInfo property, [MarshalAs(UnmanagedType.U1)] bool checkOwnIndexOnly, out Type itemType)
    {
        itemType = null;
        if (property == null)
        {
            return false;
        }
        // Only the property's own index parameters count here, and itemType stays null.
        if (checkOwnIndexOnly)
        {
            return property.GetIndexParameters().Length > 0;
        }
        // The property type is searched for a property named by the resource string that takes an
        // int, and then for one that takes a string. The first match supplies itemType.
        PropertyInfo indexer = property.PropertyType.GetProperty(StringResources.ljf(31912), new Type[] { typeof(int) });
        if (indexer != null)
        {
            itemType = indexer.PropertyType;
            return true;
        }
        indexer = property.PropertyType.GetProperty(StringResources.ljf(31912), new Type[] { typeof(string) });
        if (indexer != null)
        {
            itemType = indexer.PropertyType;
            return true;
        }
        // Falls back to the property's own index parameters and leaves itemType null.
        return property.GetIndexParameters().Length > 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasMatchingMember(Type type)
    {
        if (type == null)
        {
            return false;
        }
        try
        {
            Type baseType = type.BaseType;
            // A base type whose full name equals the resource string excludes the type before any
            // methods are checked.
            if (baseType != null && baseType.FullName == StringResources.ljf(32160))
            {
                return false;
            }
            // GetMethods returns public instance and static methods, inherited ones included. The
            // name comparison is case-sensitive.
            MethodInfo[] methods = type.GetMethods();
            for (int i = 0; i < methods.Length; i++)
            {
                if (string.Compare(methods[i].Name, StringResources.ljf(31777)) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        catch (Exception)
        {
            // Any reflection exception is reported as no match.
            return false;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsScalarType(Type type)
    {
        // A null type counts as scalar.
        return type == null
            || type.IsPrimitive
            || type.IsEnum
            || type == typeof(string)
            || type == typeof(object);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsScalarArray(Type type)
    {
        // Only one level is checked: int[] qualifies, but int[][] does not, because its element
        // type is int[].
        return type != null && type.IsArray && IsScalarType(type.GetElementType());
    }

    internal unsafe static void ReleaseNative(qu* block)
    {
        jmm((ResourceBase*)block);
    }

    internal unsafe static da* EncodeLengthPrefix(da* header, uint value)
    {
        byte tag = (byte)(value >> 24);
        // Tags 65 to 254 select mode 3. Any other tag puts its own low two bits into header bits
        // 3-4.
        int mode = (tag <= 64 || tag > 254) ? tag : 3;
        *(int*)header = *(int*)header & ~0x18;
        *(int*)header = *(int*)header | (mode & 3) << 3;
        int bits = *(int*)header;
        uint length;
        if (tag > 64 && tag <= 254)
        {
            length = 254u - tag;
        }
        else
        {
            length = value & 0xFFFFFFu;
        }
        *(int*)header = ((int)length << 7 ^ bits) & 0x7FFFFF80 ^ bits;
        return header;
    }

    internal unsafe static void ReleaseHandle(vh* handle)
    {
        khb((vg*)handle);
    }

    /// <summary>
    /// GetDefaultSurface, GetFallbackSurface and GetDefaultContext all return kee();
    /// GetDefaultHandle and GetRootNode both return kfy().
    /// </summary>
    internal unsafe static DnRecord* GetDefaultSurface()
    {
        return kee();
    }

    internal unsafe static EsRecord* GetSecondarySurface(NativeBlock1312* block)
    {
        return jdc();
    }

    internal unsafe static int ProbeStatus(NativeBlock264* block, ey* status)
    {
        return 0;
    }

    internal unsafe static void FreeNativeBlock(NativeBlock40* block)
    {
        jmm((ResourceBase*)block);
    }

    internal unsafe static DnRecord* GetFallbackSurface()
    {
        return kee();
    }

    internal unsafe static EsRecord* GetAltResource(NativeBlock752* block)
    {
        return jfc();
    }

    internal unsafe static void ReleaseSubHandle(NativeBlock3104* block)
    {
        jcl((vk*)block);
    }

    internal unsafe static DnRecord* GetRootHandle()
    {
        return kij();
    }

    internal unsafe static EsRecord* GetLinkedSurface(NativeBlock416* block)
    {
        return jgd();
    }

    [SecuritySafeCritical]
    internal unsafe static WrkWorkflowList GetWorkflowListTarget(WorkflowListHandleSlot* slot)
    {
        // The handle is read the same way as in SetTemplateTarget. A null target returns null, and
        // a target of another type makes the cast throw InvalidCastException.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        return (WrkWorkflowList)handle.Target;
    }

    internal unsafe static DnRecord* GetRootNode()
    {
        return kfy();
    }

    internal unsafe static EsRecord* GetAttachedSurface(NativeBlock560* block)
    {
        return jhg();
    }

    internal unsafe static DnRecord* GetDefaultContext()
    {
        return kee();
    }

    internal unsafe static void InitializeEmpty(NativeBlock536B* block, ClContext* context)
    {
    }

    internal unsafe static EsRecord* GetCurrentContext(NativeBlock536B* block)
    {
        return jif();
    }
}
