/*
 * Link from a designer to the source module behind it. It creates, lists, shows, renames and
 * chains event methods, renames components and the root, and imports roots. It reacts to saving
 * and notify codes, and reports read-only, unnamed and topmost state plus the ToolsAPI IOTAModule.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	[Guid("7ED7BF27-E349-11D3-AB4A-00C04FB17A72")]
	public interface IDesignerModule
	{
		void Activate(bool IsVisual);
		void CreateMethod([In] string Name, [In] IEventInfo AEventInfo);
		void RootModified();
		string GetAncestorClassName([In] string ClassName);
		void GetMethods([In] IEventInfo AEventInfo, TGetStrProc Proc);
	
		[Browsable(false)]
		bool RootIsTopmost
		{
			get;
		}
	
		void RootResurrected();
		bool MethodExists([In] string Name);
		/// <summary>
		/// Both renames take an ICompInfo beside the names; RenameRoot needs only the new name.
		/// </summary>
		void RenameComponent([In] ICompInfo CompInfo, [In] string CurName, [In] string NewName);
		void RenameRoot([In] ICompInfo CompInfo, [In] string NewName);
		void RenameMethod([In] string CurName, [In] string NewName);
		void ShowMethod([In] string Name);
		/// <summary>
		/// Returns nothing itself; imported root names reach the caller only through Proc.
		/// </summary>
		void GetImportedRoots(TGetStrProc Proc);
		void ImportRoot([In] string RootName);
		void RootSaving();
		void Notify(TNotifyCode NotifyCode);
		void SwapSourceVisualView();
		string GetMethod([In] string MethodName);
		void AddMethods([In] byte[] Methods, TStrings Replacements, TStrings MethodNames);
		void GetProjectModules(TGetModuleProc Proc);
	
		[Browsable(false)]
		bool ReadOnly
		{
			get;
		}

		string GetModuleName();
		void ChainCall([In] string MethodName, [In] string InstanceName,
			[In] string InstanceMethod, [In] IEventInfo AEventInfo);
	
		[Browsable(false)]
		bool Unnamed
		{
			get;
		}
	
		bool SaveModule();
		void ValidateEdit();
	
		[Browsable(false)]
		IOTAModule Module
		{
			get;
		}
	}
}
