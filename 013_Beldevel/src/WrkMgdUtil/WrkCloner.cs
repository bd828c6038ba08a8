/*
 * Deep-copies an object graph by reflection. Strings and value types are returned as they are, and
 * arrays are cloned with each element copied recursively. Other classes are rebuilt through a
 * parameterless constructor, and every instance field is copied recursively. DeepCopy rejects
 * null, while Process returns null for it.
 */
using System;
using System.Reflection;
using PxManagedUtils;

namespace WrkMgdUtil
{
	public class WrkCloner
	{
		public static object DeepCopy(object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(StringResources.ljf(31542));
			}
			return Process(obj);
		}

		public static object Process(object obj)
		{
			if (obj == null)
			{
				return null;
			}

			Type type = obj.GetType();

			// Boxed value types are returned unchanged, so reference fields inside a struct stay
			// shared with the source.
			if (type.IsValueType)
			{
				return obj;
			}
			if (type == typeof(string))
			{
				return obj;
			}
			if (type.IsArray)
			{
				Array source = (Array)obj;
				// An empty array comes back as the same instance.
				if (source.Length > 0)
				{
					Array copy = (Array)source.Clone();
					int[] index = new int[copy.Rank];
					for (int i = 0; i < source.Length; i++)
					{
						int rem = i;
						// Turns the flat position into a row-major index, starting from the last
						// dimension. Example: in a 2x3 array, i=4 gives [1,1].
						for (int d = copy.Rank - 1; d >= 0; d--)
						{
							index[d] = copy.GetLowerBound(d) + rem % copy.GetLength(d);
							rem /= copy.GetLength(d);
						}
						copy.SetValue(Process(source.GetValue(index)), index);
					}
					return Convert.ChangeType(copy, obj.GetType());
				}
				return obj;
			}
			if (!type.IsClass)
			{
				throw new ArgumentException(StringResources.ljf(31520));
			}

			// The class needs a parameterless constructor, and skipped fields keep whatever that
			// constructor assigned.
			object clone = Activator.CreateInstance(obj.GetType());
			// Fields of every class in the hierarchy are copied, private ones of base classes included.
			var fieldList = new System.Collections.Generic.List<FieldInfo>();
			for (Type t = type; t != null; t = t.BaseType)
				fieldList.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			FieldInfo[] fields = fieldList.ToArray();
			foreach (FieldInfo field in fields)
			{
				if (field.FieldType.IsPointer)
				{
					continue;
				}
				object[] customAttributes = field.GetCustomAttributes(typeof(WrkNonClonableAttribute), true);
				WrkNonClonableAttribute nonClonable = null;
				if (customAttributes.Length == 1)
				{
					nonClonable = (WrkNonClonableAttribute)customAttributes[0];
				}
				// When Reference is false the field is skipped; when it is true the field shares
				// the source object instead of copying it.
				if (nonClonable != null && !nonClonable.Reference)
				{
					continue;
				}
				object value = field.GetValue(obj);
				if (value == null)
				{
					continue;
				}
				if (nonClonable != null && nonClonable.Reference)
				{
					field.SetValue(clone, value);
				}
				else
				{
					field.SetValue(clone, Process(value));
				}
			}
			return clone;
		}

		public WrkCloner()
		{
		}
	}
}
