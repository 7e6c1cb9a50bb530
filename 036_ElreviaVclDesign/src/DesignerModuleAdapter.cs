/*
 * Adapts the IInteropDesignerModule held in designerModule to IDesignerModule. Each explicit
 * interface member forwards to a protected internal method of the same name, which calls the
 * interop module. On the way, IEventInfo and ICompInfo arguments are wrapped in EventInfoAdapter
 * and CompInfoAdapter, and TStrings are turned into string arrays. String enumerations come back
 * through the adapter itself: GetMethods and GetImportedRoots store the caller's callback in
 * strCallback and pass this as the IInteropGetStr sink, so the interop module's GetStrProc calls
 * reach that callback. Delphi TObject-style members delegate to TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	internal partial class DesignerModuleAdapter : IDesignerModule, IInteropGetStr
	{
		/// <summary>
		/// The interop module that every forwarding method calls; the constructor stores it
		/// unchecked, so a null argument makes each forwarding call throw.
		/// </summary>
		internal IInteropDesignerModule designerModule;
		/// <summary>
		/// Callback for the string enumeration in progress; non-null only between the assignment
		/// and the finally block of GetMethods or GetImportedRoots, and the field holds one
		/// callback at a time.
		/// </summary>
		internal TGetStrProc strCallback;
		/// <summary>
		/// Receives each string the interop module reports; strings that arrive when no enumeration
		/// is active are dropped by the null check.
		/// </summary>
		protected internal void GetStrProc(string S)
		{
		if ((strCallback != null))
		{
		strCallback(S);
		}
		}
		void IInteropGetStr.GetStrProc(string S)
		{
			GetStrProc(S);
		}
		protected internal void Activate(bool IsVisual)
		{
		designerModule.Activate(IsVisual);
		}
		void IDesignerModule.Activate(bool IsVisual)
		{
			Activate(IsVisual);
		}
		/// <summary>
		/// The event description reaches the interop module only through a new EventInfoAdapter
		/// built for this call.
		/// </summary>
		protected internal void CreateMethod([In] string Name, [In] IEventInfo AEventInfo)
		{
		designerModule.CreateMethod(Name, new EventInfoAdapter(AEventInfo));
		}
		void IDesignerModule.CreateMethod(string Name, IEventInfo AEventInfo)
		{
			CreateMethod(Name, AEventInfo);
		}
		protected internal void RootModified()
		{
		designerModule.RootModified();
		}
		void IDesignerModule.RootModified()
		{
			RootModified();
		}
		protected internal string GetAncestorClassName([In] string ClassName)
		{
		string Result = designerModule.GetAncestorClassName(ClassName);
		return Result;
		}
		string IDesignerModule.GetAncestorClassName(string ClassName)
		{
			return GetAncestorClassName(ClassName);
			}
		/// <summary>
		/// Proc is stored before the call, and the adapter passes itself as the sink, so each
		/// method name the interop module reports arrives through GetStrProc and is handed to Proc;
		/// the finally clears the field even when the call throws, so later callbacks are ignored.
		/// </summary>
		protected internal void GetMethods([In] IEventInfo AEventInfo, TGetStrProc Proc)
		{
		strCallback = Proc;
		try
		{
		designerModule.GetMethods(new EventInfoAdapter(AEventInfo), this);
		}
		finally
		{
		strCallback = null;
		}
		}
		void IDesignerModule.GetMethods(IEventInfo AEventInfo, TGetStrProc Proc)
		{
			GetMethods(AEventInfo, Proc);
		}
		protected internal bool GetRootIsTopmost()
		{
		bool Result = designerModule.RootIsTopmost;
		return Result;
		}
		bool IDesignerModule.GetRootIsTopmost()
		{
			return GetRootIsTopmost();
			}
		protected internal void RootResurrected()
		{
		designerModule.RootResurrected();
		}
		void IDesignerModule.RootResurrected()
		{
			RootResurrected();
		}
		protected internal bool MethodExists([In] string Name)
		{
		bool Result = designerModule.MethodExists(Name);
		return Result;
		}
		bool IDesignerModule.MethodExists(string Name)
		{
			return MethodExists(Name);
			}
		/// <summary>
		/// The component info passes through a new CompInfoAdapter, while the current and new names
		/// go through unchanged.
		/// </summary>
		protected internal void RenameComponent([In] ICompInfo CompInfo, [In] string CurName, [In] string NewName)
		{
		designerModule.RenameComponent(new CompInfoAdapter(CompInfo), CurName, NewName);
		}
		void IDesignerModule.RenameComponent(ICompInfo CompInfo, string CurName, string NewName)
		{
			RenameComponent(CompInfo, CurName, NewName);
		}
		protected internal void RenameRoot([In] ICompInfo CompInfo, [In] string NewName)
		{
		designerModule.RenameRoot(new CompInfoAdapter(CompInfo), NewName);
		}
		void IDesignerModule.RenameRoot(ICompInfo CompInfo, string NewName)
		{
			RenameRoot(CompInfo, NewName);
		}
		protected internal void RenameMethod([In] string CurName, [In] string NewName)
		{
		designerModule.RenameMethod(CurName, NewName);
		}
		void IDesignerModule.RenameMethod(string CurName, string NewName)
		{
			RenameMethod(CurName, NewName);
		}
		protected internal void ShowMethod([In] string Name)
		{
		designerModule.ShowMethod(Name);
		}
		void IDesignerModule.ShowMethod(string Name)
		{
			ShowMethod(Name);
		}
		/// <summary>
		/// Uses the same callback routing as GetMethods, here for the names of imported roots.
		/// </summary>
		protected internal void GetImportedRoots(TGetStrProc Proc)
		{
		strCallback = Proc;
		try
		{
		designerModule.GetImportedRoots(this);
		}
		finally
		{
		strCallback = null;
		}
		}
		void IDesignerModule.GetImportedRoots(TGetStrProc Proc)
		{
			GetImportedRoots(Proc);
		}
		protected internal void ImportRoot([In] string RootName)
		{
		designerModule.ImportRoot(RootName);
		}
		void IDesignerModule.ImportRoot(string RootName)
		{
			ImportRoot(RootName);
		}
		protected internal void RootSaving()
		{
		designerModule.RootSaving();
		}
		void IDesignerModule.RootSaving()
		{
			RootSaving();
		}
		protected internal void Notify(TNotifyCode NotifyCode)
		{
		}
		void IDesignerModule.Notify(TNotifyCode NotifyCode)
		{
			Notify(NotifyCode);
		}
		protected internal void SwapSourceVisualView()
		{
		designerModule.SwapSourceVisualView();
		}
		void IDesignerModule.SwapSourceVisualView()
		{
			SwapSourceVisualView();
		}
		protected internal string GetMethod([In] string MethodName)
		{
		string Result = designerModule.GetMethod(MethodName);
		return Result;
		}
		string IDesignerModule.GetMethod(string MethodName)
		{
			return GetMethod(MethodName);
			}
		/// <summary>
		/// Replacements is copied into a fresh string array, the interop module fills LMethodNames,
		/// and each returned name is appended to MethodNames after its existing entries.
		/// </summary>
		protected internal void AddMethods([In] byte[] Methods, TStrings Replacements, TStrings MethodNames)
		{
		string[] LReplacements = null;
		string[] LMethodNames = default(string[]);
		int I;
		// LReplacements starts null, so CopyReplacements only sizes and fills the array, with no
		// earlier elements to keep.
		CopyReplacements(Replacements, ref LReplacements);
		designerModule.AddMethods(Methods, LReplacements, out LMethodNames);
		// A null result counts as zero names, so MethodNames is left as it was.
		int LCount = (LMethodNames != null ? LMethodNames.Length : 0);
		for (I = 0; I < LCount; I++)
		{
		MethodNames.Add(LMethodNames[I]);
		}
		}
		void IDesignerModule.AddMethods(byte[] Methods, TStrings Replacements, TStrings MethodNames)
		{
			AddMethods(Methods, Replacements, MethodNames);
		}
		protected internal void GetProjectModules(TGetModuleProc Proc)
		{
		}
		void IDesignerModule.GetProjectModules(TGetModuleProc Proc)
		{
			GetProjectModules(Proc);
		}
		protected internal bool GetReadOnly()
		{
		bool Result = designerModule.ReadOnly;
		return Result;
		}
		bool IDesignerModule.GetReadOnly()
		{
			return GetReadOnly();
			}
		protected internal string GetModuleName()
		{
		string Result = designerModule.GetModuleName();
		return Result;
		}
		string IDesignerModule.GetModuleName()
		{
			return GetModuleName();
			}
		protected internal void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, [In] IEventInfo AEventInfo)
		{
		designerModule.ChainCall(MethodName, InstanceName, InstanceMethod, new EventInfoAdapter(AEventInfo));
		}
		void IDesignerModule.ChainCall(string MethodName, string InstanceName, string InstanceMethod, IEventInfo AEventInfo)
		{
			ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
		}
		protected internal bool GetUnnamed()
		{
		bool Result = designerModule.Unnamed;
		return Result;
		}
		bool IDesignerModule.GetUnnamed()
		{
			return GetUnnamed();
			}
		protected internal bool SaveModule()
		{
		bool Result = designerModule.SaveModule();
		return Result;
		}
		bool IDesignerModule.SaveModule()
		{
			return SaveModule();
			}
		protected internal void ValidateEdit()
		{
		designerModule.ValidateEdit();
		}
		void IDesignerModule.ValidateEdit()
		{
			ValidateEdit();
		}
		/// <summary>
		/// The adapter does not hold an IOTAModule; each call looks up IInteropModuleService
		/// through ElreviaIDE.GetService and asks it to build one around the interop module, and if
		/// the service is missing, LService is null and the CreateModule call throws.
		/// </summary>
		protected internal IOTAModule GetModule()
		{
		IOTAModule Result;
		IInteropModule LModule = designerModule.InteropModule;
		IInteropModuleService LService = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
		Result = LService.CreateModule(LModule);
		return Result;
		}
		IOTAModule IDesignerModule.GetModule()
		{
			return GetModule();
			}
		/// <summary>
		/// Stores the interop module without checking it.
		/// </summary>
		public DesignerModuleAdapter([In]IInteropDesignerModule AInteropDesignerModule) : base()
		{
			designerModule = AInteropDesignerModule;
		}
		/// <summary>
		/// Free and the members after it give the adapter Delphi TObject-style class and field
		/// queries, each delegating to TObjectHelper with this instance or the Self class
		/// reference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(DesignerModuleClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(DesignerModuleClass Self, [In] string Name)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(DesignerModuleClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(DesignerModuleClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(DesignerModuleClass Self, ClassReference AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(DesignerModuleClass Self, [In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(DesignerModuleClass Self, System.Reflection.MemberInfo ACode)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the type initializer of Units.Interop to run before this class is first used, so
		/// that unit's static state is set up first.
		/// </summary>
		static DesignerModuleAdapter()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
		}
		/// <summary>
		/// Replaces S with an array sized to List.Count, with negative counts clamped to zero,
		/// keeps up to that many existing elements of S, then overwrites each slot with the list's
		/// strings; for example, a list of 3 with S null gives a new 3-element array holding those
		/// 3 strings, and an empty list gives an empty array.
		/// </summary>
		private static void CopyReplacements(TStrings List, ref string[] S)
		{
		int I;
		int LCount = List.Count;
		string[] Src = S;
		string[] Dst = new string[(LCount < 0 ? 0 : LCount)];
		// The copy runs only when there are slots and an earlier array; LCopy is trimmed to LCount
		// so a longer S never overruns Dst.
		if (((LCount > 0) && (Src != null)))
		{
		int LCopy = Src.Length;
		if ((LCopy > LCount))
		{
		LCopy = LCount;
		}
		if ((LCopy > 0))
		{
		Array.Copy(Src, Dst, LCopy);
		}
		}
		S = Dst;
		for (I = 0; I < List.Count; I++)
		{
		S[I] = List.get_Strings(I);
		}
		}
	}

} // namespace Elrevia.Vcl.Design
