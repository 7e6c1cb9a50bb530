/*
 * Copies the text of modified, unsaved editor buffers into temporary files so the external
 * compiler reads current text instead of the disk copy. AddModuleFiles looks up the module for a
 * file and calls AddAlias for each modified editor. AddAlias copies the IDE's virtual file
 * contents into a new temp file and records the real/temp pair. GetCommandLine turns every
 * recorded pair into a compiler alias option.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.CPP
{
	internal class TempFileAssociation
	{
		public string RealName;
		public string TempName;
		
		public TempFileAssociation (string RealName, string TempName)
		{
			this.RealName = RealName;
			this.TempName = TempName;
		}
	}
	
	internal class TempFileCache
	{
		private ArrayList TempFiles;
	
		public TempFileCache ()
		{
			TempFiles = new ArrayList ();
		}
		
		public string GetCommandLine ()
		{
			int I;
			string Build = "";
			for (I = 0; I < TempFiles.Count; I++)
			{
				if (I > 0)
					Build += " " ;
				TempFileAssociation Current = (TempFileAssociation)(TempFiles [I]);
				// For two pairs this yields -Za"a.cpp"="t1.tmp" -Za"b.h"="t2.tmp"; only the first
				// entry lacks a leading space.
				Build += "-Za\"" + Current.RealName + "\"" + "=" + "\"" + Current.TempName + "\"";
			}
			return (Build);
		}
		
		private void AddAlias (string RealFileName)
		{
			string TempName = Path.GetTempFileName ();
			IOTAFileReader Reader = null;
			Stream Writer = File.Create (TempName);
			try
			{
				Reader = ElreviaIDE.VirtualFileService.GetReader (RealFileName, 0);
				if (Reader != null)
				{
					// A pair is recorded only when a reader was obtained.
					TempFiles.Add (new TempFileAssociation (RealFileName, TempName));
					byte[] Bytes;
					do
					{
						Bytes = Reader.Read (4096, 0);
						try
						{
							Writer.Write (Bytes, 0, Bytes.Length);
						}
						catch (Exception Err)
						{
							;	// Just in case there's trailing EOF;
						}
					}
					while  (Bytes.Length == 4096);
				}
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
					if (Marshal.IsComObject (Reader)) Marshal.ReleaseComObject (Reader);
				}
			}
			Writer.Flush();
			Writer.Close ();
		}
		
		public void AddModuleFiles (string ModuleFileName)
		{
			int I;
			IOTAModuleServices ModuleServices = ElreviaIDE.ModuleServices;
			IOTAModule MainModule = null;
			IOTAEditor Editor = null;
			try
			{
				MainModule = ModuleServices.FindModule(ModuleFileName);
				if (MainModule == null)
					return;
				for (I = 0; I < MainModule.ModuleFileCount; I++)
				{
					Editor = MainModule.ModuleFileEditors (I);
					// Unmodified editors are not aliased, so those files are compiled from disk.
					if (Editor.IsModified)
					{
						AddAlias (Editor.FileName);
					}
				}
			}
			finally
			{
				if (Editor != null)
					if (Marshal.IsComObject (Editor)) Marshal.ReleaseComObject (Editor);
			}
		}
	}
}
