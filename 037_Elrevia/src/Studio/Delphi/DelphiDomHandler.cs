using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Delphi
{
	// This class handles module operations and triggers creating the project symbol manager and the document symbol manager.
	public class DelphiDomHandler : IOTAModuleHandlerGauntletMember
	{
		private static string delphiDefaultSourcePath;	// absolute path, ending with a file separator
		CompilerFactory compFactory;

		static DelphiDomHandler()
		{
			// Stays empty when the IDE service is missing, and an empty prefix matches every
			// non-null path in IsDelphiDefaultSourceFile.
			delphiDefaultSourcePath = String.Empty;
			if (ElreviaIDE.OTAService != null)
			{
				string rootDir = ElreviaIDE.OTAService.RootDirectory;

				delphiDefaultSourcePath = rootDir + "\\source";
				// QUAVABEX 2006, uses <rootdir>\runtime, we check this first, then default to source (for 2007 and later)
				if (!Directory.Exists(delphiDefaultSourcePath) &&
					Directory.Exists(rootDir + "\\runtime\\rtl"))
				{
					delphiDefaultSourcePath = rootDir + "\\runtime";
				}
				// The trailing separator makes the prefix test match only files inside this
				// folder, so a sibling folder whose name starts with the same text is not taken as
				// library source.
				delphiDefaultSourcePath = Path.GetFullPath(delphiDefaultSourcePath) + "\\";
			}
		}

		public DelphiDomHandler(CompilerFactory compFactory)
		{
			this.compFactory = compFactory;
		}

		public static bool IsDelphiFile(string filename)
		{
			string ext = Path.GetExtension(filename);
			// The comparison ignores case, so ".PAS" and ".Dpr" also count; a name with no
			// extension never matches.
			return (String.Compare(ext, ".pas", true, CultureInfo.InvariantCulture) == 0)
				|| (String.Compare(ext, ".dpr", true, CultureInfo.InvariantCulture) == 0);
		}

		public static bool IsDelphiDefaultSourceFile(string absFileName)
		{
			return absFileName != null &&
				   delphiDefaultSourcePath != null &&
				   absFileName.StartsWith(delphiDefaultSourcePath, StringComparison.OrdinalIgnoreCase);
		}

		internal static IOTAEditor GetDelphiEditor(IOTAModule module)
		{
			if (module == null)
			{
				return null;
			}

			for (int i = 0; i < module.ModuleFileCount; i++)
			{
				IOTAEditor o = module.ModuleFileEditors(i);

				if (o != null)
				{
					if (IsDelphiFile(o.FileName))
					{
						return o;
					}
					else
					{
						// Each editor that is not Pascal is released here, and only the matching
						// editor is returned live, so the caller owns that one.
						if (Marshal.IsComObject(o))
							Marshal.ReleaseComObject(o);
						o = null;
					}
				}
			}

			return null;
		}

		#region IOTAModuleHandlerGauntletMember Members

		/// <summary>
		/// A project that is not Pascal gets nothing, even if it holds Pascal files. A single
		/// module qualifies by its own name or by any Pascal editor it holds.
		/// </summary>
		void IOTAModuleHandlerGauntletMember.AttachHandler(IOTAModule module)
		{
			try
			{
				// check if the module is a project
				IOTAProject otaProj = module as IOTAProject;
				if (otaProj != null)
				{
					// check to see if this is a delphi project
					if (otaProj.Personality == OTAIDEPersonalities.sDelphiPersonality ||
						otaProj.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
					{
						// create the project symbol manager
						var psm = new DelphiProjectSymbolManager(otaProj, compFactory);

						// add the doc symbol manager
						AddServices(module);
					}
				}
				else if (IsDelphiFile(module.FileName) || GetDelphiEditor(module) != null)
				{
					AddServices(module);
				}
			}
			catch (Exception)
			{
				throw;
			}
		} // end method

		private void AddServices(IOTAModule module)
		{
			// add the doc symbol manager for this file
			var dsm = new DelphiFileSymbolManager(module, compFactory);
		} // end method

		#endregion
	} // end class
} // end namespace
