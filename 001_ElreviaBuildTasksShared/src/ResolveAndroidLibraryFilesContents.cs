/*
 * For each existing Android library archive, unpacks its manifest, classes.jar, R.txt and res/
 * entries into a per-library folder under AndroidLibsDir, and reports the manifests, zipped
 * resources and package-prefixed symbol files as outputs. A stamp file in each folder marks the
 * last extraction: when the archive is newer than the stamp the folder is rebuilt, otherwise the
 * files already there are reported. ResolveContents drives this, calling the static extract, zip,
 * manifest-reading and symbol-writing helpers in that order. Only IOException is turned into a
 * logged error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared {
	public class ResolveAndroidLibraryFilesContents : Task {

		#region Task

		[Required]
		public ITaskItem[] AndroidLibFiles { get; set; }

		[Required]
		public ITaskItem AndroidLibsDir { get; set; }

		[Required]
		public string StampFileName { get; set; }

		[Output]
		public ITaskItem[] AndroidLibManifestFiles { get; set; }

		[Output]
		public ITaskItem[] AndroidLibResFiles { get; set; }

		[Output]
		public ITaskItem[] AndroidLibTextSymbolsFiles { get; set; }

		public override bool Execute() {
			try {
				ResolveContents();
			}
			catch (IOException e) {
				Log.LogErrorFromException(e);
				return false;
			}
			return true;
		}

		#endregion

		#region Private methods

		private void ResolveContents() {
			var libManifestFiles = new List<ITaskItem>();
			var libResFiles = new List<ITaskItem>();
			var libTextSymbolsFiles = new List<ITaskItem>();
			// Library files that do not exist are skipped and produce no outputs.
			foreach (var libFile in this.AndroidLibFiles) {
				var libFilePath = libFile.ItemSpec;
				if (File.Exists(path: libFilePath)) {
					// The folder is named after the archive without its extension, e.g.
					// "libs/foo.aar" extracts to AndroidLibsDir/foo, so two archives with the same
					// base name share a folder.
					var libDirPath = Path.Combine(path1: this.AndroidLibsDir.ItemSpec, path2: Path.GetFileNameWithoutExtension(path: libFilePath));
					var stampFilePath = Path.Combine(path1: libDirPath, path2: this.StampFileName);
					var libManifestFilePath = Path.Combine(path1: libDirPath, path2: "AndroidManifest.xml");
					var libResFilePath = Path.Combine(path1: libDirPath, path2: "res.zip");
					var libTextSymbolsFilePath = Path.Combine(path1: libDirPath, path2: "R-prepended.txt");
					// A missing stamp file reports a very early fixed time, so the first run
					// always extracts.
					if (File.GetLastWriteTimeUtc(path: libFilePath) > File.GetLastWriteTimeUtc(path: stampFilePath)) {
						if (Directory.Exists(path: libDirPath)) {
							// Deleting the folder also deletes the old stamp, so if extraction
							// fails partway no stamp remains and the next build extracts again; it
							// also keeps ExtractToFile's CreateNew from meeting leftover files.
							Directory.Delete(path: libDirPath, recursive: true);
						}
						ExtractToDirectory(sourceFilePath: libFilePath, destinationDirPath: libDirPath);
						// The manifest is reported even if the archive held none.
						libManifestFiles.Add(item: new TaskItem(libManifestFilePath));
						var libResDirPath = Path.Combine(path1: libDirPath, path2: "res");
						if (Directory.Exists(path: libResDirPath)) {
							// The res folder is packed into res.zip and then removed, so only the
							// zip remains for the up-to-date branch to find.
							ZipDirectory(sourceDirPath: libResDirPath, destinationFilePath: libResFilePath);
							Directory.Delete(path: libResDirPath, recursive: true);
							var libResTaskItem = new TaskItem(libResFilePath);
							libResTaskItem.SetMetadata(metadataName: "CompiledFileName", metadataValue: GetFlataFileName(androidLibDirPath: libDirPath));
							libResFiles.Add(item: libResTaskItem);
						}
						var libRFilePath = Path.Combine(path1: libDirPath, path2: "R.txt");
						if (File.Exists(path: libRFilePath)) {
							// R.txt is replaced by R-prepended.txt, whose first line is the
							// manifest's package attribute.
							var packageName = GetPackageName(androidLibManifestFilePath: libManifestFilePath);
							WritePrependedTextSymbolsFile(packageName: packageName, androidLibTextSymbolsFilePath: libRFilePath, androidLibPrependedTextSymbolsFilePath: libTextSymbolsFilePath);
							File.Delete(path: libRFilePath);
							libTextSymbolsFiles.Add(item: new TaskItem(itemSpec: libTextSymbolsFilePath));
						}
						// The stamp is written last, after every output exists, so a newer stamp
						// means a finished extraction.
						CreateStampFile(filePath: stampFilePath);
					}
					else {
						// Up-to-date branch: reports files left by the earlier extraction, adding
						// res.zip and R-prepended.txt only when they exist.
						libManifestFiles.Add(item: new TaskItem(libManifestFilePath));
						if (File.Exists(path: libResFilePath)) {
							var libResTaskItem = new TaskItem(libResFilePath);
							libResTaskItem.SetMetadata(metadataName: "CompiledFileName", metadataValue: GetFlataFileName(androidLibDirPath: libDirPath));
							libResFiles.Add(item: libResTaskItem);
						}
						if (File.Exists(path: libTextSymbolsFilePath)) {
							libTextSymbolsFiles.Add(item: new TaskItem(itemSpec: libTextSymbolsFilePath));
						}
					}
				}
			}
			this.AndroidLibManifestFiles = libManifestFiles.ToArray();
			this.AndroidLibResFiles = libResFiles.ToArray();
			this.AndroidLibTextSymbolsFiles = libTextSymbolsFiles.ToArray();
		}

		/// <summary>
		/// Extracts only non-directory entries under res/ and entries named AndroidManifest.xml,
		/// classes.jar or R.txt at any depth, keeping their relative paths.
		/// </summary>
		private static void ExtractToDirectory(string sourceFilePath, string destinationDirPath) {
			var destinationFullDirPath = Path.GetFullPath(path: destinationDirPath);
			// The trailing separator makes the prefix check below reject sibling folders, e.g.
			// ".../foo/" does not match ".../foobar/x".
			if (!destinationFullDirPath.EndsWith(value: Path.DirectorySeparatorChar.ToString(), comparisonType: StringComparison.Ordinal)) {
				destinationFullDirPath += Path.DirectorySeparatorChar;
			}
			using (var zipFile = ZipFile.Open(archiveFileName: sourceFilePath, mode: ZipArchiveMode.Read)) {
				foreach (var entry in zipFile.Entries) {
					if (!string.IsNullOrEmpty(value: entry.Name) && (
						entry.FullName.StartsWith(value: "res/", comparisonType: StringComparison.Ordinal) ||
						entry.Name == "AndroidManifest.xml" || entry.Name == "classes.jar" || entry.Name == "R.txt")) {
						var fileName = Path.GetFullPath(path: Path.Combine(path1: destinationFullDirPath, path2: entry.FullName));
						// An entry whose name climbs out of the folder with ".." segments raises
						// IOException, which Execute logs; the comparison ignores case.
						if (!fileName.StartsWith(value: destinationFullDirPath, comparisonType: StringComparison.OrdinalIgnoreCase)) {
							throw new IOException(message: "Archive entry '" + entry.FullName + "' in '" + sourceFilePath + "' resolves to a path outside of '" + destinationDirPath + "'.");
						}
						ExtractToFile(entry: entry, destinationFilePath: fileName);
					}
				}
			}
		}

		private static void ExtractToFile(ZipArchiveEntry entry, string destinationFilePath) {
			// Empty entries are skipped, so zero-length files never appear on disk.
			if (entry.Length == 0) {
				return;
			}
			Directory.CreateDirectory(path: Path.GetDirectoryName(path: destinationFilePath));
			// CreateNew throws IOException if the file already exists, e.g. when the archive holds
			// two entries with the same path.
			using (var outputFileStream = File.Open(path: destinationFilePath, mode: FileMode.CreateNew, access: FileAccess.Write, share: FileShare.None)) {
				using (var zipStream = entry.Open()) {
					zipStream.CopyTo(destination: outputFileStream);
				}
			}
		}

		private static void ZipDirectory(string sourceDirPath, string destinationFilePath) {
			var sourceFullDirName = Path.GetFullPath(path: sourceDirPath);
			var destinationFullFileName = Path.GetFullPath(path: destinationFilePath);
			// Entry names keep the folder's own name: for "/x/foo/res" the start index is 10 - 3 =
			// 7, so "/x/foo/res/values/a.xml" becomes "res/values/a.xml".
			var sourceDirNameLength = Path.GetFileName(path: sourceFullDirName).Length;
			using (var zipFile = ZipFile.Open(archiveFileName: destinationFullFileName, mode: ZipArchiveMode.Create)) {
				foreach (var inputFileFullName in Directory.EnumerateFiles(path: sourceFullDirName, searchPattern: "*", searchOption: SearchOption.AllDirectories)) {
					var entryName = inputFileFullName.Substring(startIndex: sourceFullDirName.Length - sourceDirNameLength).Replace('\\', '/');
					CreateEntryFromFile(zipFile: zipFile, sourceFilePath: inputFileFullName, entryName: entryName);
				}
			}
		}

		internal static void CreateEntryFromFile(ZipArchive zipFile, string sourceFilePath, string entryName) {
			using (var inputFileStream = File.Open(path: sourceFilePath, mode: FileMode.Open, access: FileAccess.Read, share: FileShare.Read)) {
				// Entries are stored without compression.
				var entry = zipFile.CreateEntry(entryName: entryName, compressionLevel: CompressionLevel.NoCompression);
				using (var entryStream = entry.Open()) {
					inputFileStream.CopyTo(destination: entryStream);
				}
			}
		}

		/// <summary>
		/// A folder ".../foo" gives "foo.flata", used as the CompiledFileName metadata of res.zip.
		/// </summary>
		private static string GetFlataFileName(string androidLibDirPath) {
			var fileName = Path.GetFileName(androidLibDirPath) + ".flata";
			return fileName;
		}

		/// <summary>
		/// Returns the package attribute of the manifest's root element, or null when it is absent;
		/// MoveToContent skips the declaration and comments.
		/// </summary>
		private static string GetPackageName(string androidLibManifestFilePath) {
			using (var xmlReader = XmlReader.Create(inputUri: androidLibManifestFilePath)) {
				xmlReader.MoveToContent();
				if (xmlReader.NodeType == XmlNodeType.Element) {
					var packageName = xmlReader.GetAttribute(name: "package");
					return packageName;
				}
				return null;
			}
		}

		private static void WritePrependedTextSymbolsFile(string packageName, string androidLibTextSymbolsFilePath, string androidLibPrependedTextSymbolsFilePath) {
			using (var writer = new StreamWriter(path: androidLibPrependedTextSymbolsFilePath)) {
				writer.WriteLine(value: packageName);
				using (var reader = new StreamReader(path: androidLibTextSymbolsFilePath)) {
					// Copies R.txt line by line after the package line; line endings become the
					// writer's default.
					while (!reader.EndOfStream) {
						var line = reader.ReadLine();
						writer.WriteLine(value: line);
					}
				}
			}
		}

		private static void CreateStampFile(string filePath) {
			// Create truncates an existing stamp, so its last write time becomes the current time.
			File.Create(path: filePath).Dispose();
		}

		#endregion

	}

}
