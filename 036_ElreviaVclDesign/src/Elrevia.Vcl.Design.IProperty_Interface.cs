/*
 * Declares property-editor contracts. IProperty covers reading, writing, reverting and editing a
 * value, and it reports attributes, sub-properties and value lists. IProperty70 adds IsDefault,
 * and IProperty80 adds an Edit overload that receives an IPropertyHost, which can drop down a
 * control or close it. IPropertyDescription and IReferenceProperty are separate interfaces that
 * can expose a description or a component reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;

using Elrevia.Vcl.Design;

using Elrevia.Delphi.Native;

namespace Elrevia.Vcl.Design
{
[
Guid("7ED7BF29-E349-11D3-AB4A-00C04FB17A72"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IProperty
{
	void Activate();
	bool AllEqual();
	bool AutoFill();
	void Edit();
	bool HasInstance(MarshalByRefObject Instance);
	TPropertyAttributes GetAttributes();
	int GetEditLimit();
	/// <summary>
	/// The text is returned through the out parameter, while the bool is a separate result.
	/// </summary>
	bool GetEditValue(out string Value);
	string GetName();
	/// <summary>
	/// Sub-properties and value lists are delivered one by one through the callback rather than
	/// returned as a collection.
	/// </summary>
	void GetProperties(TGetPropProc Proc);
	System.Reflection.MemberInfo GetPropInfo();
	Type GetPropType();
	string GetValue();
	void GetValues(TGetStrProc Proc);
	void Revert();
	void SetValue([In] string Value);
	bool ValueAvailable();
}

[
Guid("57B97F18-B47F-4635-94CB-3344783E7069"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IProperty70 : IProperty
{
	[Browsable(false)]
	bool IsDefault
	{
		get;
	}
}

[
Guid("A02577DB-D5E5-4374-A8AB-4B2F83177878"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IProperty80 : IProperty
{
	/// <summary>
	/// This overload coexists with the parameterless Edit inherited from IProperty and also tells
	/// the editor whether a double click started it.
	/// </summary>
	void Edit([In] IPropertyHost Host, bool DblClick);
}

[
Guid("093B302C-2AFC-4891-9B17-FAB69678C956"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IPropertyHost
{
	void DropDownControl(MarshalByRefObject Control);
	void CloseDropDown();
}

[
Guid("FEAA70CD-F6BC-44D7-8D1D-ED9CB9146075"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IPropertyDescription
{
	string GetDescription();
}

[
Guid("C7EE2B1E-3F89-40AD-9250-D2667BA3D46B"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IReferenceProperty
{
	Component GetComponentReference();
}
}
