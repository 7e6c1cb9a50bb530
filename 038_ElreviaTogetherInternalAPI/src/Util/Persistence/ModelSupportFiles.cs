/*
 * Classifies model files by extension through one lazily created instance. That instance builds
 * two lookup tables from the paired arrays in DiagramFileExtension, dotted extension to metaclass
 * and back, plus a set of extra support extensions.
 */
namespace Elrevia.Together.InternalAPI.Util.Persistence
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.IO;
	
	public class ModelSupportFiles
	{
		public System.Collections.Specialized.StringCollection DiagramFileExtensions
		{
			get
			{
				// Built on first read and then reused; its entries carry no leading dot, unlike
				// the keys of the lookup tables.
				if (this.final_StringCollection == null)
				{
					this.final_StringCollection = new System.Collections.Specialized.StringCollection();
					this.final_StringCollection.AddRange(DiagramFileExtension.ALL_EXTENSIONS);
				}
				
				return this.final_StringCollection;
			}
		}
		
		private System.Collections.Specialized.StringCollection final_StringCollection;
		
		private static ModelSupportFiles _instance;
		
		private System.Collections.Hashtable _extensionsToMetaclasses = new System.Collections.Hashtable();
		private System.Collections.Hashtable _metaclassesToExtensions = new System.Collections.Hashtable();
		private Hashset _nonDiagramSupportFiles = new Hashset();
		
		private ModelSupportFiles()
		{
			for (int i = 0; i < DiagramFileExtension.ALL_EXTENSIONS.Length; i++)
			{
				// The dot is prepended because FileInfo.Extension includes it, so "x.txvcls"
				// yields ".txvcls". Hashtable.Add throws on a duplicate key.
				this._extensionsToMetaclasses.Add("." + DiagramFileExtension.ALL_EXTENSIONS[i], DiagramFileExtension.ALL_DIAGRAM_METACLASSES[i]);
				this._metaclassesToExtensions.Add(DiagramFileExtension.ALL_DIAGRAM_METACLASSES[i], "." + DiagramFileExtension.ALL_EXTENSIONS[i]);
			}
			
			this._nonDiagramSupportFiles.Add(".config");
		}
		
		public static ModelSupportFiles Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new ModelSupportFiles();
				}
				return	_instance;
			}
		}
		
		public bool isModelDiagramFile(String filePath)
		{
			bool result = false;
			try
			{
				FileInfo info = new FileInfo(filePath);
				String fileExtension = info.Extension;
				// The lookup is case-sensitive, so ".TXVCLS" does not match. Any exception from
				// FileInfo, such as for a null or malformed path, leaves the result false.
				if (this._extensionsToMetaclasses.Contains(fileExtension))
				{
					result =  true;
				}
			}
			catch 
			{
			}
			return result;
		}
		
		public bool isModelSupportFile(String filePath)
		{
			bool result = this.isModelDiagramFile(filePath);
			if (!result)
			{
				// This FileInfo call sits outside any try, so an exception for a bad path reaches
				// the caller.
				FileInfo info = new FileInfo(filePath);
				String fileExtension = info.Extension;
				if (this._nonDiagramSupportFiles.Contains(fileExtension))
				{
					result = true;
				}
			}
			
			return result;
		}
		
		public String guessDiagramMetaclass(String filePath)
		{
			FileInfo info = new FileInfo(filePath);
			// Returns null when the extension is not a known diagram extension.
			return this._extensionsToMetaclasses[info.Extension] as String;
		}
		
		public String getDiagramFileExtension(String metaclass)
		{
			// Returns the dotted extension, e.g. ".txvcls" for "Class Diagram", or null for an
			// unknown name.
			return this._metaclassesToExtensions[metaclass] as String;
		}
	}
}
