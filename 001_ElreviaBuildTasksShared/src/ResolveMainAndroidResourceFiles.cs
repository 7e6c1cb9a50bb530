/*
 * Lists every file under ResDir, recursively, as MainResFiles, each with a CompiledFileName built
 * from its parent folder and file name. Only IOException is logged as an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared {

	public class ResolveMainAndroidResourceFiles : Task {

		#region Task

		[Required]
		public ITaskItem ResDir { get; set; }

		[Output]
		public ITaskItem[] MainResFiles { get; private set; }

		public override bool Execute() {
			try {
				ResolveFiles();
			}
			catch (IOException e) {
				Log.LogErrorFromException(e);
				return false;
			}
			return true;
		}

		#endregion

		#region Private methods

		private void ResolveFiles() {
			var fileNames = new List<ITaskItem>();
			foreach (var fileName in Directory.EnumerateFiles(this.ResDir.ItemSpec, "*", SearchOption.AllDirectories)) {
				var item = new TaskItem(fileName);
				item.SetMetadata(metadataName: "CompiledFileName", metadataValue: GetFlatFileName(fileName));
				fileNames.Add(item);
			}
			MainResFiles = fileNames.ToArray();
		}

		/// <summary>
		/// XML files in folders starting with "values" drop ".xml", e.g. "values-en/strings.xml"
		/// gives "values-en_strings.arsc.flat"; others keep the full name, e.g. "drawable/icon.png"
		/// gives "drawable_icon.png.flat". The ".xml" check is case-sensitive.
		/// </summary>
		private static string GetFlatFileName(string mainResFilePath) {
			var dirName = Path.GetFileName(Path.GetDirectoryName(mainResFilePath));
			var fileName = Path.GetFileName(mainResFilePath);
			if (dirName.StartsWith(value: "values", comparisonType: StringComparison.Ordinal) && Path.GetExtension(fileName) == ".xml") {
				return dirName + '_' + fileName.Substring(0, fileName.Length - 4) + ".arsc.flat";
			}
			return dirName + '_' + fileName + ".flat";
		}

		#endregion

	}

}
