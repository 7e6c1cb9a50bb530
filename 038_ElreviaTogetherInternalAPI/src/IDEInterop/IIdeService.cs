using System;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Globalization;
using System.Windows.Forms;
using Elrevia.SCI;

namespace Elrevia.Together.InternalAPI.IDEInterop
{
	// The menu id of the root menus
	public enum RootMenu { File = 0, Edit = 1, View = 2, Project = 3, Build = 4, Debug = 5, Tools = 6, CodeContext = 7 };
	
	public delegate void MenuItemClickHandler();
		
	/// <summary>
	/// Defines the Save-Changes values.
	/// </summary>
	public enum SaveChanges {SaveChangesNo, SaveChangesPrompt, SaveChangesYes};
	
	/// <summary>
	/// QueryEdit-Result.
	/// </summary>
	public enum QueryEditResult
	{
		/// <summary>
		/// UserCanceled and EditNotOk both equal 1, so a result cannot tell a cancel from a refused
		/// edit.
		/// </summary>
		EditOk          = 0,        // NoQuery | FileCanBeEdited | MaybeCheckedout
		UserCanceled    = 1 ,       // if "FileCanBeEdited" is returned
		EditNotOk       = 1         // User Canceled or EditNotPossible

	};

	/// <summary>
	/// Addional QueryEdit-Flags.
	/// </summary>
	[Flags]
	public enum QueryEditFlags
	{
		/// <summary>
		/// This value is 0, so it cannot be tested with a bitwise check, which always succeeds.
		/// Test for ForceInMemoryEdits or DisallowInMemoryEdits instead.
		/// </summary>
		AllowInMemoryEdits       = 0x00,  // Default mode
		ForceInMemoryEdits       = 0x01,
		DisallowInMemoryEdits    = 0x02,  // Some conventional compilers cannot handle dynamic project/file load/save
		SilentMode               = 0x04,  // If this flag is set then no prompting before Edit
		ImplicitEdit             = 0x08,
		ReportOnly               = 0x10,
		NoReload                 = 0x20,  // If used always make sure to call Return on EditResult.FileCanBeEdited
		ForceEdit_NoPrompting    = 0x40   // Always checkout using TFS without asking in prompt dialog box
	};

	/// <summary>
	/// Additional QueryEdit-Flags.
	/// </summary>
	[Flags]
	public enum QueryEditResultFlags
	{
		MaybeCheckedout = 0x01,       // Result: File can be edited and was checked out by TFS   
		MaybeChanged    = 0x02,       // To be implemented by implementer if this is feasible and what it means
		InMemoryEdit    = 0x04,       // In-memory edit executed
		InMemoryEditNotAllowed = 0x08,// In-memory edit was disallowed
		/// <summary>
		/// NoisyCheckoutRequired and NoisyPromptRequired share 0x10 and cannot be told apart.
		/// </summary>
		NoisyCheckoutRequired  = 0x10,// Same as NoisyPromptRequired
		NoisyPromptRequired    = 0x10,// QueryEdit ResultFlag: this result needs "Issue a Checkout Command" dialog
		CheckoutCanceledOrFailed=0x20,// Canceled checkout for TFS or it failed

		EditNotPossible      = 0x40,  // Result: The operation QueryEdit has failed but the appropriate edit flag has not been provided
		ReadOnlyNotUnderScc  = 0x80,  //if set indicates that the file is read only and not under Scc
		ReadOnlyUnderScc     = 0x100  //if set indicates that the file is read only and under Scc
	};

	/// <summary>
	/// Result for a query save (IdeInterop.IIdeService.QEQS_QuerySaveFile and IdeInterop.IIdeService.QEQS_QuerySaveFiles)
	/// </summary>
	public enum QuerySaveResult
	{
		/// <summary>
		/// NoSave_UserCanceled and NoSave_Cancel are both 1, so compare only against NoSave_Cancel.
		/// </summary>
		SaveOK = 0,	// use this with Return to do the actual save
		NoSave_UserCanceled = 1,            // if "File can be saved" has been returned
		NoSave_Cancel = 1,					// This should be the only used cancel flag  
		ForceSaveAs = 2,						// Don't do anything (do not save), and force SaveAs handling by the caller
		NoSave_Continue = 3,					// No save, perform other actions
		NoSave_NoisyPromptRequired = 4		// Do not save file - notify superior worker, that he has to invoke my service-prompt

	};

	/// <summary>
	/// Summary description for IIdeService.
	/// </summary>
	public interface IIdeService
	{
		IIdeSolutionSpecific SolutionSpecific
		{
			get;
		}

		/// <summary>
		/// Toolbox calls. ToolBox_ActionCompleted should follow the use of the selected action.
		/// </summary>
		string ToolBox_GetSelectedActionID();
		void ToolBox_ResetToPointer();
		void ToolBox_Refresh();
		void ToolBox_ActionCompleted();
		void ToolBox_ForceSelectCurrentTab();

		#region QueryEdit-Support
		/// <summary>
		/// Queries whether the given file may be edited.
		/// </summary>
		/// <param Name="FileName">the name of the queried file</param>
		/// <param Name="Flags">(Optional) combination of flags</param>
		/// <param Name="NoSaveAs">true if SaveAs is not an option</param>
		/// <param Name="ResultFlags">flags passed back by the underlying system, if some more
		/// details are needed by the host.</param>
		/// <returns>the result of the query.</returns>
		QueryEditResult QEQS_QueryEditFile(string FileName,
			                      QueryEditFlags Flags,
								  bool NoSaveAs,
								  out QueryEditResultFlags ResultFlags);
		
