/*
 * Maps each configuration directory kind to a folder. The application and common kinds use the
 * IDE's bin directory, and the project kind uses the directory of the main project group file. The
 * model, modules and patterns kinds add a fixed subfolder to one of these two bases. Any kind not
 * listed returns ".".
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.Config;
using System.IO;

namespace Elrevia.Studio.Together {
	/// <summary>
	/// Implementation of IPluginConfig using the Elrevia Studio API.
	/// </summary>
	internal class PluginConfigImpl : IPluginConfig {

		/// <inheritdoc/>
		string IPluginConfig.getDirectory(PluginConfigDirectory enKind) {
			switch (enKind) {
				case PluginConfigDirectory.FOLDER_APPLICATION:
					return GetEnvironmentDirectory();
				case PluginConfigDirectory.FOLDER_COMMON:
					return GetEnvironmentDirectory();
				case PluginConfigDirectory.FOLDER_COMMON_MODELSOU:
					return System.IO.Path.Combine(GetProjectDirectory(), "Model");
				case PluginConfigDirectory.FOLDER_COMMON_MODULES:
					return System.IO.Path.Combine(GetProjectDirectory(), "Modules");
				case PluginConfigDirectory.FOLDER_COMMON_PATTERNS:
					return System.IO.Path.Combine(GetEnvironmentDirectory(), "Patterns");
				case PluginConfigDirectory.FOLDER_PROJECT:
					return GetProjectDirectory();
			}
			return ".";
		}

		/// <summary>
		/// Get ".\Bin" directory.
		/// </summary>
		/// <returns>Bin directory without trailing backslash.</returns>
		private static string GetEnvironmentDirectory() {
			IOTAService service = ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService;
			string sFolder = service.BinDirectory;
			// The trailing separator is removed so both base directories have the same form. For
			// example, "D:\Studio\Bin\" becomes "D:\Studio\Bin".
			if (sFolder != null && sFolder.EndsWith(Path.DirectorySeparatorChar.ToString())) {
				sFolder = sFolder.Remove(sFolder.Length-1,1);
			}
			return sFolder;
		}

		/// <summary>
		/// Get project directory.
		/// </summary>
		/// <returns>Project directory without trailing backslash.</returns>
		private static string GetProjectDirectory() {
			IOTAModuleServices oMs = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
			IOTAProjectGroup oPg = oMs.MainProjectGroup;
			// With no main project group the folder stays ".", so the project-based kinds resolve
			// relative to the current directory. For example, the model kind becomes ".\Model".
			string sFolder = ".";
			if (oPg != null) {
				sFolder = Path.GetDirectoryName (oPg.FileName);
			}
			// Path.GetDirectoryName keeps the separator only for a root such as "C:\", so this
			// trim turns a group file at a drive root into "C:".
			if (sFolder != null && sFolder.EndsWith(Path.DirectorySeparatorChar.ToString())) {
				sFolder = sFolder.Remove(sFolder.Length-1,1);
			}
			return sFolder;
		}
	}
}
