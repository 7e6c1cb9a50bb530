/*
 * A contract for a property editor. It reads and writes the value as text, and lists allowed
 * values and sub-properties through callbacks. It also reports attributes that describe how the
 * property is edited.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IProperty
	{
		void Activate();
		bool AllEqual();
		bool AutoFill();
		void Edit();
		bool HasInstance(MarshalByRefObject Instance);
		/// <summary>
		/// The result is a flag set, so an editor can combine bits such as paValueList and
		/// paSortList.
		/// </summary>
		TPropertyAttributes GetAttributes();
		int GetEditLimit();

		bool GetEditValue([Out] out string Value);

		string GetName();
		void GetProperties(TGetPropProc Proc);
		MemberInfo GetPropInfo();
		Type GetPropType();

		string GetValue();

		void GetValues(TGetStrProc Proc);
		void Revert();
		void SetValue([In] string Value);
		bool ValueAvailable();
	}
}
