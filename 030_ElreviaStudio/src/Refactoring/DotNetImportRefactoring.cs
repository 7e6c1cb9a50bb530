using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// The import refactoring of a .NET language: lists the public types of mscorlib and the
	/// project's assemblies in the import dialog, the name under the cursor preselected, and hands the type
	/// chosen and its namespace to the language, which adds what uses it.
	/// </summary>
	public abstract class DotNetImportRefactoring
	{
		protected abstract string[] GetAssemblies();
		protected abstract ITypeResolutionService GetTypeResService();
		protected abstract void DoImport(string typeName, string fullName);

		public virtual string Caption
		{
			get { return "Import Namespace"; }
		}

		public virtual string GetKind()
		{
			return RefactoringKinds.ImportNamespaceKind;
		}

		protected virtual string DoGetDefaultTypeName()
		{
			return "";
		}

		/// <summary>Opens the import dialog and imports the type chosen.</summary>
		public virtual void Invoke()
		{
			using (ImportForm form = new ImportForm(DoGetDefaultTypeName()))
			{
				form.SetCaption(Caption);
				form.BeginUpdate();
				// mscorlib: every .NET project references it without naming it among its assemblies
				ArrayList paths = new ArrayList(GetAssemblies());
				paths.Insert(0, typeof(object).Assembly.Location);
				foreach (string path in paths)
				{
					try
					{
						foreach (Type t in Assembly.LoadFrom(path).GetExportedTypes())
							form.AddItem(new BaseImportStruct(t.Name, t.Namespace));
					}
					catch (Exception)
					{
						// an assembly that can't be read adds no types
					}
				}
				form.EndUpdate();
				if (form.ShowDialog() == DialogResult.OK && form.get_ImportInfo() != null)
				{
					BaseImportStruct chosen = form.get_ImportInfo();
					DoImport(chosen.TypeName, chosen.UnitName == null ? chosen.TypeName : chosen.UnitName + "." + chosen.TypeName);
				}
			}
		}
	}
}
