using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.ComponentModel.Design;
using System.CodeDom;
using System.Xml;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Globalization;
using Elrevia.Delphi;
using Elrevia.Delphi.CodeDom;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.Languages;
using Elrevia.Studio.Interop;

namespace Elrevia.Studio.Delphi
{
	public class DelphiFileSymbolManager : IFileSymbols, IOTACodeDomFile, 
		                           IOTACodeDomProvider, IRefactorable, IOTAHelpInsight, IOTACodeBrowsePreview
	{
		/// <summary>
		/// For determining which cultured node to read from the dotnet style reference top.
		/// </summary>
		private static string longLocaleName = Path.DirectorySeparatorChar +
			CultureInfo.CurrentUICulture.Name + Path.DirectorySeparatorChar;

		private static string shortLocaleName = Path.DirectorySeparatorChar +
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + Path.DirectorySeparatorChar;

		/// <summary>
		/// Create and initialize a new DelphiFileSymbolManager
		/// </summary>
		/// <param name="module"> The module to supply symbol capability to</param>
		/// <param name="compFactory"> The compiler factory</param>
		public DelphiFileSymbolManager(IOTAModule module, CompilerFactory compFactory) {
			this.module = module;
			this.compFactory = compFactory;
            // Hooks events first and sets filename before projects are told the file is open;
            // services are offered last, once the manager is ready.
            HookEvents();
            UpdateFileName();
            foreach (DelphiProjectSymbolManager mgr in AllProjectManagers) {
               mgr.FileOpened(filename);
            }
            AddServices();
		}


		private void AddServices() {
			module.AddService(typeof(DelphiFileSymbolManager), this);
			module.AddService(typeof(IFileSymbols), this);
			module.AddService(typeof(IOTACodeDomFile), this);
			module.AddService(typeof(IOTACodeDomProvider), this);
			module.AddService(typeof(IRefactorable), this);
			module.AddService(typeof(IOTAHelpInsight), this);
			module.AddService(typeof(IOTACodeBrowsePreview), this);	
			codeDomProvider = new Elrevia.Delphi.DelphiCodeProvider();
			module.AddService(typeof(System.CodeDom.Compiler.CodeDomProvider), codeDomProvider);
		}


		private void RemoveServices() {
			if (module != null) {
				module.RemoveService(typeof(DelphiFileSymbolManager));
				module.RemoveService(typeof(IFileSymbols));
				module.RemoveService(typeof(IOTACodeDomFile));
				module.RemoveService(typeof(IOTACodeDomProvider));
				module.RemoveService(typeof(IRefactorable));	
				module.RemoveService(typeof(IOTAHelpInsight));
				module.RemoveService(typeof(IOTACodeBrowsePreview));
				module.RemoveService(typeof(System.CodeDom.Compiler.CodeDomProvider));
				if (codeDomProvider != null) {
					codeDomProvider.Dispose();
					codeDomProvider = null;
				}
			}
		}

		/// <summary>
		/// Gets the IOTAEditor instance for the managed file
		/// </summary>
		public IOTAEditor Editor {
			get {
				return DelphiDomHandler.GetDelphiEditor(module);
			}
		}

		/// <summary>
		/// Gets the IOTAModule the manager is working on. May be null.
		/// </summary>
		public IOTAModule Module {
			get {
				return module;
			}
		}

		/// <summary>
		/// Gets the filename the manager is working on.
		/// </summary>
		public string FileName {
			get {
				return filename;
			}
		}

		/// <summary>
		/// Create and initialize a new DelphiFileSymbolManager for a file name only.
		/// </summary>
		/// <param name="filename"> The file to supply symbol capability to</param>
		public DelphiFileSymbolManager(string filename) {
			// This constructor hooks no events and registers no services; module stays null, so
			// the project manager falls back to the active project or the temporary manager.
			this.filename = filename;
		}

		/// <summary>
		/// Gets all the <see cref="Error"/>'s currently generated on the managed file.
		/// </summary>
		public Error[] Errors {
			get {
				return ProjectManager.GetErrorInfo(filename);
			}
		}

		/// <summary>
		/// Gets the CompiledNode for the managed file.
		/// </summary>
		public CompiledNode CompiledNode {
			get {
                UpdateFileName();
                return ProjectManager.ParserGoal(filename);
			}
		}
		/// <summary>
		/// Invalidate the Abstract Syntax tree for the currently managed file.
		/// </summary>
		public void InvalidateAST() {
			InvalidateDom(true);
		}

		/// <summary>
		/// The built-in items come first in a fixed order, and index-based lookup depends on that;
		/// registrar items are appended after them.
		/// </summary>
		private void EnsureRefactorings() {
			if (refactorings == null) {
				refactorings = new ArrayList();
				refactorings.Add(new RenameRefactoringItem(this));
				refactorings.Add(new FindLocalReferencesRefactoringItem(this));
				refactorings.Add(new FindReferencesRefactoringItem(this));
				refactorings.Add(new GotoSymbolItem(this));
				refactorings.Add(new DeclareVariableItem(this));
				refactorings.Add(new DeclareFieldItem(this));
				refactorings.Add(new ExtractMethodItem(this));
				refactorings.Add(new CreateResourceStringItem(this));
				refactorings.Add(new DelphiImportRefactoringItem(this));	
				refactorings.Add(new ChangeParamsItem(this));
				refactorings.Add(new DelphiFindClassItem(this));
				refactorings.Add(new FindIdentifierItem(this));

				// Add any extra refactorings from the IDE
				IRefactoringRegistrar registrar = (IRefactoringRegistrar) ElreviaIDE.GetService(typeof(IRefactoringRegistrar));
				if(registrar != null)
				{
					IEnumerator eAllRefactorings = registrar.GetRefactoringsEnumerator(OTAIDEPersonalities.sDelphiPersonality);
					if(eAllRefactorings != null)
						while(eAllRefactorings.MoveNext())
							refactorings.Add((IRefactoringItem) eAllRefactorings.Current);
				}
			}
		}

		/// <summary>
		/// Get the refactoring item matching the specified Refactoring Kind.
		/// </summary>
		/// <param name="refactoringKind">the kind to get an IRefactoringItem for.</param>
		IRefactoringItem IRefactorable.GetRefactoring(string refactoringKind) {
			EnsureRefactorings();
			foreach (IRefactoringItem item in refactorings) {
				if (item.Kind == refactoringKind) {
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the IRefactoringItem at the specified index in the managed list of supported refactorings.
		/// </summary>
		/// <param name="index">The index of the refactoring item to retrieve</param>
		IRefactoringItem IRefactorable.GetRefactoringByIndex(int index) {
			EnsureRefactorings();
			// A negative index is not checked and makes the list throw.
			if (index < refactorings.Count) {
				return refactorings[index] as IRefactoringItem;
			}
			return null;
		}

		/// <summary>
		/// Gets the number of Refactorings supported by this file.
		/// </summary>
		/// <returns>The number of Refactorings supported</returns>
		int IRefactorable.GetRefactoringCount() {
			EnsureRefactorings();
			return refactorings.Count;
		}

		private ArrayList refactorings;
		private IOTAModule module;
		private bool moduleModifiedHooked;
		private string filename;
		private System.CodeDom.Compiler.CodeDomProvider codeDomProvider;
		private int domVersion;
		private CompilerFactory compFactory;
		private DelphiProjectSymbolManager currentProjectManager;
		internal static DelphiProjectSymbolManager temporaryManager;

		/// <summary>
		/// Determine if the Editor is valid.
		/// </summary>
		public bool ValidCurrentEditor() {
			return ! (Editor == null);
		}

		bool IOTAHelpInsight.IsEnabled() {
			if (ValidCurrentEditor() && CursorPosIsOverSymbol()) {
				int offset = GetCurrentEditorOffset();
				return FindSymbolAtOffset(offset) != null;
			}
			return false;
		}

		/// <summary>
		/// Gets the offset of the current cursor position
		/// </summary>
		/// <returns>an offset from start of file, 0 if no IOTAEditor available</returns>
		public int GetCurrentEditorOffset() {
			IOTAEditor editor = Editor;
			if (editor == null) return 0;
			return OffsetFromEditPos(GetCurrentEditPos(editor), editor);
		}

		private OTAEditPos GetCurrentEditPos(IOTAEditor editor) {
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			OTAEditPos cursorPos;
			// Assumes editor is a source editor; a non-source editor gives a null here and an
			// exception on this line.
			if (srcEditor.EditViewCount > 0) {
				IOTAEditView view = srcEditor.GetEditView(0);
				try {
					cursorPos = view.CursorPos;
				} finally	{
					if (view != null && Marshal.IsComObject(view)) Marshal.ReleaseComObject(view); 
					view = null;
				}

			} else {
				// With no edit view the caret is taken as 0,0, which maps to no symbol.
				return new OTAEditPos(0, 0);
			}
			return cursorPos;
		}

		/// <summary>
		/// The outputs are filename, start offset and symbol-name length of the declaration; false
		/// leaves them null, 0 and 0.
		/// </summary>
		bool IOTACodeBrowsePreview.GetCodePreviewInfo(int sourceLine, int sourceCol, out string filename, out int offset, out int length) {
			offset = 0;
			length = 0;
			filename = null;
			OTAEditPos edPos;
			IOTAEditor editor = Editor;

			// OTAEditPos takes column before line.
			edPos = new OTAEditPos((short)sourceCol, (short)sourceLine);
			int editOffset = OffsetFromEditPos(edPos, editor);
			Symbol sym = FindSymbolAtOffset(editOffset); 
			
			if (sym != null && sym.ContainsValidNodeData) {
				Node targetNode;
				DelphiProjectSymbolManager enclosingManager;
				if (GotoSymbolItem.GetTargetNodeForSymbol(sym, this, editOffset, out targetNode, out enclosingManager, false)) {
					Location loc = enclosingManager.LocationFromOffset(targetNode.fileMarker, targetNode.startLoc);
					if (loc.Filename != null) {
						filename = loc.Filename;
						length = sym.Name.Length;
						offset = (int) targetNode.startLoc;
						return true;
					}
				} 
			} 
			return false;
		}

		string IOTAHelpInsight.GetEditorDocInfo(ref int line, ref int col, ref int width) {
			InteropCacheManager.BeginCaching();
			try {
				IOTAEditor editor = ElreviaIDE.ModuleServices.CurrentModule.CurrentEditor;
				if (editor != null && DelphiDomHandler.IsDelphiFile(editor.FileName)) {
					OTAEditPos edPos;
					// Line and column both 0 mean "use the caret"; any other pair is taken as a
					// position in the current editor.
					if (line == 0 && col == 0) {
						edPos = GetCurrentEditPos(editor);
					} else {
						// Column is cut to short to fit OTAEditPos; a column above 32767 would
						// wrap.
						edPos = new OTAEditPos((short)col, line);
					}
					// no tip over anything but identifiers unless the identifier is visible on the line
					if (EditPosIsOverSymbol(edPos, editor)) {
						int editOffset = OffsetFromEditPos(edPos, editor);
						Node node;
						Symbol sym;
						node = FindNodeAndSymbolAtOffset(editOffset, out sym);
						if (sym != null) {
							// check to see if this is a generic, in which case we need a nested symbol
							if (node.GenericParms != null) {
								foreach (TypeParamNode typeParamNode in node.GenericParms) {
									foreach (TypeParameterItemNode paramNode in typeParamNode) {
										// Both ends are inclusive, so a cursor just after the last
										// character of a type parameter name still selects it.
										if(editOffset >= paramNode.name.startLoc && editOffset <= paramNode.name.endLoc) {
											node = paramNode.name;
											// For a qualified name the symbol sits on the
											// rightmost part.
											if(node is BinaryOp)
												node = ((BinaryOp)node).right;
											if (node.symbol != null) {
												sym = node.symbol;
												break;
											}
										}
									}
								}
							}
							// node can end up null only if the search returned null, and then sym
							// would be null too; width below relies on that.
							if (node != null) {
								Location loc = ProjectManager.LocationFromOffset(node.fileMarker, node.startLoc);
								line = loc.Line;
								col = loc.Column;
							}
							width = node.endLoc - node.startLoc;
							return GetHelpInsightDocFromSymbol(sym);
						}
					}

				}
			} finally {
				InteropCacheManager.EndCaching();
			}
			return null;
		}

		private string GetHelpInsightDocFromSymbol(Symbol symbol) {
			string docString = symbol.DocumentationIDString; // This is what XML keys it's documentation off of
			string xmlDoc = null;
			DocumentationManager docMgr = (DocumentationManager) ElreviaIDE.GetService(typeof(DocumentationManager));

			SourceUnitType sourceUnit = symbol.ContainingUnit as SourceUnitType;

			DelphiProjectSymbolManager sourceSymbolMgr = null;
			if (sourceUnit != null && sourceUnit.Project != null)
				sourceSymbolMgr = (DelphiProjectSymbolManager)sourceUnit.Project.GetService(typeof(DelphiProjectSymbolManager));
			if (sourceSymbolMgr != null) {
				// We have a symbol in the current file
				System.Text.StringBuilder xmlDocBuilder = new System.Text.StringBuilder();
				StringWriter writer = new StringWriter(xmlDocBuilder);
				writer.Write("<member name=\"");
				writer.Write(docString);
				writer.Write("\">");
				writer.Write(GetSourceLineXmlDoc(symbol));
				Node node = symbol.GetSymbolsNode();
				CompiledNode cn = sourceSymbolMgr.ParserGoal(sourceUnit.Filename, true);
				Type nodeType = typeof(ScopedNode);
				Node scopedNode = ASTUpdater.FindContainerNodeOfType(cn, node, nodeType);
				if (scopedNode == null) {
					scopedNode = node;
				}
				bool wrote = false;
				bool paramsOrReturnsFound = false;
				CommentNode comment = null;
				if (scopedNode != null) {
					comment = scopedNode.comment;
				}
				while (comment != null) {
					if (!comment.isPostComment) {
						if (comment.style == CommentStyle.DocComment) {
							// The three characters skipped are the '///' marker, so only the text
							// after it is copied into the XML.
							int startPos = (int) comment.startLoc + 3; // skip '///'
							int endPos = (int) comment.endLoc;
							Location location = sourceSymbolMgr.LocationFromOffset(comment.fileMarker, startPos);
							if (location.Filename != null) {
								wrote = true;
								// fetch the comment contents
								string insideComment = ASTUpdater.TextFor(location.Filename, startPos, endPos);
								writer.Write(insideComment);
								// Once a doc comment supplies its own param or returns tags, the
								// generated parameter information is left out so the XML holds
								// only one set.
								if (! paramsOrReturnsFound && insideComment != null) {
									if (insideComment.IndexOf("<param") >= 0 ||
										insideComment.IndexOf("<returns") >= 0) {
										paramsOrReturnsFound = true;
									}
								}
							}
						}
					}
					comment = comment.next;

				}
				// The summary with type information is added only when at least one doc comment
				// was written; with none, the fallback at the end builds the whole member.
				if (wrote) {
					writer.WriteLine("<summary>");
					symbol.GetTypeInformation(writer);
					writer.WriteLine("</summary>");
					if (! paramsOrReturnsFound) {
						symbol.GetParamInformation(writer);
					}
					writer.Write("</member>");
					xmlDoc = xmlDocBuilder.ToString();
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        // The comment text is copied from source as is; if the assembled XML does
                        // not parse, it is dropped and the generated default is used.
                        doc.LoadXml(xmlDoc); // Well-formedness check
                    }
                    catch
                    {
                        xmlDoc = null;
                    }
				}

			} else {
				Unit unit = symbol.ContainingUnit;
				if (unit != null) {
					string[] assemblyLocations = unit.GetAssemblyLocations();
					// A unit with no assembly locations of its own falls back to every assembly in
					// the project, searched in order until one has this ID.
					if (assemblyLocations.Length == 0)
						assemblyLocations = ProjectManager.GetAssemblies();
					if (assemblyLocations.Length > 0) {
						for (int i = 0; i < assemblyLocations.Length; i ++) {
							string file = XmlFileNameFromAssemblyName(assemblyLocations[i]);
							if (file != null) {
								xmlDoc = docMgr.GetDocumentation(file, docString);
								if (xmlDoc != null) {
									break;
								}
							}
						}
					}
				}
			}
			if (xmlDoc == null) {
				// Reached when no documentation was found or the source comments were not well
				// formed, so the help window always gets a member element.
				xmlDoc = "<member name=\"" + docString + "\">" + GetSourceLineXmlDoc(symbol) + symbol.GetDefaultXmlDocForProject(this) + "</member>";
			}
			return docMgr.TransformXMLToHTML(xmlDoc);
		}

		private string GetSourceLineXmlDoc(Symbol symbol) {
			if (symbol.Data != null) {
				Node node = (Node) symbol.Data;
				DelphiProjectSymbolManager symbolMgr = ProjectManager;
				SourceUnitType sourceUnit = symbol.ContainingUnit as SourceUnitType;
				if (sourceUnit != null && sourceUnit.Project != null)
					symbolMgr = (DelphiProjectSymbolManager) sourceUnit.Project.GetService(typeof(DelphiProjectSymbolManager));
				Location loc = symbolMgr.LocationFromOffset(node.fileMarker, node.startLoc);
				int line = loc.Line;
				int col = loc.Column;
				string file = loc.Filename;
				if (file != null)
					return string.Format(@"<source declaredInShort=""{0}"" declaredIn=""{1}"" declaredOn=""{2},{3}""/>", 
						Path.GetFileName(file), file, line, col);
			}
			return null;

		}

		public string XmlFileNameFromAssemblyName(string assemblyUrl) {
			// Looks first for Dir\<culture>\Name.xml, e.g. for C:\lib\A.dll under de-DE:
			// C:\lib\de-DE\A.xml, then C:\lib\de\A.xml, then C:\lib\A.xml.
			string file = Path.GetDirectoryName(assemblyUrl) + DelphiFileSymbolManager.longLocaleName +
				Path.GetFileNameWithoutExtension(assemblyUrl) + ".xml";
			// Compensate for the 'old' MSFT locale naming convention, which differed from
			// "real" locales, and used 2-letter (ISO-639) language-only identifiers, rather
			// than the newer RFC-3066 language-region pairs, e.g. "de", rather than "de-DE".
			if (! File.Exists(file)) {
				file = Path.GetDirectoryName(assemblyUrl) + DelphiFileSymbolManager.shortLocaleName +
					Path.GetFileNameWithoutExtension(assemblyUrl) + ".xml";
				// Fall back on original scheme
				if (! File.Exists(file)) {
					file = Path.ChangeExtension(assemblyUrl, ".xml");
				}
			}
			// Returns null when none of the three candidates exists.
			return File.Exists(file) ? file : null;
		}

		public string GetDocInfoFromId(string idString) {
			if (ProjectManager.Project != null) {
				DocumentationManager docMgr = (DocumentationManager) ElreviaIDE.GetService(typeof(DocumentationManager));
				IOTADotNetProject dnProject = (IOTADotNetProject) ProjectManager.Project.GetService(typeof(IOTADotNetProject));
				if (dnProject != null) {
					if (ProjectManager.IsDelphiDotNet) {
						// Locates the assembly that defines System.Object and looks for its XML
						// docs first on the .NET personality.
						string fileName = new Uri(typeof(object).Assembly.EscapedCodeBase).LocalPath;
						string helpFileName = XmlFileNameFromAssemblyName(fileName);
						if (helpFileName != null) {
							string xmlDoc = docMgr.GetDocumentation(helpFileName, idString);
							if (xmlDoc != null) {
								return docMgr.TransformXMLToHTML(xmlDoc);
							}
						}
					}
					// go through the references collection, and search for the docs on a reference by reference basis
					IOTAReferences refs = dnProject.References;
					try {
						for (int i = 0; i < refs.Count; i++) {
							IOTAReference refItem = refs[i];
							try {
								string helpFileName = XmlFileNameFromAssemblyName(refItem.Path);
								if (helpFileName != null) {
									string xmlDoc = docMgr.GetDocumentation(helpFileName, idString);
									if (xmlDoc != null) {
										return docMgr.TransformXMLToHTML(xmlDoc);
									}
								}
							} finally {
								// Each reference is released on every path, including the early
								// return when docs are found.
								if (refItem != null) Marshal.ReleaseComObject(refItem); 
							}
						}
					} finally {
						if (refs != null) Marshal.ReleaseComObject(refs); 
						refs = null;
					}
				}
				// For non-.NET projects the search covers only assemblies of units used by this
				// file, or all project assemblies if those give none.
				if (!ProjectManager.IsDelphiDotNet) {
					ArrayList searchLocations = new ArrayList();
					CompiledNode cn = CompiledNode;
					if (cn != null && cn.Unit != null) {
						// compute theoretically used locations
						foreach (Unit u in cn.Unit.GetUsedUnits()) {
							searchLocations.AddRange(u.GetAssemblyLocations());
						}
					}
					if (searchLocations.Count == 0) {
						searchLocations.AddRange(ProjectManager.GetAssemblies());
					}
					for (int i = 0; i < searchLocations.Count; i++) {
						string helpFileName = XmlFileNameFromAssemblyName((string) searchLocations[i]);
						if (helpFileName != null) {
							string xmlDoc = docMgr.GetDocumentation(helpFileName, idString);
							if (xmlDoc != null) {
								return docMgr.TransformXMLToHTML(xmlDoc);
							}
						}
					}
				}

			}
			return null;
		}

		string IOTAHelpInsight.GetSymbolDocInfo(string symbolName) {
			if (symbolName != null) {
				InteropCacheManager.BeginCaching();
				try {
					// An ID with no '|' is a documentation ID string; "Unit|A.B.C" comes from the
					// editor help gesture and is resolved by walking the dotted names.
					int start = symbolName.IndexOf('|');
					if (start < 0) {
						return GetDocInfoFromId(symbolName);
					}
					// from editor help gesture 
					string unitName = symbolName.Substring(0,start);
					Unit unit = null;
					try {
						unit = ProjectManager.FindUnit(unitName);
					} catch {
						// could be an assembly unit
					} 
					if (unit != null) {
						start++;
						symbolName = symbolName.Substring(start, symbolName.Length-start);
						string[] names = symbolName.Split(new char[] {'.'});
						// look for the symbol that got clicked on
						AggregateType item = unit;
						Symbol symbol = null;
						for (int i = 0; i < names.Length; i++) {
							symbolName = names[i];
							symbol = item.FindSymbolIgnoreAccess(symbolName);
							if (symbol == null) {
								break;
							} 
							// Every name but the last must resolve to an aggregate type to be
							// walked into; otherwise the lookup fails as a whole.
							if (i < names.Length - 1) {
								item = symbol.SymType as AggregateType;
								if (item == null) {
									symbol = null;
									break;
								}
							}
						}
						if (symbol != null) {
							return GetHelpInsightDocFromSymbol(symbol);
						}
					} 
				} finally {
					InteropCacheManager.EndCaching();
				}
			}

			return null;
		}

		// Added methods for toolkit use:

		/// <summary>
		/// Returns the name of the file in the current editor
		/// </summary>
		/// <returns>the name of the file in the current editor, "" if no IOTAEditor available</returns>
		public string GetCurrentFileName() {
			IOTAEditor editor = Editor;
			if (editor != null) return editor.FileName; else return "";
		}

		/// <summary>
		/// Returns the offset of the current cursor position in the editor
		/// </summary>
		/// <returns>an offset from start of file, -1 if position is not valid</returns>
		public int GetCurrentFileOffset() {
			IOTAEditor editor = Editor;
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			int editOffset;
			if ((srcEditor != null) && (srcEditor.EditViewCount > 0)) {
				IOTAEditView view = srcEditor.GetEditView(0);
				try {
					editOffset = OffsetFromEditPos(view.CursorPos, editor);
				} finally {
					if (view != null && Marshal.IsComObject(view)) Marshal.ReleaseComObject(view); 
					view = null;
				}
			} else return -1;

			return editOffset;
		}

		private bool CursorPosIsOverSymbol() {
			IOTAEditor editor = Editor;
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			bool result = false;
			if ((srcEditor != null) && (srcEditor.EditViewCount > 0)) {
				IOTAEditView view = srcEditor.GetEditView(0);
				try {
					result = EditPosIsOverSymbol(view.CursorPos, editor);
				} finally {
					if (view != null && Marshal.IsComObject(view)) Marshal.ReleaseComObject(view); 
					view = null;
				}
			} else return false;

			return result;
		}

		private bool EditPosIsOverSymbol(OTAEditPos edPos, IOTAEditor editor) {
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			if ((srcEditor != null) && (srcEditor.EditViewCount > 0)) {
				IOTAEditView view = srcEditor.GetEditView(0);
				try {
					IOTAEditBlock block = view.Block;
					try {
						if ((block == null) || !block.IsValid) {
						// no selection block so we find the sym under the pos
						int color;
						int attr;
						view.GetAttributeAtPos(edPos, false, out color, out attr);
						// identifier or type identifier syntax color
						bool isSymbol = (color == 2 ||
							color == 3);
						return isSymbol;
					}
					return true; // selection block exists; 
						
					} finally {
						if (block != null && Marshal.IsComObject(block)) Marshal.ReleaseComObject(block); 
						block = null;
					}
				} finally {
					if (view != null && Marshal.IsComObject(view)) Marshal.ReleaseComObject(view); 
					view = null;
				}
			}
			return false;
		}

		private int OffsetFromEditPos(OTAEditPos edPos, IOTAEditor editor) {
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			int editOffset;
			if ((srcEditor != null) && (srcEditor.EditViewCount > 0)) {
				IOTAEditView view = srcEditor.GetEditView(0);
				try {
					OTACharPos charPos = new OTACharPos();
					view.ConvertPos(true, ref edPos, ref charPos);
					editOffset = view.CharPosToPos(charPos);
				} finally {
					if (view != null && Marshal.IsComObject(view)) Marshal.ReleaseComObject(view); 
					view = null;
				}
			} else return -1;

			return editOffset;
		}

		/// <summary>
		/// Returns the Symbol under the current cursor position
		/// </summary>
		/// <returns>The Symbol under the current cursor position. If none can be precisely determined, returns null</returns>
		public Symbol GetSymbolAtCursor() {
			if (ValidCurrentEditor() && CursorPosIsOverSymbol()) {
				int editOffset = GetCurrentFileOffset();
				return FindSymbolAtOffset(editOffset);
			}
			else return null;
		}

		/// <summary>
		/// Returns the Symbol at the given offset
		/// </summary>
		/// <returns>The Symbol at the given offset. If none can be precisely determined, returns null</returns>
		public Symbol GetSymbolAtPos(int AOffset) {
			if (ValidCurrentEditor())
				return FindSymbolAtOffset(AOffset);
			else return null;
		}

		/// <summary>
		/// Returns the Node at the current cursor postion if there is no Symbol
		/// </summary>
		/// <returns>The Node under the current cursor position. If none can be precisely determined, returns null</returns>
		public Node GetNodeAtCursor() {
			int offset = GetCurrentFileOffset();
			if (offset >= 0) {
				return GetNodeAtOffset(offset);
			} 
			return null;
		}

		// Implementation of GetSymbolAtOffset and GetNodeAtOffset

		private Node FindNodeAndSymbolFromOffsetNode(Node node, int offset, int fileMarker, ref Symbol foundSymbol) {
			// for the first node that is found to contain the offset, return its symbol
			if (foundSymbol == null || foundSymbol.Kind == SymKind.SY_PARAMTYPE) {
				if (node.kind == Node.Kind.Unresolved && node.fileMarker == fileMarker) {
					if (node.symbol != null) {
						// For an instantiated generic, the help and lookup target is the generic
						// definition rather than the instance.
						if (node.symbol.GenericTypeSymbol != null) {
							foundSymbol = node.symbol.GenericTypeSymbol;
						} 
						else
							foundSymbol = node.symbol;
					}
				}
			}
			bool seenDifferentFile = false;
			foreach (Node child in node) {
				// Only search children in the same file as us. Ignore 'same file as containing AST node for offset'
				// because there could be teeny bugs in the compiler that will put the containing node in the 
				// literal 'wrong file'
				if (child.fileMarker != fileMarker) {
					seenDifferentFile = true;
					continue;
				} 
				if (child.ContainsOffset(offset))
					return FindNodeAndSymbolFromOffsetNode(child, offset, fileMarker, ref foundSymbol);
			}
			// Explicitly search children in foreign files before we just
			// use the head node from the compiler.
			if (seenDifferentFile) {
				foreach (Node child in node) {
					if (child.fileMarker != fileMarker) {
						Node found = FindNodeAndSymbolFromOffsetNode(child, offset, fileMarker, ref foundSymbol);
						if (found != null)
							return found;
					}
				}
			}
			// A node from another file is never returned, which makes the foreign-file search
			// above end with null unless a same-file descendant is found.
			if (node.fileMarker == fileMarker)
				return node;
			return null;
		}

		private Node FindNodeAndSymbolAtOffset(int offset, out Symbol symbol) {
			symbol = null;
			// Offset 0 and the -1 returned when no edit view exists both give null, so the very
			// first character of a file never resolves to a symbol.
			if (offset > 0) {
                UpdateFileName();
                CompiledNode cn = ProjectManager.ParserGoal(filename);
				if (cn != null && cn.ContainsOffset(offset))
					return FindNodeAndSymbolFromOffsetNode(cn, offset, cn.fileMarker, ref symbol);
				else
					return null;
			} 
			return null;
		}

		private Symbol FindSymbolAtOffset(int offset) {
			Symbol sym;
			FindNodeAndSymbolAtOffset(offset, out sym);
			return sym;
		}

		/// <summary>
		/// Returns the node at an offset
		/// </summary>
		/// <param name="offset">an index into the file</param>
		/// <returns>The Node at the offset. If none can be precisely determined, returns null</returns>
		public Node GetNodeAtOffset(int offset) {
			Symbol symbol;
			return FindNodeAndSymbolAtOffset(offset, out symbol);
		}

		/// <summary>
		/// Gives the project manager associated with the session/file open, null if there is not one
		/// </summary>
		internal DelphiProjectSymbolManager ProjectManager 
		{
			get {
				if (currentProjectManager == null)
					GetProjectManager();
				return currentProjectManager;
			}
		}

		
		private DelphiProjectSymbolManager GetProjectManager() {
			// With no module, only the active project or the temporary manager can apply.
			
			// Only the first owner module is used; AllProjectManagers below walks all owners.
			if (module != null && module.OwnerModuleCount > 0) {
				IOTAModuleServices svcs = (IOTAModuleServices) ElreviaIDE.GetService(typeof(IOTAModuleServices));
				if (svcs != null) {
					IOTAProject t = null;
					if (t == null) { // not a session
						t = (IOTAProject) module.GetOwnerModule(0);
					}
					DelphiProjectSymbolManager projManager = null;
					try {
						projManager = (DelphiProjectSymbolManager) t.GetService(typeof(DelphiProjectSymbolManager));
					} 
					finally {
						// Only interop wrappers are released; managed projects are left alone.
						if (t != null && t is IInteropModule) {
							Marshal.ReleaseComObject(t); 
							t = null;
						}
					}
					if (projManager != null) {
						currentProjectManager = projManager;
						return currentProjectManager;
					}
				}
			}

			if (currentProjectManager == null && module is IOTAProject)
				currentProjectManager = (DelphiProjectSymbolManager) module.GetService(typeof(DelphiProjectSymbolManager));

			// so, as a final resort, get the active project from the active session. Still not right, but better than
			// previous behavior.
			if (currentProjectManager == null) {
				IOTAModuleServices svcs = (IOTAModuleServices) ElreviaIDE.GetService(typeof(IOTAModuleServices));
				if (svcs != null) {
					IOTAProject t = svcs.ActiveProject;
					if (t != null) {
						currentProjectManager = (DelphiProjectSymbolManager) t.GetService(typeof(DelphiProjectSymbolManager));
					}
					if (t is IInteropModule)
						Marshal.ReleaseComObject(t);
				}

				// The temporary manager is static and shared by every file without a project;
				// OnClosed disposes it once its last file is removed.
				if (currentProjectManager == null) {
					if (temporaryManager == null)
						temporaryManager = new DelphiProjectSymbolManager(null, compFactory);
					currentProjectManager = temporaryManager;
				}

			}
			return currentProjectManager;

		}

		private void UpdateFileName() {
			IOTAEditor editor = Editor;
			if (editor != null) {
				filename = editor.FileName;
			} else if (module != null) {
				filename = module.FileName;
			}
		}

		/// <summary>
		/// Notifies and invalidates every related manager before UnhookEvents clears module, since
		/// AllProjectManagers returns nothing once module is null.
		/// </summary>
		private void OnClosed(object sender, EventArgs args) {
			foreach (DelphiProjectSymbolManager mgr in AllProjectManagers) {
				mgr.FileClosed(filename);
				mgr.InternalInvalidateFile(filename, true);
			}
			if (temporaryManager != null) {
				temporaryManager.RemoveFile(filename);
				if (temporaryManager.FileCount == 0) {
					temporaryManager.Dispose();
					temporaryManager = null;
				}
			}
			currentProjectManager = null;
			UnhookEvents();
		}


		private void UnhookEvents() {
			// Mirrors HookEvents: editor events were hooked only when an editor existed at
			// construction and the module Modified event was not hooked.
			if (! moduleModifiedHooked) {
				IOTAEditor editor = Editor;
				if (editor != null) {
					editor.Closed -= new EventHandler(OnClosed);
					editor.Modified -= new EventHandler(OnModified);
				}
			}

			if (module != null) {
				// we need to remove these services and events
				RemoveServices();
				module.Closed -= new EventHandler(OnClosed);
				module.Renamed -= new EventHandler(OnModuleRenamed);
				if (moduleModifiedHooked) {
					module.Modified -= new EventHandler(OnModified);
				}
				module = null;
			}
			IRefactoringRegistrar registrar = (IRefactoringRegistrar) ElreviaIDE.GetService(typeof(IRefactoringRegistrar));
			if(registrar != null)
				registrar.RefactoringListChanged -= OnRefactoringListChanged;
		}

		private void HookEvents() {
			module.Closed += new EventHandler(OnClosed);
			module.Renamed += new EventHandler(OnModuleRenamed);
			// The module Modified event is used only when no editor exists at construction;
			// otherwise the editor's Closed and Modified events are hooked.
			moduleModifiedHooked = Editor == null;
			// we need to hook all these events
			if (moduleModifiedHooked) {
				module.Modified += new EventHandler(OnModified);		
			} else {
				IOTAEditor editor = Editor;
				editor.Closed += new EventHandler(OnClosed);
				editor.Modified += new EventHandler(OnModified);
			}
			IRefactoringRegistrar registrar = (IRefactoringRegistrar) ElreviaIDE.GetService(typeof(IRefactoringRegistrar));
			if(registrar != null)
				registrar.RefactoringListChanged += new RefactoringRegistrarEventHandler(OnRefactoringListChanged);
		}

		/// <summary>
		/// The list is rebuilt lazily by EnsureRefactorings on next use, picking up the registrar's
		/// new items.
		/// </summary>
		private void OnRefactoringListChanged() {
			refactorings = null;
		}

		private IEnumerable AllProjectManagers {
			get {
				ArrayList managers = new ArrayList();
				if (module != null) {
					if (currentProjectManager != null)
						managers.Add(currentProjectManager);
					// A manager may appear at most once; the temporary and current managers are
					// compared by reference to avoid double notification.
					if (temporaryManager != null && currentProjectManager != temporaryManager)
						managers.Add(temporaryManager);
					if (module is IOTAProject) { 
						DelphiProjectSymbolManager mgr = (DelphiProjectSymbolManager) module.GetService(typeof(DelphiProjectSymbolManager));
						if (mgr != null && currentProjectManager != mgr) {
							managers.Add(mgr);
						}
					} else {
						for (int i = 0; i < module.OwnerModuleCount; i++) {
							IOTAProject project = (IOTAProject) module.GetOwnerModule(i);
							try {
								DelphiProjectSymbolManager mgr = (DelphiProjectSymbolManager) project.GetService(typeof(DelphiProjectSymbolManager));
								if (mgr != null && currentProjectManager != mgr) {
									managers.Add(mgr);
								}
							}
							finally {
								if (project is IInteropModule) {
									Marshal.ReleaseComObject(project);
									project = null;
								}
							}
						}
					}
				}
				return managers;
			}
		}

		private void InvalidateDom(bool invalidateDependencies) {
			foreach (DelphiProjectSymbolManager mgr in AllProjectManagers) {
				mgr.InternalInvalidateFile(filename, invalidateDependencies);
			}
			// Every invalidation bumps the version, so any DOM read earlier is refused by
			// WriteDom.
			domVersion++;
		}

	
		private void OnModuleRenamed(object sender, EventArgs args) {
			InvalidateDom(true);
			UpdateFileName();
		}

		private void OnModified(object sender, EventArgs args) {
			try {
				if (temporaryManager != null)
					temporaryManager.SetModified();

				bool invalidateDependent = true;

			
				// Exceptions from invalidation are swallowed so an editor modify event never fails
				// because of symbol bookkeeping.
				InvalidateDom(invalidateDependent);
			} catch {
			}
		}
		// IOTACodeDomProvider implementation

		IOTACodeDomFile IOTACodeDomProvider.CodeDomFile {
			get {
				return this;
			}
		}
		// IOTACodeDomFile implementation
		System.CodeDom.CodeObject IOTACodeDomFile.GetDom() {
			// The static lock is shared by all file managers, so building the DOM cannot overlap a
			// WriteDom or GetErrors on any file.
			DelphiProjectSymbolManager.Lock();
			try {
				if (ProjectManager == null) {
					return null;
				}
                UpdateFileName();
                CompiledNode cn = ProjectManager.ParserGoal(filename);
				if (cn != null) {
					string[] refs = ProjectManager.GetAssemblies();
					// Uses the field rather than the property; the ProjectManager call above has
					// already filled it.
					CodeObject ret = Elrevia.Delphi.CodeDom.NodeConverter.DomFromNodes(cn, refs, currentProjectManager);
					// The version and file stamps are checked again in WriteDom; keep them in sync.
					if (ret != null) {
						ret.UserData["domVersion"] = domVersion;
						ret.UserData["File"] = this;
					}
					return ret;
				}
				return null;
			} finally {
				DelphiProjectSymbolManager.UnLock();
			}
		}

		/// <summary>
		/// Gets the object responsible for updating source code.
		/// </summary>
		/// <returns>A codeUpdater object</returns>
		protected CodeUpdater GetCodeUpdater()
		{
			return new CodeUpdater(0);
		}

		/// <summary>
		/// Commits a codeUpdater to the managed file.
		/// </summary>
		protected void CommitCodeUpdater(CodeUpdater codeUpdater)
		{
			// Commit failure still closes the writer; the DOM is invalidated only after a
			// successful commit.
			IOTAFileWriter writer = ElreviaIDE.VirtualFileService.GetWriter(filename);
			if (writer == null) {
				throw new Exception(string.Format(GlobalResources.GetString("strCantGetWriterForFile"), filename));
			}
			try {
				codeUpdater.Commit(writer);
			} finally {
				writer.Close();
			}
			// we need to invalidate the DOM because the file has changed

			InvalidateDom(true); 
		}


		void IOTACodeDomFile.WriteDom(System.CodeDom.CodeCompileUnit codeDom, IOTACodeDomGeneratorOptions generatorOptions) {
			if (codeDom == null) {
				throw new ArgumentNullException("codeDom");
			}
			bool releaseGeneratorOptions = false;
			DelphiProjectSymbolManager.Lock();
			try {
				// check to see if this is the right CodeDomFile
				object file = codeDom.UserData["File"];
				// Rejects a DOM stamped by a different file manager; a DOM with no "File" entry is
				// accepted, so a tree built elsewhere can still be written here.
				if (file != null && file != this) {
					throw new Exception(GlobalResources.GetString("strCodeDomAnotherIOTACodeDomFile"));
				}
				// check to see if this is the right version
				object vers = codeDom.UserData["domVersion"];
				if (vers != null) {
					// domVersion rises on every modify, rename, commit or AST invalidation, so a
					// DOM read before any of those is refused rather than merged into changed
					// text.
					if ((int)vers != domVersion) {
						// The file has changed since the dom was read; our view of it is out of date
						throw new Exception(GlobalResources.GetString("strWritingOutDateDom"));
					}
				} else {
					// if we didn't have a version at all, assume it was generated from another
					// CodeDom provider instance and populate our provider manager with one.
					if (currentProjectManager == null)
						currentProjectManager = GetProjectManager();
				}
				// Get the module's generator options if none were provided
				if (generatorOptions == null && module != null) {
					IOTADotNetModule dnModule = (IOTADotNetModule) module.GetService(typeof(IOTADotNetModule));
					if (dnModule != null) {
						generatorOptions = dnModule.CodeGeneratorOptions;
						// Options fetched from the module here are released in the outer finally;
						// options passed in by the caller are never released by this method.
						releaseGeneratorOptions = true;
					}
				}
				DomUpdater updater = null;

				CodeUpdater codeUpdater = GetCodeUpdater();
				try {
					updater = new DomUpdater(codeUpdater, generatorOptions, currentProjectManager, codeDom);

				} finally {
					// The commit runs even if DomUpdater's constructor throws, so edits queued
					// before the failure still reach the file and the DOM is invalidated.
					CommitCodeUpdater(codeUpdater);
				}
				// If the constructor threw, the exception is already propagating and this line is
				// not reached, so updater is non-null here.
				if (updater.LanguageFixupsRequired) {
					new NodeFixup(currentProjectManager, filename);
				}

			} finally {
				DelphiProjectSymbolManager.UnLock();
				if (releaseGeneratorOptions && generatorOptions != null) {
					Marshal.ReleaseComObject(generatorOptions);
				}
			}
		}

		// IFileSymbols implementors, most of which are not implemented
		IOTACodeDomFile IFileSymbols.GetCodeDomFile() {
			return this;
		}

		IInsite IFileSymbols.GetInsite() {
			return null;
		}
		
		IOTAStructureContext IFileSymbols.GetStructureContext() {
			return null;
		}

		IRegions IFileSymbols.GetRegions() {
			return null;
		}

		/// <summary>
		/// Returns the project manager itself as the error source, resolving it under the shared
		/// lock.
		/// </summary>
		public IErrors GetErrors() {
			DelphiProjectSymbolManager.Lock();
			try {
				if (currentProjectManager == null)
					currentProjectManager = GetProjectManager();
				return currentProjectManager;
			} finally {
				DelphiProjectSymbolManager.UnLock();
			}
		}

		IModuleInfo IFileSymbols.GetModuleInfo() {
			return null;
		}
	
		IComments IFileSymbols.GetComments() {
			return null;
		}
	}
}
