/*
 * Static helpers that map IDE projects, modules and file names to the two languages handled here,
 * C# and Delphi, and normalize text before it is written back through the IDE.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;

namespace VFS
{
	internal class Util
	{
		// find open file from project
		internal static string getOpenFileNameOnIDE(IOTAModule module)
		{
			// Returns the first editor file with a supported extension; each editor's COM
			// reference is released right after its name is read.
			for(int i = 0; i < module.ModuleFileCount; i++ ) {
				IOTAEditor editor = module.ModuleFileEditors( i );
				if(editor != null) {
					string fileName = editor.FileName;
					Marshal.ReleaseComObject(editor);
					editor = null;
					if(isSupportedLang(fileName)) {
						return fileName;
					}
				}
			}
			return null;
		}

		public static string ConvertText(string text)
		{
			//standardized string
			text = text.TrimEnd( new char[]{'\n','\r'} ); 
			System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("(?<!\r)\n");
			text = re.Replace(text, "\r\n");
			return text;
		}
	
		public static string getLanguage(IOTAProject p)
		{
			String  name = p.Personality;
			// Matches on the personality prefix; any other personality gives null, which ext also
			// maps to null.
			if(name.StartsWith("CSharp")) {
				return "csharp";
			} else if (name.StartsWith("Delphi")){
				return "delphi";			
			}
			return null;
		}

		internal static string ext(string language)
		{
			switch(language) {
				case "csharp" : return ".cs"; 
				case "delphi" : return ".pas"; 
				default : return null;
			}
		}

		internal static bool isSupportedLang(string name)
		{
			// Lower-casing makes the extension test case-insensitive; .dpr counts as Delphi
			// alongside .pas.
			name = name.ToLower();
			if(name.EndsWith(".cs") || name.EndsWith(".pas") || name.EndsWith(".dpr") ) {
				return true;
			}
			return false;
		}

		internal static bool isLang(string name, string language) 
		{
			name = name.ToLower();
			if(language.Equals("csharp") && name.EndsWith(".cs") ) {
				return true;
			} else if(language.Equals("delphi")) {
				if(name.EndsWith(".pas") || name.EndsWith(".dpr")) {
					return true;
				}
			}
			return false;
		}

		internal static IOTAModule  getOpenModule(IOTAProject project, String fullname) {			
			for(int i = 0 ; i < project.ModuleCount; i++) {
				IOTAModuleInfo info = project.GetModuleInfo(i);
				String fn = info.FileName;
				// Compares paths ignoring case and opens the first matching module; returns null
				// when none match.
				if(fn != null && String.Compare(fn, fullname, true) == 0) {
					return info.OpenModule();
					// if the module info corresponds to the file,
					// we call openModule() to get the IOTAModule.
				}
			}
			return null;
		}
	}
}
