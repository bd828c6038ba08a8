using System;
using System.Reflection;
using System.Runtime.InteropServices;
using PxManagedUtils;

namespace WrkMgdUtil
{
	public class WrkCloner
	{
		/// <summary>
		/// Unlike Process, rejects a null root object.
		/// </summary>
		public static object DeepCopy(object obj)
		{
			if (obj == null)
				throw new ArgumentNullException("Object cannot be null");
			return Process(obj);
		}

		public static object Process(object obj)
		{
			if (obj == null) return null;

			Type objectType = obj.GetType();

			// Value types and strings are returned as they are; boxed values are not copied again.
			if (objectType.IsValueType || objectType == typeof(String))
				return obj;

			if (objectType.IsArray)
			{
				// Empty arrays are returned as the same instance, not a new one.
				if (((Array)obj).Length > 0)
				{
					Array arrayOfObjects = Array.CreateInstance(objectType.GetElementType(), ((Array)obj).Length);
					for (int i = 0; i < ((Array)obj).Length; i++)
						arrayOfObjects.SetValue(Process(((Array)obj).GetValue(i)), i);
					return Convert.ChangeType(arrayOfObjects, obj.GetType());
				}
				else
					return obj;
			}

			// Needs a public parameterless constructor; only fields declared on the runtime type
			// are copied, so private fields of base classes keep their constructor defaults.
			if (objectType.IsClass)
			{
				object objectCopy = Activator.CreateInstance(obj.GetType());
				FieldInfo[] fieldInfo = objectType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

				for (int i = 0; i < fieldInfo.Length; i++)
				{
					FieldInfo fi = fieldInfo[i];

					// Pointer fields are left at their default in the copy.
					if (fi.FieldType.IsPointer)
						continue;
					object[] customAttribute = fi.GetCustomAttributes(typeof(WrkNonClonableAttribute), true);
					var attr = ((customAttribute.Length == 1) ? (WrkNonClonableAttribute)(customAttribute
						[0])
						: null);
					// Non-clonable fields without Reference stay at the constructor default; with
					// Reference the copy shares the same instance.
					if ((attr != null) && !attr.Reference)
						continue;

					object fieldValue = fi.GetValue(obj);
					if (fieldValue == null)
						continue;
					if ((attr != null) && attr.Reference)
						fi.SetValue(objectCopy, fieldValue);
					else
						fi.SetValue(objectCopy, WrkCloner.Process(fieldValue));
				}
				return objectCopy;
			}

			// Reached for types that are neither value, string, array nor class, such as pointer
			// or interface types.
			throw new ArgumentException("Unknown type");
		}
	}

	internal class ManagedToNative
	{
		/// <summary>
		/// Converts through an ANSI buffer, so characters outside the current code page are lost;
		/// the buffer is freed after the native copy.
		/// </summary>
		public static unsafe void ToCString(string from, ATL.NativeCopyHandle* to)
		{
			IntPtr ansiText = Marshal.StringToHGlobalAnsi(from);
			sbyte* chars = (sbyte*)ansiText.ToPointer();
			Module1.vgq(to, chars);
			Marshal.FreeHGlobal(new IntPtr((void*)chars));
		}
	}

	internal class NativeToManaged
	{
	}

	internal class CPxObjToVar
	{
		/// <summary>
		/// Returns 0 when the target implements IWrkAutoCopy and copied, 1 when it does not.
		/// </summary>
		public static int CopyMgdObject(object objTo, object objFrom)
		{
			PxManagedUtils.WrkInterfaces.IWrkAutoCopy autoCopy = objTo as PxManagedUtils.WrkInterfaces.IWrkAutoCopy;
			if (autoCopy != null)
			{
				autoCopy.DeepCopy(objFrom);
				return 0;
			}
			return 1;
		}
	}
}
