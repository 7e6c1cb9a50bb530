using System;
using System.IO;
using System.Text;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Impl.Project
{
	/// <summary>
	/// A file of a platform project as the model reads it: while the IDE has it open its text comes
	/// through the IDE's virtual file service, else from the disk.
	/// </summary>
	internal class PlatformFileImpl : VFS.PlatformFile
	{
		private string fileName;
		private string text;
		private IOTAModule module;
		private bool deleted;

		internal PlatformFileImpl(string fileName)
		{
			this.fileName = fileName;
		}

		internal string FileName
		{
			get { return fileName; }
			set { fileName = value; text = null; }
		}

		/// <summary>
		/// The file as the IDE's project names it.
		/// </summary>
		internal string IFile
		{
			get { return fileName; }
		}

		internal bool WasDeleted
		{
			get { return deleted; }
		}

		internal void Invalidate()
		{
			text = null;
		}

		/// <summary>
		/// The IDE opened the file in this module.
		/// </summary>
		internal void SetOpen(IOTAModule module)
		{
			this.module = module;
			text = null;
		}

		/// <summary>
		/// The IDE closed the file: its text is read from the disk again.
		/// </summary>
		internal void DeleteSide()
		{
			module = null;
			text = null;
		}

		/// <summary>
		/// The module the file is open in, or null.
		/// </summary>
		internal IOTAModule OpenEditor()
		{
			return module;
		}

		public string Text
		{
			get
			{
				if (text == null)
					text = module != null ? ReadFromIDE() : (File.Exists(fileName) ? File.ReadAllText(fileName) : String.Empty);
				return text;
			}
			set
			{
				File.WriteAllText(fileName, value);
				text = value;
			}
		}

		private string ReadFromIDE()
		{
			IOTAFileReader reader = ElreviaIDE.VirtualFileService.GetReader(fileName, 0);
			if (reader == null)
				return File.Exists(fileName) ? File.ReadAllText(fileName) : String.Empty;
			try
			{
				MemoryStream buffer = new MemoryStream();
				byte[] chunk;
				while ((chunk = reader.Read(16384, 0)).Length > 0)
					buffer.Write(chunk, 0, chunk.Length);
				return Encoding.UTF8.GetString(buffer.ToArray());
			}
			finally
			{
				reader.Close();
			}
		}

		public void Remove()
		{
			File.Delete(fileName);
			deleted = true;
		}

		public bool Move(string newPath)
		{
			if (File.Exists(newPath) || !File.Exists(fileName))
				return false;
			File.Move(fileName, newPath);
			FileName = newPath;
			return true;
		}

		public bool IsSource
		{
			get { return Util.IsSourceFile(fileName); }
		}

		public long TimeStamp
		{
			get { return File.GetLastWriteTime(fileName).Ticks; }
		}

		/// <summary>
		/// The first cached project that holds the file.
		/// </summary>
		public VFS.PlatformProject Project
		{
			get
			{
				foreach (PlatformProjectImpl project in Cashe.Projects)
					if (project.Contains(fileName))
						return project;
				return null;
			}
		}

		public VFS.EntityKind Kind
		{
			get { return VFS.EntityKind.File; }
		}

		public string Name
		{
			get { return Path.GetFileName(fileName); }
			set { Move(Path.Combine(Path.GetDirectoryName(fileName), value)); }
		}

		public VFS.PlatformEntity Parent
		{
			get { return Project; }
		}

		public string FullName
		{
			get { return fileName; }
		}
	}
}
