/*
 * Declares an update-manager contract and its callback. IUpdateManager tracks a component with its
 * ancestor and descendant flags, renames components and descendants, and reverts or tests
 * revertibility of one property of an instance. IUpdateManagerCallback receives the manager in
 * Updating, Updated and Deleting, and it is asked to write a component through a TWriter.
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
Guid("7ED7BF35-E349-11D3-AB4A-00C04FB17A72"),
TUnitName("Elrevia.Vcl.Design.Update")
]
public interface IUpdateManager
{
	/// <summary>
	/// CanRevert and Revert take the same instance and MemberInfo pair, so a caller can test before
	/// reverting.
	/// </summary>
	bool CanRevert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
	[Browsable(false)]
	Component Component
	{
		get;
	}
	[Browsable(false)]
	Component Ancestor
	{
		get;
	}
	[Browsable(false)]
	bool HasDescendents
	{
		get;
	}
	[Browsable(false)]
	bool IsDescendent
	{
		get;
	}
	void Modified();
	bool NameExists([In] string Name);
	/// <summary>
	/// Notification receives an instance together with a TOperation value.
	/// </summary>
	void Notification(MarshalByRefObject Component, TOperation Operation);
	void RenameComponent([In] string CurrentName, [In] string NewName);
	void RenameDescendents([In] string CurrentName, [In] string NewName);
	void Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
	void Update();
}

[
Guid("ABBE7254-5495-11D1-9FB5-0020AF3D82DA"),
TUnitName("Elrevia.Vcl.Design.Update")
]
public interface IUpdateManagerCallback
{
	void Updating([In] IUpdateManager Context);
	void Updated([In] IUpdateManager Context);
	void Deleting([In] IUpdateManager Context, MarshalByRefObject Instance);
	void WriteComponent(TWriter Writer, Component Component);
}
}
