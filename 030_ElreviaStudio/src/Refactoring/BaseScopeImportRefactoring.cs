using System.Windows.Forms;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// An import refactoring: opens the language's import dialog, fills it with the types the
	/// language can import (DoAddItems, through AddItem), the name under the cursor preselected,
	/// and hands the type chosen to the language (DoImport).
	/// </summary>
	public abstract class BaseScopeImportRefactoring
	{
		private ImportForm importForm;

		protected abstract ImportForm CreateImportForm();
		protected abstract void DoImport(BaseImportStruct obj);

		public virtual string Caption
		{
			get { return "Import"; }
		}

		/// <summary>The dialog's title.</summary>
		public virtual string UICaption
		{
			get { return Caption; }
		}

		public virtual string GetKind()
		{
			return RefactoringKinds.ImportNamespaceKind;
		}

		protected virtual int HelpContextId
		{
			get { return 0; }
		}

		/// <summary>The open dialog, while Invoke runs.</summary>
		protected ImportForm ImportForm
		{
			get { return importForm; }
		}

		protected virtual string DoGetDefaultTypeName()
		{
			return "";
		}

		protected virtual void DoAddItems()
		{
		}

		protected virtual void AddItem(BaseImportStruct obj)
		{
			importForm.AddItem(obj);
		}

		/// <summary>Opens the import dialog and imports the type chosen.</summary>
		public virtual void Invoke()
		{
			importForm = CreateImportForm();
			try
			{
				importForm.SetCaption(UICaption);
				importForm.BeginUpdate();
				DoAddItems();
				importForm.EndUpdate();
				if (importForm.ShowDialog() == DialogResult.OK && importForm.get_ImportInfo() != null)
					DoImport(importForm.get_ImportInfo());
			}
			finally
			{
				importForm.Dispose();
				importForm = null;
			}
		}
	}
}
