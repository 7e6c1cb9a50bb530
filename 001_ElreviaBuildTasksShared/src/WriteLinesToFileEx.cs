/*
 * Extends WriteLinesToFile. A LineEnding of 0 leaves all writing to the base task. Any other value
 * makes each line optionally quoted, stripped, escaped and wrapped in LinePrefix and LineSuffix,
 * then written with a single "\n" after it: as UTF-8 when Encoding is "Unicode" in any letter
 * case, or in the system default encoding otherwise.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;
using Microsoft.Build.Tasks;

namespace Elrevia.Build.Tasks.Shared
{
	public class WriteLinesToFileEx : WriteLinesToFile
	{
		private String linePrefix = "";
		private String lineSuffix = "";
		private String encoding = "";

		/// <summary>
		/// RemoveCR deletes every occurrence of this literal text from a line.
		/// </summary>
		private String CR = "#10";
		private String LF = "\n";

		int lineEnding;
		bool removeCR;
		bool escaped;
		bool requiresQuotes;

		public int LineEnding
		{
			get { return lineEnding; }
			set { lineEnding = value; }
		}

		public bool RemoveCR
		{
			get { return removeCR; }
			set { removeCR = value; }
		}

		public bool Escaped
		{
			get { return escaped; }
			set { escaped = value; }
		}

		public bool RequiresQuotes
		{
			get { return requiresQuotes; }
			set { requiresQuotes = value; }
		}

		public String LinePrefix
		{
			get { return linePrefix; }
			set{linePrefix = value;}
		}

		public String LineSuffix
		{
			get { return lineSuffix; }
			set { lineSuffix = value; }
		}

		public String Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		public override bool Execute()
		{
			bool bRetVal = true;

			if (lineEnding == 0)
				return base.Execute();

			if (File != null)
			{
				// With Overwrite set, the file is created or truncated; otherwise output goes to
				// its end, and the file is created if it does not exist.
				FileMode append = (Overwrite)
					? FileMode.Create
					: FileMode.Append;

				FileStream write = new FileStream(File.ItemSpec, append);
				try
				{
					if (Lines != null)
					{
						foreach (ITaskItem line in Lines)
						{
							string valueString = "";

							// Quotes are added before the prefix and suffix, so those end up
							// outside the quotes; for example, prefix -I and item C:\x with quotes
							// on give -I"C:\x".
							if (requiresQuotes)
							{
								valueString = "\"" + line.ItemSpec + "\"";
							}
							else
							{
								valueString = line.ItemSpec;
							}

							if (removeCR)
							{
								valueString = valueString.Replace(CR, "");
							}

							if (escaped)
							{
								// The pattern matches one backslash and the replacement text is
								// two literal backslashes, so C:\a\b becomes C:\\a\\b.
								valueString = Regex.Replace(valueString, "\\\\", "\\\\");
							}

							valueString = linePrefix + valueString + lineSuffix;

							if (String.Equals(Encoding, "Unicode", System.StringComparison.OrdinalIgnoreCase))
							{
								Byte[] info = System.Text.Encoding.UTF8.GetBytes(valueString);
								write.Write(info, 0, info.Length);

								// Only the first byte of the encoded "\n" is written, which gives
								// one LF byte per line.
								write.Write(System.Text.Encoding.UTF8.GetBytes(LF), 0, 1);
							}
							else
							{
								Byte[] info = System.Text.Encoding.Default.GetBytes(valueString);
								write.Write(info, 0, info.Length);

								write.Write(System.Text.Encoding.Default.GetBytes(LF), 0, 1);
							}
						}
					}
				}
				finally
				{
					write.Close();
				}
			}
			// When File is null nothing is written, and the result is still true.
			return bRetVal;
		}
	}
}
