/*
 * Keeps an ordered, de-duplicated list of assembly search paths and a separate list of directories
 * to ignore. Load reads SearchPath elements from the AssemblySearchPaths node of the persistence
 * manager's XML document. When that yields nothing, it falls back to the runtime library folder,
 * then merges in folders registered under the IDE's and the .NET Framework's AssemblyFolders
 * registry keys. Save rebuilds that XML node from the current list, so registry-derived entries
 * are written out as well. The constructor loads at once.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// Both interfaces are implemented explicitly, so their members are reachable only through an
	/// interface reference, which is why the class casts this to call its own Load, Add and
	/// IsIgnoredDirectory.
	/// </summary>
	class AssemblySearchPathService : IOTAAssemblySearchPathService, IOTASearchPaths
	{
		#region Static
		/// <summary>
		/// These element names are shared by the load and save paths; changing one stops previously
		/// saved documents from being read back.
		/// </summary>
		static string searchPathsNodeName = "AssemblySearchPaths";
		static string searchPathNodeName = "SearchPath";
		#endregion
		#region Constructors
		/// <summary>
		/// Initilizes a new instance of the <see cref="AssemblySearchPathService"/>
		/// class.
		/// </summary>
		public AssemblySearchPathService()
		{
			// The list must exist before Load runs, because loading clears and refills it.
			assemblySearchPaths = new ArrayList();
			((IOTAAssemblySearchPathService)this).Load();
			ignoredDirectories = new ArrayList();
		}
		#endregion
		#region Implementation
		//methods
		private void LoadState(XmlDocument document)
		{
			XmlNode xmlNode = null;
			//first find our node
			if(document.DocumentElement != null)
			{
				// Only direct children of the root element are searched, and the first one named
				// AssemblySearchPaths wins.
				foreach(XmlNode node in document.DocumentElement)
				{
					if(node.Name == searchPathsNodeName)
					{
						xmlNode = node;
						break;
					}
				}
			}
			//clean up
			document = null;
			//clear search paths to load
			assemblySearchPaths.Clear();
			//load state of search path list
			if(xmlNode != null)
				LoadState(xmlNode);
			//add directory of current framework assembly
			if(assemblySearchPaths.Count==0) //only add if we have no search paths defined in XML
			{
				// EscapedCodeBase of the assembly defining object is a file URI; Uri.LocalPath
				// turns it into a file path and GetDirectoryName strips the file name, leaving
				// that assembly's folder.
				assemblySearchPaths.Add(Path.GetDirectoryName(new Uri(typeof(object).Assembly.EscapedCodeBase).LocalPath));
			}
			//add assembly folders registered in the registry
			{
                // The IDE's own key is read first, then the per-user and machine-wide .NET
                // Framework keys; Add drops repeats, so a folder keeps the position of its first
                // source.
                IOTAService service = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
				string rootKey = service.BaseRegistryKey + @"\AssemblyFolders";
				AddSearchPaths(Registry.CurrentUser, rootKey);

				rootKey = @"Software\Microsoft\.NETFramework\AssemblyFolders";
				AddSearchPaths(Registry.CurrentUser, rootKey);
				AddSearchPaths(Registry.LocalMachine, rootKey);
			}
		}

		/// <summary>
		/// Each subkey under the given key describes one folder, whose path is that subkey's
		/// default (unnamed) value; a missing root key or a subkey without a string default adds
		/// nothing.
		/// </summary>
		private void AddSearchPaths(RegistryKey baseKey, string subKeyName)
		{
			RegistryKey rootKey = baseKey.OpenSubKey(subKeyName);
			if (rootKey != null)
			{
				IOTAAssemblySearchPathService service = this;
				string[] rootSubKeyNames = rootKey.GetSubKeyNames();
				for (int i = 0; i < rootSubKeyNames.Length; i++)
				{
					RegistryKey folderKey = rootKey.OpenSubKey(rootSubKeyNames[i]);
					if (folderKey != null)
					{
						string subDirectory = folderKey.GetValue(null) as string;
						if (subDirectory != null)
						{
							((IOTASearchPaths) service).Add(subDirectory);
						}
					}
				}
			}
		}

		private void LoadState(XmlNode xmlNode)
		{
			for(int i = 0; i < xmlNode.ChildNodes.Count; i++)
			{
				XmlNode node = xmlNode.ChildNodes[i];
				// Only elements with exactly one child, normally the text node, are read; empty
				// SearchPath elements are skipped and duplicates in the XML are not filtered here.
				if(node.Name == searchPathNodeName && node.ChildNodes.Count == 1)
				{
					assemblySearchPaths.Add(node.ChildNodes[0].Value);
				}
			}
		}
		private void SaveState(XmlDocument document)
		{
			XmlNode xmlNode = null;
			//first find our node
			if(document.DocumentElement != null)
			{
				foreach(XmlNode node in document.DocumentElement)
				{
					if(node.Name == searchPathsNodeName)
					{
						xmlNode = node;
						break;
					}
				}
			}
			//create node if it doesn't already exist
			if(xmlNode == null)
			{
				xmlNode = document.CreateElement(searchPathsNodeName);
				// The new node is appended under the root element so that a later LoadState finds
				// it.
				document.DocumentElement.AppendChild(xmlNode);
			}
			//clean up
			document = null;
			//save search paths
			SaveState(xmlNode);
		}
		private void SaveState(XmlNode pathsNode)
		{
			// RemoveAll drops both children and attributes, so the node is rebuilt to match the
			// in-memory list exactly and in order.
			pathsNode.RemoveAll();
			for(int i = 0; i < assemblySearchPaths.Count; i++)
			{
				XmlNode node = pathsNode.OwnerDocument.CreateElement(searchPathNodeName);
				XmlText xmlText = pathsNode.OwnerDocument.CreateTextNode((string)assemblySearchPaths[i]);
				node.AppendChild(xmlText);
				pathsNode.AppendChild(node);
			}
		}
		#endregion
		#region Instance Fields
		ArrayList assemblySearchPaths;
		/// <summary>
		/// Held only in memory; neither Load nor Save reads or writes it.
		/// </summary>
		ArrayList ignoredDirectories;
		#endregion
		#region IOTAAssemblySearchPathService Members

		void IOTAAssemblySearchPathService.Load()
		{
            IOTAPersistenceManager persist = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
			LoadState(persist.GetDocument());
		}

		void IOTAAssemblySearchPathService.Save()
		{
            IOTAPersistenceManager persist = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
			// The document is fetched fresh, so only the search path node is replaced before the
			// whole document is written back.
			XmlDocument document = persist.GetDocument();
			SaveState(document);
			persist.SaveDocument(document);
		}


		//is directory ignored
		bool IOTAAssemblySearchPathService.IsIgnoredDirectory(string directory)
		{
			for(int i = 0; i < ignoredDirectories.Count; i++)
			{
				// The comparison ignores case, so "C:\Lib" and "c:\lib" count as the same
				// directory.
				if(string.Compare(directory, ignoredDirectories[i].ToString(), true)==0)
					return(true);
			}
			return(false);
		}

		void IOTAAssemblySearchPathService.AddIgnoredDirectory(string directory)
		{
			if(directory==null)
				throw new ArgumentNullException("directory");
			if(!((IOTAAssemblySearchPathService)this).IsIgnoredDirectory(directory))
				ignoredDirectories.Add(directory);
		}

		#endregion
		#region IOTASearchPaths Members

		void IOTASearchPaths.Add(string path)
		{
			if(path==null)
				throw new ArgumentNullException("path");
			// IndexOf relies on string equality, so duplicates are detected case-sensitively,
			// unlike ignored directories.
			if(assemblySearchPaths.IndexOf(path) < 0)
				assemblySearchPaths.Add(path);
		}

		void IOTASearchPaths.Remove(string path)
		{
			if(path==null)
				throw new ArgumentNullException("path");
			// ArrayList.Remove drops the first equal entry and does nothing when the path is
			// absent.
			assemblySearchPaths.Remove(path);
		}

		void IOTASearchPaths.Clear()
		{
			assemblySearchPaths.Clear();
		}

		int IOTASearchPaths.Count
		{
			get {return (assemblySearchPaths.Count);}
		}

        string IOTASearchPaths.this[int index]
		{
			get {return ((string) assemblySearchPaths[index]);}
		}

		string IOTASearchPaths.ExpandedSearchPath(int index)
		{
			// Only the returned value is expanded; the stored entry keeps its unexpanded text.
			return EnvUtils.ExpandVariables((string) assemblySearchPaths[index]);
		}

		#endregion
	}
}
