using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using Microsoft.Win32;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Provides functions for LINQ. For example if you have a class named "MyClass" with a property: "public MyProperty { get; set; }"
	/// this class will allow you to get the property name via the following code:
	/// string myMemeber = LinqLib.GetName&lt;MyClass&gt;(f => f.MyProperty);
	/// With the above code, myMemeber will equal "MyProperty".
	/// </summary>
	internal static class LinqLib
	{
		public static string GetName<T>(Expression<Func<T, object>> expression)
		{
			// A property on a value type is wrapped in Convert to reach object, handled by the
			// Convert branch below.
			if (expression.Body.NodeType == ExpressionType.MemberAccess)
				return (expression.Body as MemberExpression).Member.Name;
			// For a method call the method name is returned, e.g. f => f.ToString() gives
			// "ToString".
			if (expression.Body.NodeType == ExpressionType.Call)
				return (expression.Body as MethodCallExpression).Method.Name;

			else if (expression.Body.NodeType == ExpressionType.Convert)
				return ((expression.Body as UnaryExpression).Operand as MemberExpression).Member.Name;
			else
				throw new InvalidOperationException(string.Format("Unsupported NodeType: '{0}'", expression.Body.NodeType));
		}

		/// <summary>
		/// Returns the dotted path of the fields and properties accessed by a simple Linq expression.
		/// </summary>
		/// <exception cref="InvalidOperationException">If the member is not a Field or a Property, or it is a method call.</exception>
		public static string GetPropertyPath<T>(Expression<Func<T, object>> expression)
		{
			IList<string> list = new List<string>();
			Expression expressionPoint = expression.Body;
			// Walks from the outermost member to the parameter, so names are collected last-first
			// and reversed below.
			while (expressionPoint.NodeType != ExpressionType.Parameter)
			{
				switch (expressionPoint.NodeType)
				{
					case ExpressionType.Convert:
					case ExpressionType.MemberAccess:
						// Convert is unwrapped to its operand, which must be a member access; a
						// boxed method call throws InvalidCastException instead.
						MemberExpression expMember = expressionPoint.NodeType == ExpressionType.MemberAccess ? (MemberExpression)expressionPoint : (MemberExpression)((UnaryExpression)expressionPoint).Operand;
						if (expMember.Member.MemberType != System.Reflection.MemberTypes.Property && expMember.Member.MemberType != System.Reflection.MemberTypes.Field )
						{
							string excText = string.Format("Member '{0}' is of type {1} a Property or Field is expected.", expMember.Member.Name, expMember.Member.MemberType);
							throw new InvalidOperationException(excText);
						}
						list.Add(expMember.Member.Name);
						// A static member has no inner expression, so the next loop test fails
						// with a NullReferenceException.
						expressionPoint = expMember.Expression;
						break;
					case ExpressionType.Call:
						MethodCallExpression expCall = (MethodCallExpression)expressionPoint;
						string excText2 = string.Format("Member '{0}' is a method call but a Property or Field is expected.", expCall.Method.Name);
						throw new InvalidOperationException(excText2);
					default:
						string excText3 = string.Format("The expression NodeType '{0}' is not supported, expected MemberAccess, Convert, or Call.", expressionPoint.NodeType);
						throw new InvalidOperationException(excText3);
				}
			}
			// Example: f => f.A.B collects "B","A" and returns "A.B"; f => f gives "".
			string[] props = list.Reverse().ToArray();
			return string.Join(".", props);
		}

		#region Registry Function

		public static List<string> GetInstalledApplicationList()
		{
			// Only the registry view of this process is read, so on 64-bit Windows a 32-bit
			// process sees a different list.
			string RegistryLocation = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
			List<string> applicationList = new List<string>();

			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryLocation))
			{
				// Subkeys without a DisplayName are skipped; subkeys opened here are not disposed.
				var query = key.GetSubKeyNames()
							.Select(keyName => new { Key = keyName, SubKey = key.OpenSubKey(keyName) })
							.Select(@t => new { DisplayName = @t.SubKey.GetValue("DisplayName") });

				foreach (var q in query)
					if (q.DisplayName != null)
						applicationList.Add(q.DisplayName.ToString());

			}
			// Sorted with the current culture; duplicate names are kept.
			applicationList.Sort();
			return applicationList;
		}
		#endregion
	}
}
