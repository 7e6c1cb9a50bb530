/*
 * Services a designer asks of its host environment: notices about renames, activation,
 * modification and selection, lookup of components by name, paths, a registry key and option
 * sources, the current palette tool and time, window geometry, and backup and template requests.
 * Two TEvent properties, hidden from the property browser, expose the package install and
 * uninstall events.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("969FDB46-668F-46FC-B9C3-D4435109D2EB")]
	public interface IDesignEnvironment
	{
		//      Notifications
		void ActiveRootModified();
		void ComponentRenamed([In] string CurName, [In] string NewName);
		
		//      Component manipulation
		Component FindComponent([In] string Name);
		
		//      Dialogs, windows, options
		void ExecDesignDialog(TDesignDialog DesignDialog);
		void RootActivated();
		void RootDeactivated();
		string GetPathAndBaseExeName();
		string GetPrivateDirectory();
		string GetBaseRegKey();
		TCustomIniFile GetIDEOptions();
		bool GetToolSelected();
		IInternalPaletteItem GetCurCompClass();
		int GetCurTime();
		/// <summary>
		/// Options is passed by ref, so the implementer fills or updates the caller's
		/// TDesignerOptions.
		/// </summary>
		void GetDesignerOptions(ref TDesignerOptions Options);
		TRect GetMainWindowSize();
		TPoint GetWorkspaceOrigin();
		
		[Browsable(false)]
		TEvent PackagesEvInstalled
		{
			get;
		}
	
		[Browsable(false)]
		TEvent PackagesEvUninstalling
		{
			get;
		}
	
		void LoadCustomModuleClass([In] string ClassName, [In] IComponentDesigner Designer);
		void ModalEdit(char EditKey, [In] IActivatable ReturnWindow);
		void OpenRoot([In] string RootName, bool Show);
		void ResetCompClass();
		void SelectionChanged();
		void SelectItemName([In] string PropertyName);
		
		//      General notifications
		string MakeBackupFileName([In] string FileName);
		bool CreateBackupFile();
		void RequestTemplate([In] string UnitName, [In] string CompName, TStream Stream,
			TStrings Dependencies);
	
		/// <summary>
		/// The signature matches IDesignNotification.ItemDeleted, so one class can satisfy both
		/// interfaces with a single public method.
		/// </summary>
		void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem);
	}
}
