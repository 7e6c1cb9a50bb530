/*
 * Keeps the set of identifier names found in one source file and, on each lookup, decides whether
 * that set must first be rebuilt by rescanning the file with IdentifierScanner. It tracks whether
 * the file is open in the editor and whether its contents changed, and compares the file's last
 * write time on disk with a stored timestamp while the file is closed. FileOpened, FileClosed and
 * FileModified only update these flags and clear the set; ContainsIdentifier does the rescanning.
 * Write and Read store and restore the file name, timestamp and names in the same binary order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// Summary description for FileIdentifierCache.
	/// </summary>
	public class FileIdentifierCache
	{
		private string filename;
		private DateTime timestamp;
		/// <summary>
		/// Used as a set: the keys are identifier names and the values carry no meaning.
		/// </summary>
		private Hashtable identifiers;
		/// <summary>
		/// Set when the set is rebuilt or cleared and reset by Write and Read; exposed through
		/// Modified.
		/// </summary>
		private bool modified;
		private bool touched;
		private bool openInEditor;
		/// <summary>
		/// True when the set is stale and must be rebuilt before the next lookup while the file is
		/// open.
		/// </summary>
		private bool fileModified;

		public static object placeHolder = new Object();

		public FileIdentifierCache(bool caseSensitive, string filename) : this(caseSensitive)
		{
			this.filename = filename;
		}

		public FileIdentifierCache(bool caseSensitive)
		{
			// With the culture-aware ignore-case comparer, "Foo" and "FOO" become one key.
			if (!caseSensitive)
				identifiers = new Hashtable(StringComparer.CurrentCultureIgnoreCase);
			else
				identifiers = new Hashtable();
		}

		public string Filename
		{
			set
			{
				filename = value;
			}
			get
			{
				return filename;
			}
		}

		public bool Modified
		{
			get
			{
				return modified;
			}
		}

		public bool Touched
		{
			set
			{
				touched = value;
			}
			get
			{
				return touched;
			}
		}

		public void FileOpened()
		{
			openInEditor = true;
			if (File.Exists(filename))
			{
				DateTime curTimeStamp;

				curTimeStamp = File.GetLastWriteTime(filename);
				// The timestamp is DateTime.MinValue on a new cache and after FileModified, so any
				// existing file compares unequal here.
				fileModified = (curTimeStamp != timestamp);
			}
			else
				fileModified = true;
		}

		public void FileClosed()
		{
			// Clearing the set and resetting the timestamp on close makes the next lookup rescan
			// the saved file from disk.
			if (fileModified)
			{
				FileModified();
				fileModified = false;
			}
			openInEditor = false;
		}

		public bool ContainsIdentifier(string ident)
		{
			try
			{
				// Open and stale: rescan now. The timestamp is left unchanged, so the closed-file
				// branch can rescan again later.
				if (fileModified && openInEditor)
				{
					fileModified = false;
					UpdateIdentifierCache();
				}
				else
				{
					// If we open the editor, save the file and then request identifiers the file will be reloaded
					// although the info already is already present
					if (!openInEditor && File.Exists(filename))
					{
						DateTime curTimeStamp;

						curTimeStamp = File.GetLastWriteTime(filename);
						// A closed file is rescanned only when its write time differs, and the new
						// time is stored after the scan.
						if (curTimeStamp != timestamp)
						{
							UpdateIdentifierCache();
							timestamp = curTimeStamp;
						}
					}
					else if (!openInEditor)
					{
						//  File has been added, but not opened. Load it so we can search in it
						IOTAModuleServices moduleSrv = (IOTAModuleServices)ElreviaIDE.Services.GetService(typeof(IOTAModuleServices));
						// The file is not on disk but the IDE knows it as a module; FileOpened
						// then sets both flags to true, so it is scanned at once.
						IOTAModule mod = moduleSrv.FindModule(filename);
						if (mod != null)
						{
							FileOpened();
							if (fileModified)
							{
								fileModified = false;
								UpdateIdentifierCache();
							}
						}
					}
				}
			}
			catch(Exception)
			{
			}
			// Any exception in the refresh above is caught, and the answer comes from whatever set
			// is held, which may be empty.
			return identifiers.Contains(ident);
		}

		private void UpdateIdentifierCache()
		{
			// The set is cleared before reading; if no reader is returned it stays empty.
			modified = true;
			identifiers.Clear();
			IOTAFileReader textReader = ElreviaIDE.VirtualFileService.GetReader(filename, 0);
			if (textReader != null)
			{
				try
				{
					IdentifierScanner.GetIdentifiers(new ReaderPieces(textReader, 0, null), identifiers);
				}
				finally
				{
					textReader.Close();
				}
			}
		}

		public void FileModified()
		{
			modified = true;
			fileModified = true;
			timestamp = DateTime.MinValue;
			identifiers.Clear();
		}

		public void Write(BinaryWriter writer)
		{

			modified = false;
			writer.Write(filename);
			// Zero stands for "no timestamp"; Read turns it back with DateTime.FromFileTime.
			if (timestamp != DateTime.MinValue)
				writer.Write(timestamp.ToFileTime());
			else
				writer.Write((long)0);
			writer.Write(identifiers.Count);
			foreach (string ident in identifiers.Keys)
			{
				writer.Write(ident);
			}
		}

		public void Read(BinaryReader reader) 
		{
			int count;

			filename = reader.ReadString();
			timestamp = DateTime.FromFileTime(reader.ReadInt64());
			count = reader.ReadInt32();

			for (int i = 0; i < count; i++)
			{
				// A repeated name just overwrites the same key.
				identifiers[reader.ReadString()] = placeHolder;
			}
			modified = false;
		}
	}
}
