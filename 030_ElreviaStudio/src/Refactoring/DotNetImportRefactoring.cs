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
	public abstract class DotNetImportRefactoring : BaseScopeImportRefactoring
	{
		protected abstract string[] GetAssemblies();
		protected abstract ITypeResolutionService GetTypeResService();

		/// <summary>Imports the type chosen, by its name and its full name.</summary>
		protected virtual void DoImport(string typeName, string fullName)
		{
		}

		public override string Caption
		{
			get { return "Import Namespace"; }
		}

		protected override ImportForm CreateImportForm()
		{
			return new ImportForm(DoGetDefaultTypeName());
		}

		/// <summary>mscorlib's and the project's assemblies' public types.</summary>
		protected override void DoAddItems()
		{
			// mscorlib: every .NET project references it without naming it among its assemblies
			ArrayList paths = new ArrayList(GetAssemblies());
			paths.Insert(0, typeof(object).Assembly.Location);
			foreach (string path in paths)
			{
				try
				{
					foreach (Type t in Assembly.LoadFrom(path).GetExportedTypes())
						AddItem(new BaseImportStruct(t.Name, t.Namespace));
				}
				catch (Exception)
				{
					// an assembly that can't be read adds no types
				}
			}
		}

		protected override void DoImport(BaseImportStruct chosen)
		{
			DoImport(chosen.TypeName, chosen.UnitName == null ? chosen.TypeName : chosen.UnitName + "." + chosen.TypeName);
		}
	}
}
