/*
 * Parses an INI-style file section by section and passes each section's name and key/value pairs
 * to LoadItem, which derived collections override to build their items. One NameValueCollection is
 * reused for every section, so an override must copy what it needs before the next section is
 * read.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.IO;
    using System.Text;
    using System.Collections.Specialized;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Summary description for BaseCollection.
	/// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
	[Guid("88396F1E-7CE5-32D8-842C-2887EB3B7D2E")]
	public class BaseCollection
	{
		public void LoadIniFileSettings(string iniFileName)
		{
			FileInfo info = new FileInfo(iniFileName);
			StreamReader sr = new StreamReader(info.FullName, Encoding.Default);
			bool IsEof = false;
			NameValueCollection sectionValues = new NameValueCollection();
            // Holds the header line that ended the previous section's data, so the next
            // ReadSectionName starts from it instead of reading past it.
            string lastLine = null;
			while ( !IsEof )
			{
				string sectionName;
				IniFileReader.ReadSectionName(sr,	out sectionName, lastLine, out IsEof);
				if (!IsEof)
				{
					// When this reaches end of file, IsEof becomes true, but the last section is
					// still passed to LoadItem before the loop stops.
					IniFileReader.ReadSectionData(sr,	ref lastLine, sectionValues, out IsEof);
					LoadItem(sectionName, sectionValues);
				}
			}
			sr.Close();
		}
		protected virtual void LoadItem(string section, NameValueCollection nameValues)
		{
			// to be implemented in derived class
		}
	}
}
