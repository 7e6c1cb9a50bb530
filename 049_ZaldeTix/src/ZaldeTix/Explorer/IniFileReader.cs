/*
 * Static helpers that read an INI-style file as a series of sections. ReadSectionName finds the
 * next [header], and ReadSectionData collects the key=value lines after it. ReadSectionData hands
 * back the line that ended the data, so the next header search can start from it.
 */
namespace ZaldeTix.Explorer
{
	using System;
    using System.IO;
	using System.Collections.Specialized;
	using System.Runtime.InteropServices;
	/// <summary>
	/// Summary description for IniFileReader.
	/// </summary>
	 [ComVisible(true)]
	 [ClassInterface(ClassInterfaceType.None)]
	 [Guid("67E5D7DC-00E4-3BEB-903F-405BC10A0B8A")]
	public class IniFileReader
	{
		/// <summary>
		/// Removes spaces only; tabs are left in place.
		/// </summary>
		protected static string AllTrimString(string value)
		{
			while (value.StartsWith(" ")) 
			{ 
				value = value.Substring(1);
			}
			while (value.EndsWith(" "))
			{
				value = value.Substring(0, value.Length -1);
			}
			return value;
		}

		protected static string RemoveBrackets(string value)
		{
			while (value.StartsWith(" ") || value.StartsWith("["))
			{
				value = value.Substring(1);
			}
			while (value.EndsWith(" ") || value.EndsWith("]"))
			{
				value = value.Substring(0, value.Length -1);
			}
			return value;
		}

		protected static void AddToCollection(string line, NameValueCollection values)
		{
			int i = line.IndexOf("=");
			// Lines with no "=", or starting with "=", are skipped, which also drops blank lines.
			// Duplicate keys are appended, so NameValueCollection returns their values
			// comma-joined.
			if ( i < 1 )
				return;
			string key = IniFileReader.AllTrimString(line.Substring(0, i));
			string value = IniFileReader.AllTrimString(line.Substring(i + 1));
			values.Add(key, value);
		}
		public static void ReadSectionName(StreamReader reader, out string Section, string LastLine, out bool IsEof)
		{
			IsEof = false;
			Section = null;
			do
			{
				string line;
				if ( LastLine == null )
					line = reader.ReadLine();
				else 
				{
					line = LastLine;
					LastLine = null;
				}

				if ( line == null )
					IsEof = true;
				else
				{
					line = AllTrimString(line);
					// Section names are upper-cased and stripped of brackets and spaces, so "[ My
					// Conn ]" becomes "MY CONN". Non-header lines before the next header are
					// skipped.
					if ( line.StartsWith("[") && line.EndsWith("]") )
						Section = RemoveBrackets(line.ToUpper());
					else
						Section = null;
				}
			}
			while ( !IsEof && Section == null );
		}

		public static void ReadSectionData(StreamReader reader, ref string lastLine, NameValueCollection values, out bool IsEof)
		{
			string line = null;
			IsEof = false;
			while ( true )
			{
				line = reader.ReadLine();
				if ( line == null )
				{
					IsEof = true;
					break;
				}
				// The header test uses the untrimmed line, so only a "[" in the first column ends
				// the data; that line is returned through lastLine.
				if ( line.StartsWith("[") )
					break;
				AddToCollection(line, values);
			}
			lastLine = line;
		}
	}
}