		/// <summary>
		/// Single-file form of QEQS_QuerySaveFiles.
		/// </summary>
		QuerySaveResult QEQS_QuerySaveFile(string FileName, bool NoSaveAs);

		/// <summary>
		/// Queries whether the given files may be edited.
		/// </summary>
		/// <param Name="FileNames"> the names of the queried files. Files shall be unique</param>
		/// <param Name="Flags">(Optional) combination of flags</param>
		/// <param Name="NoSaveAs">true if SaveAs is not an option for one of the specified files</param>
		/// <param Name="ResultFlags">flags passed back by the underlying system, if some more
		/// details are needed by the host.</param>
		/// <returns>the result of the query.</returns>
		QueryEditResult QEQS_QueryEditFiles(string[] FileNames,
                                  QueryEditFlags Flags,
								  bool[] NoSaveAs,
						          out QueryEditResultFlags ResultFlags);

		/// <summary>
		/// NoSaveAs is indexed in parallel with FileNames, so both arrays must have the same
		/// length.
		/// </summary>
		QuerySaveResult QEQS_QuerySaveFiles(string[] FileNames, bool[] NoSaveAs);
		#endregion

		#region Main-Window-Support
		/// <summary>
		/// Owner window for dialogs the add-in shows.
		/// </summary>
		System.Windows.Forms.IWin32Window MainIDEWindow
		{
			get;
		}

		string StatusBarText
		{
			get;
			set;
	}

		/// <summary>
		/// Returns focus to the window that was active before the add-in's window.
		/// </summary>
		void ActivateLastActiveWindow();
		#endregion

		void RefreshPropertyBrowser();

		/// <summary>
		/// Checks out the given file.
		/// </summary>
		/// <param name="FullFileName"></param>
		/// <returns></returns>
		bool CheckOutFile(string FullFileName);

	/// <summary>
	/// Checks Out the whole project in which the given Element is embedded. 
	/// </summary>
	/// <param name="Element">An Element in a Model Persistent file (model) or the model itself.</param>
	/// <returns></returns>
	bool CheckOutProjectFor(Element Element);

	void OpenSourceFileFor(Element Element);

	/// <summary>
	/// Open language specific source file from a corresponding diagram element.
	/// </summary>
	/// <param name="sciObject">diagram represented as element.</param>
	void OpenSourceFile(SciObject sciObject);

		/// <summary>
		/// Selects the element in the code editor, SciElement must be an ISSModelElement
		/// </summary>
		/// <param Name="SciElement"></param>
		/// <param Name="StartOffset"></param>
		/// <param Name="EndOffset"></param>
		void SelectElementInCenter(object SciElement, int StartOffset, int EndOffset);
		/// <summary>
		/// Without EndOffset, only a position is given instead of a range.
		/// </summary>
		void SelectElement(object SciElement, int StartOffset, int EndOffset);
		void SelectElement(object SciElement, int StartOffset);
		void ShowModelExplorer(bool Activate);

		void ShowHelpTopicFromKeyword(string Keyword);
	
		/// <summary>
		/// Opens an URL in a new IDE Internal Browser Window.
		/// </summary>
		/// <param Name="URL">Fully qualified URL Path.</param>
		void OpenURLInInternalBrowser(string URL);

		void ShowErrorMessageBox(string Caption, string Text);

		void OpenDiagram(string fileName);
		void OpenDiagram(string fileName, bool Activate);
		/// <summary>
		/// SaveFlag decides whether unsaved changes are discarded, prompted for, or saved.
		/// </summary>
		void CloseDiagram(string FileName, SaveChanges SaveFlag);

		string GetActiveDocumentProjectName();
		string GetSolutionPath();
		string GetSolutionFolder();
		string GetSolutionName();

		/// <summary>
		/// Write-only switches. The host keeps the state, and it cannot be read back here.
		/// </summary>
		bool FileMonitoringEnable { set; }
		bool PropertyBrowserLocked { set; }

		/// <summary>
		/// Disable all Windows that aren't a child of ParentHwnd, making them modal.
		/// This is used to make some Windows modal, which don't have such a feature.
		/// </summary>
		/// <param Name="fEnable"></param>
		void DisableWindowsModal(bool fEnable);

		/// <summary>
		/// Assign a win32 windows as an COM parent to a Win control.
		/// </summary>
		/// <param Name="DialogControl"></param>
		void AssignParent(Control DialogControl);

		bool IsTextEditorActive();

		/// <summary>
		/// Offsets are returned through out parameters, together with the file they belong to.
		/// </summary>
		void GetTextEditorContext(out string FileQualifiedName, out int StartOffset, out int EndOffset);

		void CreateProjectViaDialog();

		object Site {get;}
		
		void InitLocale();
		
		/// <summary>
		/// Should be set consistently with InitLocale, which prepares the locale.
		/// </summary>
		CultureInfo CurrentCulture { get;set; }

		/// <summary>
		/// Hwnd values are native window handles, passed as IntPtr.
		/// </summary>
		IntPtr GetFocus();
		void SetFocus(IntPtr Hwnd);
		void ShowToolWindow(IToolWindow Content);
		/// <summary>
		/// Monitor used to watch files for external changes.
		/// </summary>
		IIdeFileChangeMonitor IdeFileChageMonitor{get;}
		bool SolutionExists{get;}
	}
}
