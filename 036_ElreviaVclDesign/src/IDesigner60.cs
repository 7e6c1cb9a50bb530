/*
 * Core designer contract. It marks the root modified; creates, names, lists and renames event
 * methods; manages the selection and clipboard; looks up components and objects by name; and
 * reports paths, options, scroll ranges and the ancestor designer. Listing calls return void and
 * take a TGetStrProc or TGetModuleProc, so results go back only through that argument.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("A29C6480-D4AF-11D3-BA96-0080C78ADCDB")]
	public interface IDesigner60
	{
		void Activate();
		void Modified();
		TMethod CreateMethod([In] string Name, TTypeData TypeData);
		string GetMethodName([In] TMethod Method);
		void GetMethods(TTypeData TypeData, TGetStrProc Proc);
		string GetPathAndBaseExeName();
		string GetPrivateDirectory();
		string GetBaseRegKey();
		TCustomIniFile GetIDEOptions();
		void GetSelections([In] IDesignerSelections List);
		bool MethodExists([In] string Name);
		void RenameMethod([In] string CurName, [In] string NewName);
		void SelectComponent(MarshalByRefObject Instance);
		void SetSelections([In] IDesignerSelections List);
		void ShowMethod([In] string Name);
		void GetComponentNames(TTypeData TypeData, TGetStrProc Proc);
		Component GetComponent([In] string Name);
		string GetComponentName(Component Component);
		MarshalByRefObject GetObject([In] string Name);
		string GetObjectName(MarshalByRefObject Instance);
		void GetObjectNames(TTypeData TypeData, TGetStrProc Proc);
		bool MethodFromAncestor([In] TMethod Method);
		Component CreateCurrentComponent(Component Parent, [In] TRect Rect);
		bool IsComponentLinkable(Component Component);
		bool IsComponentHidden(Component Component);
		void MakeComponentLinkable(Component Component);
		/// <summary>
		/// PropInfo is a reflection MemberInfo, so the member of Instance is identified by metadata
		/// rather than by a string name.
		/// </summary>
		void Revert(MarshalByRefObject Instance, MemberInfo PropInfo);

		[Browsable(false)]
		bool IsDormant
		{
			get;
		}

		void GetProjectModules(TGetModuleProc Proc);
		
		[Browsable(false)]
		IDesigner AncestorDesigner
		{
			get;
		}
	
		bool IsSourceReadOnly();
		TPoint GetScrollRanges([In] TPoint ScrollPosition);
		void Edit([In] Component Component);
		/// <summary>
		/// The two ChainCall overloads differ only in the last argument, TTypeData or IEventInfo.
		/// IDesigner80 adds the same split for CreateMethod and GetMethods.
		/// </summary>
		void ChainCall([In] string MethodName, [In] string InstanceName,
			[In] string InstanceMethod, TTypeData TypeData);
		void ChainCall([In] string MethodName, [In] string InstanceName,
			[In] string InstanceMethod, [In] IEventInfo AEventInfo);
		void CopySelection();
		void CutSelection();
		bool CanPaste();
		void PasteSelection();
		/// <summary>
		/// ADoAll has a metadata default of false.
		/// </summary>
		void DeleteSelection([DefaultParameterValue(false)] bool ADoAll);
		void ClearSelection();
		void NoSelection();
		/// <summary>
		/// All three file names are ref, so the implementer writes them into the caller's
		/// variables.
		/// </summary>
		void ModuleFileNames(ref string ImplFileName, ref string IntfFileName,
			ref string FormFileName);
		string GetRootClassName();
		string UniqueName([In] string BaseName);
		
		[Browsable(false)]
		Component Root
		{
			get;
		}
		
		TShiftState GetShiftState();
		void ModalEdit(char EditKey, [In] IActivatable ReturnWindow);
		void SelectItemName([In] string PropertyName);
		void Resurrect();
	}
}
