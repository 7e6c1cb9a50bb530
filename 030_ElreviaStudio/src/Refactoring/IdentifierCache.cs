using System;
using System.IO;
using System.Collections;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// The identifiers of every file of a project, one FileIdentifierCache a file, kept between
	/// sessions in the project's identifier cache file.
	/// </summary>
	public class IdentifierCache
	{
		private bool caseSensitive;
		private Hashtable files = new Hashtable(StringComparer.CurrentCultureIgnoreCase);
		private ArrayList fileNames = new ArrayList();
		private bool modified;

		public IdentifierCache(bool caseSensitive, string cacheFileName)
		{
			this.caseSensitive = caseSensitive;
			if (File.Exists(cacheFileName))
			{
				using (BinaryReader reader = new BinaryReader(File.OpenRead(cacheFileName)))
				{
					int count = reader.ReadInt32();
					for (int i = 0; i < count; i++)
					{
						FileIdentifierCache cache = new FileIdentifierCache(caseSensitive);
						cache.Read(reader);
						files[cache.Filename] = cache;
					}
				}
			}
		}

		/// <summary>
		/// The project's files, in project order. A file new to the project gets an empty cache,
		/// which is filled on the first lookup; a file that left the project is dropped.
		/// </summary>
		public void SetFiles(IEnumerable fileList)
		{
			foreach (FileIdentifierCache cache in files.Values)
				cache.Touched = false;
			fileNames.Clear();
			foreach (string filename in fileList)
			{
				FileIdentifierCache cache = (FileIdentifierCache)files[filename];
				if (cache == null)
				{
					cache = new FileIdentifierCache(caseSensitive, filename);
					files[filename] = cache;
					modified = true;
				}
				cache.Touched = true;
				fileNames.Add(filename);
			}
			ArrayList removed = new ArrayList();
			foreach (DictionaryEntry entry in files)
				if (!((FileIdentifierCache)entry.Value).Touched)
					removed.Add(entry.Key);
			foreach (string filename in removed)
				files.Remove(filename);
			if (removed.Count > 0)
				modified = true;
		}

		/// <summary>
		/// The files that hold the identifier, in project order.
		/// </summary>
		public IList FindCandidates(string identifier)
		{
			ArrayList candidates = new ArrayList();
			foreach (string filename in fileNames)
				if (((FileIdentifierCache)files[filename]).ContainsIdentifier(identifier))
					candidates.Add(filename);
			return candidates;
		}

		public void FileModified(string filename)
		{
			FileIdentifierCache cache = (FileIdentifierCache)files[filename];
			if (cache != null)
				cache.FileModified();
		}

		public void FileOpened(string filename)
		{
			FileIdentifierCache cache = (FileIdentifierCache)files[filename];
			if (cache != null)
				cache.FileOpened();
		}

		public void FileClosed(string filename)
		{
			FileIdentifierCache cache = (FileIdentifierCache)files[filename];
			if (cache != null)
				cache.FileClosed();
		}

		/// <summary>
		/// Writes the cache file when a file's identifiers or the file list changed.
		/// </summary>
		public void Save(string cacheFileName)
		{
			bool changed = modified;
			foreach (FileIdentifierCache cache in files.Values)
				changed |= cache.Modified;
			if (!changed)
				return;
			using (BinaryWriter writer = new BinaryWriter(File.Create(cacheFileName)))
			{
				writer.Write(files.Count);
				foreach (FileIdentifierCache cache in files.Values)
					cache.Write(writer);
			}
			modified = false;
		}
	}
}
