/*
 * A COM-visible contract for a component designer as the host sees it. Roots are created from
 * names, a stream or a creator, and found by name through FindRoot or by index through Roots and
 * GetRootsCount. It reports the active root and details of the selection. Properties are
 * enumerated either through callbacks or as arrays. It also shows or hides windows, applies option
 * changes, and receives its environment through Initialize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.Interop
{
	[Guid("71AD431A-3E4E-4932-B7D1-FF001473ADD8")]
	[ComVisible(true)]
	public interface IInteropComponentDesigner
	{
		/// <summary>
		/// Writes the current selection into a COM stream and returns an array of strings.
		/// </summary>
		string[] CopySelectionToStream([In] UCOMIStream S);

		/// <summary>
		/// CreateRoot, CreateFromStream and CreateNewRoot all take the module and file name; they
		/// differ in source: names with an Existing flag, a dated stream, or a form creator.
		/// </summary>
		IInteropRoot CreateRoot(
			[In]
			IInteropDesignerModule AModule, 
			
			[In] string AFileName, 
			bool Existing,
			
			[In] string ARootName, 
			
			[In] string AAncestor,
			
			[In] string AFileSystem);

		IInteropRoot CreateFromStream(
			[In]
			IInteropDesignerModule AModule, 
			
			[In] string AFileName, 
			
			[In] string AFileSystem,

			[In]
			IDatedStream Stream);

		IInteropRoot CreateNewRoot(
			[In]
			IInteropDesignerModule AModule, 
			
			[In] string AFileName, 
			
			[In]
			IInteropFormCreator Creator);

		string GetExtension();

		bool Active();

		/// <summary>
		/// IndexerName("Roots") gives this indexer the metadata name Roots; GetRootsCount gives the
		/// count that matches it.
		/// </summary>
		[IndexerName("Roots")]	// Mark as indexed property
		[Browsable(false)]
		IInteropRoot this[int Index] { get; }

		void DesignerOptionsChanged();
		[Browsable(false)]
		bool ControlsLocked { get; set; }

		IInteropFile FindFile([In] string FileName);

		IInteropRoot FindRoot([In] string RootName);

		IInteropRoot GetActiveRoot();

		void GetClassUnits(
			[In] string ClassName, 

			[In]
			IInteropGetStr Proc);

		string GetFirstSelectionType();

		string GetFirstSelectionUnit();

		int GetRootsCount();

		void GetRootNames(
			[In]
			IInteropGetStr Proc);

		/// <summary>
		/// GetProperties has four overloads, either callback-based or array-returning, each with or
		/// without an explicit selection and root.
		/// </summary>
		void GetProperties(
			[In]
			IInteropGetProp Proc);

		void GetProperties(
			[In]
			IInteropDesignerSelections ASelection, 

			[In]
			IInteropRoot ADesigner, 

			[In]
			IInteropGetProp Proc);

		IInteropProperty[] GetProperties();

		IInteropProperty[] GetProperties(
			[In]
			IInteropDesignerSelections ASelection,

			[In]
			IInteropRoot ADesigner);

		string GetSelectionName();

		string GetSelectionType();

		void HideWindows();
		void ShowWindows();

		void Initialize(
			[In]
			IInteropDesignEnvironment ADesignEnvironment);

		bool IsNestable(
			[In] string ClassName);

		void ModalEditDone(
			[In]
			IActivatable ReturnWindow);

		IInteropRoot OpenRootClass(
			[In] string ClassName);

		void CancelModes();

		[Browsable(false)]
		bool ReferenceExpandable { get; set; }
		[Browsable(false)]
		bool ShowReadOnlyProps { get; set; }
	}
}
