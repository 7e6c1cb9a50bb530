/*
 * Adds one unit to the uses clause of the current Delphi source file, either from a selection
 * dialog or directly by name. DelphiImportRefactoringItem chooses a .NET or Win32 import
 * refactoring once, when it is built, and forwards caption, kind, help id and Invoke to it through
 * IDelphiImport. Both refactorings call back into the item: its DoAddItems fills their list, its
 * CreateImportForm builds their dialog, and its DoImport applies the chosen unit. DoImport records
 * the uses-list edit through an ASTUpdater on a CodeUpdater and then writes it through the file's
 * writer. ImportScope uses the same DoImport but skips the dialog.
 */
extern alias DelphiRuntime;
using System;
using System.Collections;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Collections.Generic;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Delphi;
using TUnitNameAttribute = DelphiRuntime::Elrevia.Delphi.TUnitNameAttribute;
namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// Item shown in the import list; data holds whatever was attached when it was added, and the
	/// .NET refactoring's AddItem inspects it when it is a Type.
	/// </summary>
	internal class DelphiImportStruct : BaseImportStruct
	{
		public object data;
		public DelphiImportStruct(string name, string unitName, object data) : base(name, unitName)
		{
			this.data = data;
		}
	}
	internal class DelphiImportRefactoringItem : BaseRefactoringItem, IImportScopeRefactoringItem, IRefactoringItem
	{
		private IDelphiImport refactoring;
		public DelphiImportRefactoringItem(DelphiFileSymbolManager manager) : base(manager)
		{
			// The project kind is read only here, so the chosen refactoring stays fixed for this
			// item's lifetime; it gets this item so it can call back into DoAddItems,
			// CreateImportForm and DoImport.
			if (manager.ProjectManager.IsDelphiDotNet)
			{
				this.refactoring = new DelphiDotNetImportRefactoring(this, manager);
				return;
			}
			this.refactoring = new DelphiWin32ImportRefactoring(this, manager);
		}
		protected override string Caption
		{
			get
			{
				return this.refactoring.Caption;
			}
		}
		protected override void Invoke()
		{
			this.refactoring.Invoke();
		}
		protected override string GetKind()
		{
			return this.refactoring.GetKind();
		}
		protected override int HelpContextId
		{
			get
			{
				return this.refactoring.HelpContextId;
			}
		}
		/// <summary>
		/// Null or empty scope does nothing, and so does a scope that names the current unit
		/// (case-insensitive, invariant culture).
		/// </summary>
		void IImportScopeRefactoringItem.ImportScope(string AScope)
		{
			bool interfaceChecked = false;
			if (AScope == null || AScope.Length < 1)
			{
				return;
			}
			CompiledNode compiledNode = this.Manager.CompiledNode;
			// The interface section is chosen only for a unit whose cursor offset lies before the
			// end of its interface section; any other compiled node, or a cursor further on,
			// targets the implementation uses list.
			if (compiledNode is UnitNode && ((UnitNode)compiledNode).interfaceSection != null && this.Manager.GetCurrentFileOffset() < ((UnitNode)compiledNode).interfaceSection.endLoc)
			{
				interfaceChecked = true;
			}
			if (string.Compare(compiledNode.Unit.Name, AScope, true, CultureInfo.InvariantCulture) == 0)
			{
				return;
			}
			ArrayList usedUnits = compiledNode.Unit.GetUsedUnits();
			foreach (Elrevia.Delphi.Unit unit in usedUnits)
			{
				if (string.Compare(unit.Name, AScope, true, CultureInfo.InvariantCulture) == 0)
				{
					// With the cursor in the interface section a match does not stop the import:
					// the loop ends and DoImport still adds the unit to the interface uses list.
					// Outside it, a unit that is already used is left alone.
					if (interfaceChecked)
					{
						break;
					}
					return;
				}
			}
			// The scope serves as both display name and unit name, with no payload.
			DelphiImportStruct obj = new DelphiImportStruct(AScope, AScope, null);
			try
			{
				// A CodeUpdatingException from the update is caught and ignored here; any other
				// exception reaches the caller.
				this.DoImport(obj, interfaceChecked);
			}
			catch (CodeUpdatingException)
			{
			}
		}
		protected override bool Enabled
		{
			get
			{
				return this.Manager.ValidCurrentEditor();
			}
		}
		/// <summary>
		/// Edits are first recorded on the CodeUpdater and only reach the file on Commit. If no
		/// writer can be obtained, a RefactoringException naming the file is thrown before anything
		/// is written, and any writer that was obtained is closed in the finally block.
		/// </summary>
		public void DoImport(BaseImportStruct obj, bool interfaceChecked)
		{
			string unitName = obj.UnitName;
			CompiledNode compiledNode = this.Manager.CompiledNode;
			if (string.Compare(compiledNode.Unit.Name, unitName, true, CultureInfo.InvariantCulture) == 0)
			{
				return;
			}
			IOTAFileWriter iOTAFileWriter = null;
			try
			{
				CodeUpdater codeUpdater = new CodeUpdater(0);
				ASTUpdater aSTUpdater = new ASTUpdater(codeUpdater, this.Manager.CompiledNode, this.Manager.ProjectManager, new DelphiCodeGeneratorOptions());
				ArrayList arrayList = new ArrayList();
				arrayList.Add(unitName);
				// The flag picks the uses list: true targets the interface section, false the
				// implementation section.
				if (interfaceChecked)
				{
					aSTUpdater.UpdateUsesList(InsertLocation.InterfaceSection, arrayList);
				}
				else
				{
					aSTUpdater.UpdateUsesList(InsertLocation.ImplementationSection, arrayList);
				}
				iOTAFileWriter = ElreviaIDE.VirtualFileService.GetWriter(this.Manager.FileName);
				if (iOTAFileWriter == null)
				{
					throw new RefactoringException(string.Format(GlobalResources.GetString("strCantGetWriterForFile"), this.Manager.FileName));
				}
				codeUpdater.Commit(iOTAFileWriter);
			}
			finally
			{
				if (iOTAFileWriter != null)
				{
					iOTAFileWriter.Close();
				}
			}
		}
		/// <summary>
		/// Gets the type list through RefactoringUtils with the EXCL_SY_COMPILER filter and passes
		/// each entry's type name, unit name and symbol to the active refactoring's AddUnitSym.
		/// </summary>
		internal void DoAddItems()
		{
			TypeItem[] typeList = RefactoringUtils.GetTypeList(this.Manager, RefactoringUtils.EXCL_SY_COMPILER, false, null);
			IEnumerator enumerator = typeList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TypeItem typeItem = (TypeItem)enumerator.Current;
				this.refactoring.AddUnitSym(typeItem.TypeName, typeItem.UnitName, typeItem.symbol);
			}
		}
		/// <summary>
		/// With no symbol under the cursor the dialog opens with an empty name and the interface
		/// option set. With a symbol, the option is set only if its node starts before the end of
		/// the unit's interface section; for example, a node at offset 120 with the interface
		/// ending at 500 gives interface.
		/// </summary>
		public ImportForm CreateImportForm()
		{
			bool interfaceChecked = true;
			string symbolName = "";
			if (this.CurrentSymbol != null)
			{
				symbolName = this.CurrentSymbol.Name;
				interfaceChecked = false;
				Node node = (Node)this.CurrentSymbol.Data;
				if (node != null)
				{
					UnitNode unitNode = this.Manager.CompiledNode as UnitNode;
					if (unitNode != null && unitNode.interfaceSection != null && node.startLoc < unitNode.interfaceSection.endLoc)
					{
						interfaceChecked = true;
					}
				}
			}
			return new DelphiImportForm(interfaceChecked, symbolName);
		}
	}
	/// <summary>
	/// Win32 variant: its captions come from resources, and its list, dialog and import step all go
	/// back to the owning item. Its explicit IDelphiImport members map onto the base class's
	/// members.
	/// </summary>
	internal class DelphiWin32ImportRefactoring : BaseScopeImportRefactoring, IDelphiImport
	{
		private DelphiFileSymbolManager Manager;
		private DelphiImportRefactoringItem refactoringItem;
		public DelphiWin32ImportRefactoring(DelphiImportRefactoringItem item, DelphiFileSymbolManager manager)
		{
			this.Manager = manager;
			this.refactoringItem = item;
		}
		protected override ImportForm CreateImportForm()
		{
			return this.refactoringItem.CreateImportForm();
		}
		public override string Caption
		{
			get
			{
				return GlobalResources.GetString("strImportUnit");
			}
		}
		public override string UICaption
		{
			get
			{
				return GlobalResources.GetString("strUIImportUnit");
			}
		}
		string IDelphiImport.Caption
		{
			get
			{
				return this.Caption;
			}
		}
		void IDelphiImport.Invoke()
		{
			base.Invoke();
		}
		string IDelphiImport.GetKind()
		{
			return this.GetKind();
		}
		int IDelphiImport.HelpContextId
		{
			get
			{
				return this.HelpContextId;
			}
		}
		void IDelphiImport.AddUnitSym(string name, string unitName, object data)
		{
			base.AddItem(new DelphiImportStruct(name, unitName, data));
		}
		protected override void DoAddItems()
		{
			this.refactoringItem.DoAddItems();
		}
		/// <summary>
		/// An unresolved identifier at the cursor (an ErrorSymbol) is offered as the default name
		/// to search for; otherwise the base default is used.
		/// </summary>
		protected override string DoGetDefaultTypeName()
		{
			Elrevia.Delphi.Symbol symbolAtCursor = this.Manager.GetSymbolAtCursor();
			if (symbolAtCursor is ErrorSymbol)
			{
				return symbolAtCursor.Name;
			}
			return base.DoGetDefaultTypeName();
		}
		/// <summary>
		/// The cast relies on CreateImportForm, which always returns a DelphiImportForm; its
		/// interface button decides the target section.
		/// </summary>
		protected override void DoImport(BaseImportStruct obj)
		{
			DelphiImportForm delphiImportForm = (DelphiImportForm)base.ImportForm;
			this.refactoringItem.DoImport(obj, delphiImportForm.InterfaceButtonChecked());
		}
	}
	/// <summary>
	/// .NET variant: besides the Delphi symbols, the base class lists types from the project's
	/// assemblies, which it resolves through the project's type resolution service.
	/// </summary>
	internal class DelphiDotNetImportRefactoring : DotNetImportRefactoring, IDelphiImport
	{
		private DelphiFileSymbolManager Manager;
		private DelphiImportRefactoringItem refactoringItem;
		/// <summary>
		/// True only while base.DoAddItems runs, so AddItem rewrites unit names for the base
		/// class's .NET items but not for the Delphi symbols that refactoringItem.DoAddItems adds
		/// afterwards.
		/// </summary>
		private bool importing;
		public DelphiDotNetImportRefactoring(DelphiImportRefactoringItem item, DelphiFileSymbolManager manager)
		{
			this.Manager = manager;
			this.refactoringItem = item;
		}
		protected override ImportForm CreateImportForm()
		{
			return this.refactoringItem.CreateImportForm();
		}
		public override string Caption
		{
			get
			{
				return GlobalResources.GetString("strImportUnit");
			}
		}
		public override string UICaption
		{
			get
			{
				return GlobalResources.GetString("strUIImportUnit");
			}
		}
		string IDelphiImport.Caption
		{
			get
			{
				return this.Caption;
			}
		}
		protected override string[] GetAssemblies()
		{
			return this.Manager.ProjectManager.GetAssemblies();
		}
		/// <summary>
		/// Returns null when no project is open.
		/// </summary>
		protected override ITypeResolutionService GetTypeResService()
		{
			if (this.Manager.ProjectManager.Project != null)
			{
				return (ITypeResolutionService)this.Manager.ProjectManager.Project.GetService(typeof(ITypeResolutionService));
			}
			return null;
		}
		void IDelphiImport.AddUnitSym(string name, string fullName, object data)
		{
			this.AddItem(new DelphiImportStruct(name, fullName, data));
		}
		protected override void DoAddItems()
		{
			// The finally block clears the flag even if the base listing throws, so later AddItem
			// calls are never treated as .NET items by mistake.
			this.importing = true;
			try
			{
				base.DoAddItems();
			}
			finally
			{
				this.importing = false;
			}
			this.refactoringItem.DoAddItems();
		}
		/// <summary>
		/// For a .NET item whose Type carries a non-inherited attribute with the simple type name
		/// TUnitNameAttribute, the item's unit name is replaced by that attribute's UnitName before
		/// it is added. The first such attribute wins. Every other item is added unchanged.
		/// </summary>
		protected override void AddItem(BaseImportStruct obj)
		{
			if (this.importing && obj is DelphiImportStruct && ((DelphiImportStruct)obj).data is Type)
			{
				Type type = (Type)((DelphiImportStruct)obj).data;
				object[] customAttributes = type.GetCustomAttributes(false);
				if (customAttributes != null)
				{
					object[] array = customAttributes;
					for (int i = 0; i < array.Length; i++)
					{
						object obj2 = array[i];
						Type type2 = obj2.GetType();
						// The attribute is matched by its simple type name and then cast to the
						// runtime alias type.
						if (type2.Name == "TUnitNameAttribute")
						{
							TUnitNameAttribute tUnitNameAttribute = (TUnitNameAttribute)obj2;
							obj.UnitName = tUnitNameAttribute.UnitName;
							base.AddItem(obj);
							return;
						}
					}
				}
			}
			base.AddItem(obj);
		}
		protected override string DoGetDefaultTypeName()
		{
			Elrevia.Delphi.Symbol symbolAtCursor = this.Manager.GetSymbolAtCursor();
			if (symbolAtCursor is ErrorSymbol)
			{
				return symbolAtCursor.Name;
			}
			return base.DoGetDefaultTypeName();
		}
		protected override void DoImport(BaseImportStruct obj)
		{
			DelphiImportForm delphiImportForm = (DelphiImportForm)base.ImportForm;
			this.refactoringItem.DoImport(obj, delphiImportForm.InterfaceButtonChecked());
		}
		void IDelphiImport.Invoke()
		{
			base.Invoke();
		}
		string IDelphiImport.GetKind()
		{
			return this.GetKind();
		}
		int IDelphiImport.HelpContextId
		{
			get
			{
				return this.HelpContextId;
			}
		}
	}
}
