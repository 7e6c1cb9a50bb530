/*
 * Serves symbol, error and line-position information for one Delphi project to the code completion
 * and code insight layer, and can run without a project as a temporary manager. Source files are
 * parsed on demand under the shared DelphiDomHandler.symbolTableLock and cached as UnitNode trees
 * by file name. Each file read gets an integer file marker, which is an index into a FileInfo
 * list. The scanner reports line starts and errors back through this object using that marker, and
 * those records later turn offsets into line/column locations and error lists. Symbol and type
 * queries are forwarded to the native Dccil layer, and a serial number moves forward whenever the
 * project or a file changes.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using Elrevia.Studio.Languages;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Delphi.SCI;

namespace Elrevia.Delphi.CodeDom
{

	/////////////////////////////////////////////////////////////////////////
	//
	//  DelphiProjectSymbolManager   -- this class implements all the interface for
	//				    the Code Completion and Code Insight modules.
	//				    Essentially, it provides all the symbol info.
	internal class DelphiProjectSymbolManager:
		Elrevia.Studio.Languages.ICompileInformation,
		Elrevia.Studio.Languages.ISourceRecorder,
		Elrevia.Studio.Languages.IProject,
		Elrevia.Studio.Languages.IMessageReporter,
		Elrevia.Studio.Languages.IErrors
	{
		/// <summary>
		/// A null project makes this a temporary manager: no Modified subscription is made, and the
		/// project-dependent members fall back to empty or default results.
		/// </summary>
		public DelphiProjectSymbolManager(IOTAProject project)
		{
			m_project = project;
			// Cached parse trees keyed by file name, compared case-insensitively with the
			// invariant culture so that paths differing only in case share one entry.
			m_files = new Hashtable(new CaseInsensitiveHashCodeProvider(System.Globalization.CultureInfo.InvariantCulture),
									   new CaseInsensitiveComparer(System.Globalization.CultureInfo.InvariantCulture));
			if (project != null)
			{
				// If the project is set, then we want to monitor when it changes.
				project.Modified += new System.EventHandler(OnSerialChanged);
			}
		}

		/// <summary>
		/// True when constructed without a project, the state every m_project null check in this
		/// class tests for.
		/// </summary>
		public bool IsTemporaryManager()
		{
			return m_project == null;
		}

		public string ProjectName
		{
			get
			{
				if (m_project != null)
					return m_project.FileName;
				return null;
			}
		}

		/// <summary>
		/// Raised by project Modified events and by InvalidateFile, so a caller can compare against
		/// a value it saved earlier to tell whether cached symbol data may be stale.
		/// </summary>
		public int SerialNumber
		{
			get
			{
				return serial;
			}
		}

		/// <summary>
		/// Only modules that DelphiDomHandler.IsDelphiFile accepts are returned; without a project
		/// the list is empty rather than null.
		/// </summary>
		public string[] GetFileList()
		{
			if (m_project != null)
			{
				int count = m_project.ModuleCount;
				ArrayList strings = new ArrayList();

				for (int i = 0; i < count; i++)
				{
					IOTAModuleInfo modinfo = m_project.GetModuleInfo(i);
					string module = modinfo.FileName;

					if (DelphiDomHandler.IsDelphiFile(module))
						strings.Add(module);
				}

				string[] results = new string[strings.Count];
				strings.CopyTo(results);
				return results;
			}
			return new string[0];
		}

		//////////////////////////////////////////////////////////////////////
		//
		//  IProject
		int Elrevia.Studio.Languages.IProject.Ident
		{
			get
			{
				// Hashes the project's file name, so this getter needs a non-null project and
				// differs from the temporary-manager paths.
				return m_project.FileName.GetHashCode();
			}
		}

		void Elrevia.Studio.Languages.IProject.FileChanged(string fileName)
		{
			InvalidateFile(fileName);
		}

		object Elrevia.Studio.Languages.IProject.GetInternalProject()
		{
			return this;
		}

		Elrevia.SCI.SciProject Elrevia.Studio.Languages.IProject.GetSciProject()
		{
			// Created lazily on first request and cached; SynchronizeModel does nothing until this
			// has run once.
			if (sciProject == null)
				sciProject = SourceModel.GetProjectFor(this);
			return sciProject;
		}

		void Elrevia.Studio.Languages.IProject.SynchronizeModel()
		{
			if (sciProject != null)
				sciProject.SynchronizeModel();
		}

		Elrevia.Studio.ToolsAPI.IOTACodeDomFile Elrevia.Studio.Languages.IProject.GetDomFile(string filename)
		{
			// Any failure while opening the module or querying its service is swallowed, and the
			// caller gets null.
			try
			{
				IOTAModuleServices module_services = (IOTAModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(IOTAModuleServices));
				IOTAModule module = module_services.OpenModule(filename);
				if (module != null)
				{
					return (IOTACodeDomFile)module.GetService(typeof(IOTACodeDomFile));
				}
			}
			catch
			{
			}
			return null;
		}

		Elrevia.Studio.ToolsAPI.IOTACodeDomFile Elrevia.Studio.Languages.IProject.GetDomFile(Elrevia.Studio.ToolsAPI.IOTAModule module)
		{
			return (IOTACodeDomFile)module.GetService(typeof(IOTACodeDomFile));
		}

		Elrevia.Studio.Languages.IComments Elrevia.Studio.Languages.IProject.GetFileComments()
		{
			return null;
		}

		// IMessageReporter
		void IMessageReporter.Error(string errorMessage, Scanner.ScannerState state)
		{
			// The scanner state carries the marker this manager handed to ReaderPieces, so the
			// error is recorded against the FileInfo of the file being scanned.
			GetFileInfo(state.FileMarker).RecordError(errorMessage, state);
		}

		// IErrors
		Elrevia.Studio.Languages.Error[] Elrevia.Studio.Languages.IErrors.GetErrorInfo(string filename)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				// Parsing first makes sure the scanner has filled in this file's errors through
				// IMessageReporter before they are read.
				ParserGoal(filename);  // Don't care about the return results, but this will force the parsing of the given file.
				FileInfo file_info = GetFileInfoByName(filename);
				if (file_info != null)
					return file_info.GetErrors();
				// Files that were never parsed, or that failed before their FileInfo existed, give
				// an empty array rather than null.
				return new Elrevia.Studio.Languages.Error[0];
			}
		}

		private void OnSerialChanged(object sender, System.EventArgs e)
		{
			serial++;
		}

		/// <summary>
		/// The index is a file marker from GetFileInfo(string) or OpenSource; markers are positions
		/// in m_filenames, so the list must never be reordered.
		/// </summary>
		private FileInfo GetFileInfo(int index)
		{
			return (FileInfo)m_filenames[index];
		}

		private void ResetFileInfo()
		{
			// Clearing the list invalidates every marker handed out so far, because later lookups
			// by index would reach different or missing entries.
			m_filenames.Clear();
		}

		public void InvalidateFile(string filename)
		{
			serial++;
			// Setting the entry to null instead of removing it makes ParserGoal re-parse the file
			// on its next request.
			m_files[filename] = null;
			FileInfo file_info = GetFileInfoByName(filename);
			// Both line offsets and errors are dropped here, so the next parse rebuilds them in
			// the same FileInfo, whose index stays valid.
			if (file_info != null)
				file_info.ClearOffsets();
		}

		/// <summary>
		/// Returns the existing index for a name when one exists; otherwise it appends a new entry,
		/// so the result is always a usable marker.
		/// </summary>
		private int GetFileInfo(string filename)
		{
			for (int i = 0; i < m_filenames.Count; i++)
			{
				FileInfo file_info = (FileInfo)m_filenames[i];
				if (string.Compare(file_info.filename, filename, true, CultureInfo.InvariantCulture) == 0)
					return i;
			}
			m_filenames.Add(new FileInfo(filename));
			return m_filenames.Count-1;
		}

		/// <summary>
		/// Unlike GetFileInfo(string), this lookup never adds an entry and returns null for unknown
		/// names.
		/// </summary>
		private FileInfo GetFileInfoByName(string filename)
		{
			for (int i = 0; i < m_filenames.Count; i++)
			{
				FileInfo file_info = (FileInfo)m_filenames[i];
				if (string.Compare(file_info.filename, filename, true, CultureInfo.InvariantCulture) == 0)
					return file_info;
			}
			return null;
		}

		public string[] GetAssemblies()
		{
			ArrayList a = new ArrayList();

			if (m_project != null)
			{
				for (int i = 0; i < m_project.ModuleCount; i++)
				{
					IOTAModuleInfo modinfo = m_project.GetModuleInfo(i);
					string module = modinfo.FileName;
					string extension = Path.GetExtension(module);
					// Project modules with a .dll extension, matched case-insensitively, are
					// reported as assemblies; without a project the array is empty.
					if (string.Compare(extension, ".dll", true, CultureInfo.InvariantCulture) == 0)
						a.Add(module);
				}
			}

			string[] results = new string[a.Count];
			a.CopyTo(results);
			return results;
		}

		private void CacheFileService()
		{
			// The virtual file service is fetched once and cached; if the IDE cannot supply it, an
			// exception is thrown instead of a null being returned.
			if (switchingPersonalities == null)
				switchingPersonalities = (IOTAVirtualFileService)ElreviaIDE.GetService(typeof(IOTAVirtualFileService));
			if (switchingPersonalities == null)
				throw new System.Exception(string.Format(GlobalResources.GetString("strExpectingFileService")));
		}

		public IOTAVirtualFileService FileService
		{
			get
			{
				CacheFileService();
				return switchingPersonalities;
			}
		}

		public IOTAVirtualFile OpenFile(string filename)
		{
			return FileService.OpenFile(filename);
		}

		public SymbolResolver GetSymbolResolver(string filename)
		{
			// Goes through the parse cache, so asking for a resolver may parse the file first; a
			// failed parse gives null.
			UnitNode node = ParserGoal(filename);
			if (node != null)
				return node.CreateSymbolResolver(this);
			return null;
		}

		public SymbolResolver GetSymbolResolverForUnit(string unitName)
		{
			// We could be more efficient if we knew the file name this particular
			// unit was declared in, but to do that we would have to enumerate we anyway.
			foreach (UnitNode node in m_files.Values)
			{
				// Invalidated entries are null and skipped, so only units parsed since their last
				// change can match, and the match is the first one found.
				if (node != null && string.Compare(unitName, Node.GetName(node.unitname), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					return node.CreateSymbolResolver(this);
			}
			return null;
		}

		public UnitNode ParserGoal(string filename)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				try
				{
					// A cached tree is returned at once; null means not parsed yet or invalidated
					// by InvalidateFile.
					UnitNode node = (UnitNode)m_files[filename];
					if (node == null)
					{
						IOTAVirtualFile file = FileService.OpenFile(filename);	// We only see saved files.
						if (file != null)
						{
							// The marker must exist before scanning starts, because the scanner
							// reports lines and errors back through it while Parser.Goal runs.
							int fileMarker = GetFileInfo(filename);
							try
							{
								IOTAFileReader reader = file.GetReader(0);
								if (reader != null)
								{
									ReaderPieces pieces = new ReaderPieces(reader, fileMarker);  
									try
									{
										// This object is passed as compile information, source
										// recorder and message reporter, which links the scanner
										// callbacks to the FileInfo records.
										Scanner.Init(pieces, this, this, this);
										// Can't use result from Scanner.Init because we may
										// have already init'ed and we are just continuing to use the
										// last parse.
										Node parserNode = Parser.Goal();
										// Only a Unit result is cached; any other result leaves
										// node null, so nothing is stored and the next request
										// tries again.
										if (parserNode != null && parserNode.kind == Node.Kind.Unit)
										{
											node = (UnitNode)parserNode;
											m_files[filename] = node;
											if (node != null)
												node.fullpath = filename;
										}
									}
									finally
									{  
										pieces.Dispose();
									}
								}
							}
							finally
							{
								// The reader pieces are disposed before the file is closed,
								// because the finally blocks are nested in that order.
								file.Close();
							}
						}
					}
					// Any exception during opening, scanning or parsing is swallowed, and the
					// method returns null.
					return node;
				}
				catch
				{
				}
			}
			return null;
		}

		string[] ICompileInformation.Defines
		{
			get
			{
				lock (DelphiDomHandler.symbolTableLock)
				{
					ArrayList libList = new ArrayList();

					// We will parse defines in the following order:
					//   Project defines.
					//   Hardcoded CodeDom System Defines
					// This list will determine precidence when there are conflicts.
					String personality = null;
					if (m_project != null)
					{
						// Project defines come first, one entry per semicolon-separated item,
						// followed by the built-in list.
						String projectDefines = (string)m_project.ProjectOptions.GetOptionValue("Defines");
						if (projectDefines != null)
						{
							foreach (String define in projectDefines.Split(';'))
							{
								libList.Add(define);
							}
						}

						personality = m_project.Personality;
					}
					else
					{
						// A temporary manager takes its personality from the IDE's active project;
						// with no active project the personality stays null.
						IOTAModuleServices module_services = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
						if (module_services.ActiveProject != null)
							personality = module_services.ActiveProject.Personality;
					}

					AddHardcodedLanguageDefines(personality, libList);

					String[] list2 = new String[libList.Count];
					libList.CopyTo(list2, 0);
					return list2;
				}
			}
		}

		private void AddHardcodedLanguageDefines(string personality, ArrayList libList)
		{
			libList.Add("VER110");
			libList.Add("VER120");
			libList.Add("VER130");
			libList.Add("VER140");
			libList.Add("VER145");
			libList.Add("VER150");
			libList.Add("VER160");
			libList.Add("CONDITIONALEXPRESSIONS");

			// Only an exact match with the Delphi .NET personality gets the managed-code defines;
			// a null or any other personality gets the native Win32 set.
			if (personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
			{
				libList.Add("CIL");
				libList.Add("MANAGEDCODE");
				libList.Add("CLR");
			}
			else
			{
				libList.Add("WIN32");
				libList.Add("CPU386");
				libList.Add("NATIVECODE");
				libList.Add("ASSEMBLER");
				libList.Add("CPU386");
				libList.Add("WIN32");
				libList.Add("MSWINDOWS");
			}
		}

		ISourceProvider ICompileInformation.OpenSource(string filename)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				IOTAVirtualFile file = FileService.OpenFile(filename);	// We only see saved files.
				if (file != null)
				{
					IOTAFileReader reader = file.GetReader(0);
					if (reader != null)
					{
						// A fresh FileInfo is appended on every call, even if the name is already
						// listed, and its new index becomes the marker for this reader.
						m_filenames.Add(new FileInfo(filename));
						return new ReaderPieces(reader, m_filenames.Count-1);
					}
				}
			}
			return null;
		}

		private bool IsMainSourceFileDotNET()
		{

			// Needs a non-null project; no main source name gives false, while a failure in the
			// native check gives true.
			IOTAProjectMainSource mainSource = (IOTAProjectMainSource) m_project.GetService(typeof(IOTAProjectMainSource));
			string filename;

			// If we've got a file, try to find so more info based on cached
			// information, as well as on-demand disk i/o
			if ((mainSource != null) && (mainSource.MainSourceName != null) && (mainSource.MainSourceName.Length > 0)
			)
			{
				filename = mainSource.MainSourceName;
				try
				{
					return (bool) (Dccil.IsFileDotNET(filename));
				}
				catch (Exception)
				{
					return true;
				}
			}

			return false;

		}

		bool ICompileInformation.PerformCompile(int fileIndex)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				if (m_project != null)
				{
					// A temporary manager always answers true; otherwise the answer is the native
					// .NET check on the file behind the marker, and any failure in that check also
					// gives true.
					FileInfo info = GetFileInfo(fileIndex);
					try
					{
						return (bool)(Dccil.IsFileDotNET(info.filename));
					}
					catch (Exception)
					{
						return true; // if they tossed the file or something, neither one will really work anyway...
					}
				}
				else
					return true;
			}
		}

		IntPtr ICompileInformation.GetSymbolFromScope(string symbolName, IntPtr scopeSymbol)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				if (symbolName != null)
				{
					try
					{
						// Lookup includes inherited scopes; a null name or a native failure gives
						// IntPtr.Zero.
						return Dccil.GetSymbolFromScope(symbolName, scopeSymbol, Dccil.FS_Flags.FS_INHERITED);
					}
					catch (Exception)
					{
					}
				}
				return IntPtr.Zero;
			}
		}

		IntPtr ICompileInformation.GetSymbolFromUnit(string symbolName, string unitName)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				try
				{
					if ((symbolName != null) && (unitName != null))
					{
						return Dccil.GetSymbolFromUnit(unitName, symbolName);
					}
				}
				catch (Exception)
				{
				}
				return IntPtr.Zero;
			}
		}

		Elrevia.Studio.Languages.SymbolKind ICompileInformation.GetSymbolKind(IntPtr symbol)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				try
				{
					if (symbol != IntPtr.Zero)
					{
						Dccil.GSF_Flags flags = Dccil.GetSymbolKind(symbol);
						// Only the symbol-type bits are tested; for variables and routines the
						// member, constructor and destructor bits then refine the kind, for
						// example a member function with GSF_PROC_CTOR set maps to Constructor.
						switch (flags & Dccil.GSF_Flags.GSF_SYMTYPE)
						{
							case Dccil.GSF_Flags.GSF_UNKNOWN:  return Elrevia.Studio.Languages.SymbolKind.Keyword;
							case Dccil.GSF_Flags.GSF_TYPE: return Elrevia.Studio.Languages.SymbolKind.Type;
							case Dccil.GSF_Flags.GSF_PARAMETER: return Elrevia.Studio.Languages.SymbolKind.Parameter;
							case Dccil.GSF_Flags.GSF_CONSTANT:
							case Dccil.GSF_Flags.GSF_VARIABLE:
								if ((flags & Dccil.GSF_Flags.GSF_MEMBER) != 0)
									return Elrevia.Studio.Languages.SymbolKind.Field;
								return Elrevia.Studio.Languages.SymbolKind.Variable;
							case Dccil.GSF_Flags.GSF_PROCEDURE:
							case Dccil.GSF_Flags.GSF_FUNCTION:
								if ((flags & Dccil.GSF_Flags.GSF_PROC_CTOR) != 0)
									return Elrevia.Studio.Languages.SymbolKind.Constructor;
								if ((flags & Dccil.GSF_Flags.GSF_PROC_DTOR) != 0)
									return Elrevia.Studio.Languages.SymbolKind.Destructor;
								if ((flags & Dccil.GSF_Flags.GSF_MEMBER) != 0)
									return Elrevia.Studio.Languages.SymbolKind.Method;
								return Elrevia.Studio.Languages.SymbolKind.Routine;
							case Dccil.GSF_Flags.GSF_UNIT: return Elrevia.Studio.Languages.SymbolKind.Unit;
							case Dccil.GSF_Flags.GSF_LABEL: return Elrevia.Studio.Languages.SymbolKind.Label;
							case Dccil.GSF_Flags.GSF_PROPERTY: return Elrevia.Studio.Languages.SymbolKind.Property;
						}
					}
				}
				catch
				{
				}
				// A zero symbol, an unmatched kind or a native failure all fall back to Property.
				return Elrevia.Studio.Languages.SymbolKind.Property;
			}
		}

		string ICompileInformation.GetSymbolTypeText(IntPtr symbol)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				if (symbol != IntPtr.Zero)
				{
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(256);
					// The native call writes the full name and component list into a buffer whose
					// capacity is passed as 256 characters.
					Dccil.GetSymbolTypeText(symbol, stringBuilder, stringBuilder.Capacity, Dccil.ST_Flags.ST_FULLNAME | Dccil.ST_Flags.ST_COMPLIST);
					return stringBuilder.ToString();
				}
			}
			return null;
		}

		IntPtr ICompileInformation.GetTypeSymbol(IntPtr symbol)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				if (symbol != IntPtr.Zero)
				{
					// No exception handling here, unlike the neighbouring queries, so a native
					// failure reaches the caller.
					return Dccil.GetSymbolType(symbol);
				}
				return IntPtr.Zero;
			}
		}

		Elrevia.Studio.Languages.TypeKind ICompileInformation.GetSymbolTypeKind(IntPtr symbol)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				if (symbol != IntPtr.Zero)
				{
					try
					{
						Dccil.TypeCode code = (Dccil.TypeCode)Dccil.GetTypeCode(symbol);
						// Scalar, string, set, array and void codes all map to Primative; class
						// references, procedure types, unknown codes and native failures map to
						// Unknown.
						switch (code)
						{
							case Dccil.TypeCode.TC_BOOL:
							case Dccil.TypeCode.TC_CHAR:
							case Dccil.TypeCode.TC_WCHAR:
							case Dccil.TypeCode.TC_ENUM:
							case Dccil.TypeCode.TC_INT_8:
							case Dccil.TypeCode.TC_UINT_8:
							case Dccil.TypeCode.TC_INT_16:
							case Dccil.TypeCode.TC_UINT_16:
							case Dccil.TypeCode.TC_INT_32:
							case Dccil.TypeCode.TC_UINT_32:
							case Dccil.TypeCode.TC_INT_64:
							case Dccil.TypeCode.TC_UINT_64:
							case Dccil.TypeCode.TC_POINTER:
							case Dccil.TypeCode.TC_SINGLE:
							case Dccil.TypeCode.TC_DOUBLE:
							case Dccil.TypeCode.TC_EXTENDED:
							case Dccil.TypeCode.TC_COMP:
							case Dccil.TypeCode.TC_REAL:
							case Dccil.TypeCode.TC_CURRENCY:
							case Dccil.TypeCode.TC_TDATETIME:
							case Dccil.TypeCode.TC_SET:
							case Dccil.TypeCode.TC_STRING:
							case Dccil.TypeCode.TC_LSTRING:
							case Dccil.TypeCode.TC_WSTRING:
							case Dccil.TypeCode.TC_VOID:
							case Dccil.TypeCode.TC_ARRAY:
								return Elrevia.Studio.Languages.TypeKind.Primative;
							case Dccil.TypeCode.TC_CLASSREF:
								return Elrevia.Studio.Languages.TypeKind.Unknown;
							case Dccil.TypeCode.TC_PROCEDURE:
								return Elrevia.Studio.Languages.TypeKind.Unknown;	// This could maybe be a delegate if we ever get to it!
							case Dccil.TypeCode.TC_INTERFACE:
								return Elrevia.Studio.Languages.TypeKind.Interface;
							case Dccil.TypeCode.TC_RECORD:
								return Elrevia.Studio.Languages.TypeKind.Record;
							case Dccil.TypeCode.TC_OBJECT:
							case Dccil.TypeCode.TC_INSTANCE:
								return Elrevia.Studio.Languages.TypeKind.Class;
						}
					}
					catch (Exception)
					{
					}
				}
				return Elrevia.Studio.Languages.TypeKind.Unknown;
			}
		}

		public Location LocationFromOffset(int fileIndex, int offset)
		{
			lock(DelphiDomHandler.symbolTableLock)
			{
				// The marker must be one this manager handed out, or the list index throws.
				FileInfo file = GetFileInfo(fileIndex);
				return file.LocationFromOffset(offset);
			}
		}

		void ISourceRecorder.RecordCommentStart(int fileMarker, int start)
		{
			// Do nothing
		}

		void ISourceRecorder.RecordCommentEnd(int fileMarker, int end, bool isDocComment)
		{
			// Do nothing
		}

		void ISourceRecorder.RecordLine(int fileMarker, int offset)
		{
			// Called by the scanner at each line start, which builds the offset table that
			// LocationFromOffset searches.
			GetFileInfo(fileMarker).RecordLine(offset);
		}

		void ISourceRecorder.RecordTodoCommentStart(int fileMarker, int start)
		{
			// Do nothing
		}

		private IOTAProject m_project;
		private Hashtable m_files;
		private IOTAVirtualFileService switchingPersonalities;
		private int serial;
		private SourceProject sciProject;

		/// <summary>
		/// The position of each FileInfo in this list is the file marker shared with the scanner.
		/// </summary>
		private ArrayList m_filenames = new ArrayList();

		/////////////////////////////////////////////////////////////////////////
		//
		//  FileInfo   -- private class that keeps track of the various file
		//			   parts we track for information purposes.
		private class FileInfo
		{
			public string filename;
			public int[] offsets;
			int numOffsets = 0;
			ArrayList errors;

			public FileInfo(string name)
			{
				filename = name;
			}

			public void ClearOffsets()
			{
				offsets = null;
				numOffsets = 0;
				errors = null;
			}

			public void RecordLine(int offset)
			{
				if (offsets == null)
				{
					offsets = new int[256];
					offsets[numOffsets++] = 0;
				}
				else if (numOffsets >= offsets.Length)
				{
					int[] newSpace = new int[numOffsets*2];
					Array.Copy(offsets, 0, newSpace, 0, numOffsets);
					offsets = newSpace;
				}
				offsets[numOffsets++] = offset;
			}

			public void RecordError(string errorMessage, Scanner.ScannerState state)
			{
				// The error's position comes from the offset table built so far for the scanner's
				// last source offset.
				Location loc = LocationFromOffset(state.lastsrc);
				if (errors == null)
					errors = new ArrayList();
				else
				{
					for (int i = 0; i < errors.Count; i++)
					{
						Elrevia.Studio.Languages.Error e = (Elrevia.Studio.Languages.Error)errors[i];
						// Only one error per start position is kept; later messages at the same
						// line and column are dropped.
						if (e.Start.Line == loc.Line && e.Start.Column == loc.Column) return;  // Skip duplicates.
					}
				}
				Elrevia.Studio.Languages.Error error = new Elrevia.Studio.Languages.Error( );
				error.Text = errorMessage;
				if (loc.Line != 0)
				{
					error.Start.Line = loc.Line;
					error.Start.Column = loc.Column;
				}
				else
				{
					error.Start.Line = state.line;
					error.Start.Column = state.col;
				}
				// When the scanner is still on the error's line, the error spans up to the
				// scanner's column; otherwise it is zero-width at its start.
				if (state.line == loc.Line)
				{
					error.Stop.Line = state.line;
					error.Stop.Column = state.col;
				}
				else
				{
					error.Stop.Line = error.Start.Line;
					error.Stop.Column = error.Start.Column;
				}
				errors.Add(error);
			}

			public Elrevia.Studio.Languages.Error[] GetErrors()
			{
				if (errors == null)
					return new Elrevia.Studio.Languages.Error[0];
				Elrevia.Studio.Languages.Error[] result = new Elrevia.Studio.Languages.Error[errors.Count];
				errors.CopyTo(result);

				return result;
			}

			public Location LocationFromOffset(int offset)
			{
				Location loc;
				loc.Filename = filename;

				int i = 0;
				for (i = 0; i < numOffsets; i++)
				{
					if (offsets[i] > offset)
					{
						--i;
						break;
					}
				}
				if (i != numOffsets)
				{
					loc.Line = i+1;
					loc.Column = offset-offsets[i]+1;
				}
				else
				{
					loc.Column = 0;
					loc.Line = 0;
				}
				return loc;
			}
		}
	}
}
