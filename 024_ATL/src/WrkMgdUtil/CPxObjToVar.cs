/*
 * WrkCloner deep-copies object graphs by reflection. Value types and strings are returned
 * unchanged, arrays are cloned with each element processed, and other classes are instantiated and
 * copied field by field, following WrkNonClonableAttribute. ManagedToNative hands an ANSI copy of
 * a string to Module1.vgq. CPxObjToVar leaves copying to objects that implement IWrkAutoCopy.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using PxManagedUtils;

namespace WrkMgdUtil
{
	public class WrkCloner
	{
		public static object DeepCopy(object obj)
		{
			// Only the root is rejected when null. Process returns null for null values met deeper
			// in the graph.
			if (obj == null)
				throw new ArgumentNullException("Object cannot be null");
			return Process(obj);
		}

		public static object Process(object obj)
		{
			if (obj == null) return null;

			Type objectType = obj.GetType();

			// These are returned as the same instance and are not traversed further.
			if (objectType.IsValueType || objectType == typeof(String))
				return obj;

			if (objectType.IsArray)
			{
				// An empty array is returned as is, so the copy shares it with the original.
				if (((Array)obj).Length > 0)
				{
					// Clone gives an array of the same type, shape and bounds. Each element is
					// then replaced by its processed copy.
					Array arrayOfObjects = (Array)((Array)obj).Clone();
					int[] index = new int[arrayOfObjects.Rank];
					for (int i = 0; i < arrayOfObjects.Length; i++)
					{
						// Turns the flat position i into one index per dimension, last dimension
						// fastest. For a 2x3 array with zero lower bounds, i=4 gives
						// index[1]=4%3=1, rem=1, then index[0]=1%2=1, so [1,1].
						int rem = i;
						for (int d = arrayOfObjects.Rank - 1; d >= 0; d--)
						{
							index[d] = arrayOfObjects.GetLowerBound(d) + rem % arrayOfObjects.GetLength(d);
							rem /= arrayOfObjects.GetLength(d);
						}
						arrayOfObjects.SetValue(Process(((Array)obj).GetValue(index)), index);
					}
					return Convert.ChangeType(arrayOfObjects, obj.GetType());
				}
				else
					return obj;
			}

			// Needs a public parameterless constructor; fields of every class in the hierarchy are
			// copied, private ones of base classes included.
			if (objectType.IsClass)
			{
				object objectCopy = Activator.CreateInstance(obj.GetType());
				var fieldList = new System.Collections.Generic.List<FieldInfo>();
				for (Type t = objectType; t != null; t = t.BaseType)
					fieldList.AddRange(t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly));
				FieldInfo[] fieldInfo = fieldList.ToArray();

				for (int i = 0; i < fieldInfo.Length; i++)
				{
					FieldInfo fi = fieldInfo[i];

					// Pointer fields are skipped, so the copy keeps whatever its constructor put
					// there.
					if (fi.FieldType.IsPointer)
						continue;
					object[] customAttribute = fi.GetCustomAttributes(typeof(WrkNonClonableAttribute), true);
					var attr = ((customAttribute.Length == 1) ? (WrkNonClonableAttribute)(customAttribute
						[0])
						: null);
					// A field marked with Reference false is not copied. With Reference true, the
					// copy shares the original's value, and an unmarked field is copied
					// recursively.
					if ((attr != null) && !attr.Reference)
						continue;

					object fieldValue = fi.GetValue(obj);
					// A null field is skipped rather than written, so the copy keeps its
					// constructor's value for that field.
					if (fieldValue == null)
						continue;
					if ((attr != null) && attr.Reference)
						fi.SetValue(objectCopy, fieldValue);
					else
						fi.SetValue(objectCopy, WrkCloner.Process(fieldValue));
				}
				return objectCopy;
			}

			throw new ArgumentException("Unknown type");
		}
	}

	internal class ManagedToNative
	{
		public static unsafe void ToCString(string from, ATL.NativeCopyHandle* to)
		{
			// The unmanaged buffer is freed right after Module1.vgq returns, so the pointer is
			// valid only during that call.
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
		/// Returns 0 after objTo copies from objFrom through IWrkAutoCopy. Returns 1, touching
		/// neither object, when objTo does not implement it.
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
