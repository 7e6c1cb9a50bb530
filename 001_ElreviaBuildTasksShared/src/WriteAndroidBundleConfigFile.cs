/*
 * Writes a JSON config for Android bundle building that enables uncompressed dex files and native
 * libraries unless the matching Compress flag is set, and lists glob patterns for extensions to
 * store uncompressed. The extension set starts with built-in defaults, Execute adds
 * NoCompressFileExts to it, then WriteFile emits the JSON text by hand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared {

	public class WriteAndroidBundleConfigFile : Task {

		#region Fields

		/// <summary>
		/// Case-insensitive, so "PNG" and "png" count once.
		/// </summary>
		private readonly HashSet<string> _allNoCompressFileExts = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
			// these are aapt "nocompress" file extensions
			// https://cs.android.com/android/platform/superproject/+/android12-release:frameworks/base/tools/aapt2/Resource.cpp;l=107
			"3g2", "3gp", "3gpp", "3gpp2", "aac", "amr", "awb", "gif", "imy", "jet", "jpeg", "jpg", "m4a", "m4v", "mid", "midi", "mkv", "mp2", "mp3", "mp4", "mpeg", "mpg", "ogg", "opus", "png", "rtttl", "smf", "tflite", "wav", "webm", "webp", "wma", "wmv", "xmf"
		};

		#endregion

		#region Task

		[Required]
		// ITaskItem to support up-to-date check
		public ITaskItem OutputFile { get; set; }

		public bool CompressDexFiles { get; set; }

		public bool CompressLibFiles { get; set; }

		public string[] NoCompressFileExts { get; set; }

		public override bool Execute() {
			if (NoCompressFileExts != null) {
				foreach (var noCompressFileExt in NoCompressFileExts) {
					// A leading dot is removed, so ".foo" and "foo" give the same entry.
					_allNoCompressFileExts.Add(noCompressFileExt.RemovePrefix("."));
				}
			}
			try {
				WriteFile();
			}
			catch (IOException e) {
				Log.LogErrorFromException(e);
				return false;
			}
			return true;
		}

		#endregion

		#region Private methods

		private void WriteFile() {
			// append: false overwrites any earlier file.
			using (var writer = new StreamWriter(path: OutputFile.ItemSpec, append: false)) {
				using (var noCompressFileExt = _allNoCompressFileExts.GetEnumerator()) {
					// _allNoCompressFileExts is always non-empty:

					// clearer code (will get a NullReferenceException with the simplest of mistakes)
					noCompressFileExt.MoveNext();

					writer.WriteLine('{');
					writer.WriteLine(@"  ""optimizations"":{");
					writer.WriteLine(@"    ""uncompressDexFiles"":{");
					// When CompressDexFiles is true the object stays empty, so the option is not
					// enabled.
					if (!CompressDexFiles) {
						writer.WriteLine(@"      ""enabled"":true");
					}
					writer.WriteLine(@"    },");
					writer.WriteLine(@"    ""uncompressNativeLibraries"":{");
					if (!CompressLibFiles) {
						writer.WriteLine(@"      ""enabled"":true");
					}
					writer.WriteLine(@"    }");
					writer.WriteLine(@"  },");
					writer.WriteLine(@"  ""compression"":{");
					writer.Write(@"    ""uncompressedGlob"":[");
					writer.Write('"');
					// The first pattern is written before the loop without a comma and later ones
					// get a leading ",", giving e.g. ["**.[pP][nN][gG]","**.[gG][iI][fF]"]; order
					// follows the set's enumeration.
					writer.Write(GetFileExtGlob(noCompressFileExt.Current));
					writer.Write('"');
					while (noCompressFileExt.MoveNext()) {
						writer.Write(@",""");
						writer.Write(GetFileExtGlob(noCompressFileExt.Current));
						writer.Write(@"""");
					}
					writer.WriteLine(']');
					writer.WriteLine(@"  }");
					writer.WriteLine('}');
				}
			}
		}

		/// <summary>
		/// Builds "**." plus one bracket class per letter; characters without case, such as digits,
		/// stay literal, e.g. "3gp" becomes "**.3[gG][pP]".
		/// </summary>
		private static string GetFileExtGlob(string fileExt) {
			// each letter is uppercase and lowercase in case src sets have differences from bundletool's test set
			var result = new StringBuilder();
			result.Append("**.");
			foreach (var c in fileExt) {
				var lower = char.ToLowerInvariant(c);
				var upper = char.ToUpperInvariant(c);
				if (lower == upper) {
					result.Append(lower);
					continue;
				}
				result.Append('[').Append(lower).Append(upper).Append(']');
			}
			return result.ToString();
		}

		#endregion
	}

}
