using System;
using System.Collections;
using Elrevia.SCI.Ext;
using EnvDTE;
namespace Elrevia.SCI.VS {
	public partial class ClsFile : SciFile, SciScope, SciContainer, SciObject, IDeletableQualified, com.tormera.openapi.sci.SciFile, com.tormera.openapi.sci.SciScope, com.tormera.openapi.sci.SciContainer, com.tormera.openapi.sci.SciObject {
		public const string EXT_SEPARATOR = ".";
		private ClsProject project;
		private EnvDTE.ProjectItem m_projectItem;
		
		private ClsUserData userData = null;
		private bool deleted = false;
		/// <summary>
		/// Set by MarkDirty and cleared when elements are reloaded or all are marked deleted.
		/// </summary>
		private bool changed = false;
		private ArrayList reparse = new ArrayList();
		
        private FileElementCache myElements;
		internal ClsFile PreviousFile = null;
		

		private SyntaxNode compilationUnit = null;
        private string text = null;
        /// <summary>
        /// Incremented on construction and by InvalidateCache, and exposed as TimeStamp.
        /// </summary>
        private long ts=0;
        #region Deviation
        internal ClsFile(ClsProject project, EnvDTE.ProjectItem projectItem)
        {
            this.Bind(project, projectItem);
            this.myElements = new FileElementCache(this);
            this.IncrementTimeStamp();
        }
        internal ClsFile(ClsProject project, EnvDTE.ProjectItem projectItem, ClsFile old)
        {
            this.Bind(project, projectItem);
            // The new file takes over the old file's Hashtable itself, not a copy of it.
            this.myElements = new FileElementCache(this,old.myElements);
            // The old file gets a fresh, empty cache so that the two files never share one table.
            // Adding or removing keys through either file would otherwise show up in both.
            old.myElements = new FileElementCache(old);
            this.IncrementTimeStamp();
        }
#endregion
		internal void Bind(ClsProject project, EnvDTE.ProjectItem projectItem)
		{
			this.project = project;
			this.m_projectItem = projectItem;
		}
		
		#region deviation
		internal void IncrementTimeStamp() {
			ts++;
		}        
        
        public EnvDTE.ProjectItem GetProjectItem(){
        	return get_projectItem();
        }
		public string QualifiedName{
			get{								
				return ClsProject.GetFileName(get_projectItem());
			}
		}
		
		/// <summary>
		/// The text is cached until InvalidateCache. A null result is not cached, so the next call
		/// reads the document again.
		/// </summary>
		private string getText() {
			if (text == null) {
				text = ReadText(get_projectItem());				
			}
			return text;
		}
		
		/// <summary>
		/// Newlines are normalized. Returns null when the document cannot be opened.
		/// </summary>
		internal static string ReadText(EnvDTE.ProjectItem projectItem) {
			TextDocument fileTextDoc = OpenTextDocument(projectItem);
			if(fileTextDoc != null){
				return SourceCodeHelper.NormalizeNewlines(fileTextDoc.StartPoint.CreateEditPoint().GetText(fileTextDoc.EndPoint));
			}
			return null;
		}
		
		/// <summary>
		/// The change notification is sent before the edit. Resume runs in finally, so it happens
		/// even if ReplaceText throws. The file is then marked dirty.
		/// </summary>
		internal void ReplaceText2(string text) {
			ClsModel.Instance.NotifyFileChanged(this,SciFileChangeKind.FILE_CHANGED);
			EditSuppression.Suppress();
			try {
				TextDocument fileTextDoc = OpenTextDocument(this.get_projectItem());
				fileTextDoc.StartPoint.CreateEditPoint().ReplaceText(fileTextDoc.EndPoint, text, 0);
			} finally {
				EditSuppression.Resume();
			}
			MarkDirty();
		}
		
		
		/// <summary>
		/// Any failure while opening or casting the document yields null.
		/// </summary>
		internal static TextDocument OpenTextDocument(EnvDTE.ProjectItem projectItem) {
			try {
				projectItem.Open("{7651A701-06E5-11D1-8EBD-00A0C90F26EA}");
				TextDocument fileTextDoc = (TextDocument)projectItem.Document.Object("TextDocument");								
				return fileTextDoc;
			} catch {
				return null;
			}
		}
        		
		internal void MarkDirty() {
			this.changed = true;
		}

 		internal bool IsDirty() {
			return changed;
		}
		
		private void resetRequestForReparse() {
			changed = false;
		}
	
		/// <summary>
		/// Marks this file, its top-level classes, their inheritances, and each class's code
		/// elements as deleted. Nested classes also have their inheritances marked.
		/// </summary>
		void IDeletableQualified.MarkDeleted()
		{
			deleted = true;
			foreach (ClsClass c in getClasses()) {
				c.MarkDeleted();
				foreach (ClsInheritance o in c.GetElementSite().Inheritances) {
					o.MarkDeleted();
				}
				foreach (ClsElement o in ((ClsElement)c).GetCodeElement()) {
					o.MarkDeleted();
					if (o is ClsClass) {
						foreach (ClsInheritance oo in ((SciClass)o).Inheritances) {
							oo.MarkDeleted();
						}
					}
				}
			}

		}

        #endregion

		/// <summary>
		/// True while names deferred by a reparse are waiting for ApplyPendingChanges.
		/// </summary>
		internal bool HasPendingNames() {
		    if (reparse.Count != 0)
                return true;
            return false;
		}
        
        /// <summary>
        /// Clearing the text and tree also bumps the timestamp, so readers of TimeStamp can detect
        /// the change.
        /// </summary>
        internal void InvalidateCache() {
            compilationUnit = null;
            text = null;                
            IncrementTimeStamp();
        }

		/// <summary>
		/// The tree is built once and kept until InvalidateCache. Empty text leaves it null. Any
		/// parse exception is swallowed, null is returned, and parsing is retried on the next call.
		/// </summary>
		internal SyntaxNode GetParseTree() {
			if (compilationUnit == null) {
				try {
					string[] defineSymbols = project.GetDefineSymbols();
					SourceLoader.SetSymbols(defineSymbols);
					string text = getText();
					if  (!"".Equals(text)) {							
						SingleTextSourcePieces unit = new SingleTextSourcePieces(text);
						SourceLoader.AddSource(unit);
						this.compilationUnit = TreeBuilder.Build();
					}				
				} catch {};
			}
			return compilationUnit;
		}

		/// <summary>
		/// ParseRecorder.directives is a static hook that collects directives while parsing.
		/// Directives are recorded only if GetParseTree actually parses, which means
		/// compilationUnit was null. The hook is cleared again afterwards.
		/// </summary>
		internal DirectiveList CollectEdits() {
			DirectiveList result = new DirectiveList();
			ParseRecorder.directives = result;
				this.GetParseTree();
			ParseRecorder.directives = null;
			return result;
		}


		[System.Runtime.CompilerServices.SpecialName]
		internal ClsProject OwningProject() {
			return project;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private EnvDTE.ProjectItem get_projectItem() {
			return m_projectItem;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private void set_projectItem(EnvDTE.ProjectItem value) { 
			this.m_projectItem = value;
		}

		/// <summary>
		/// Returns the code model of the project item of this file.
		/// </summary>
		/// <returns>The code model, or null if it is not available.</returns>
		[System.Runtime.CompilerServices.SpecialName]
		internal EnvDTE.FileCodeModel GetFileCodeModel() {
			try {	
				return get_projectItem().FileCodeModel;
			} catch {
			}
			return null;
		}

		internal void RefreshFromProjectItem() {
			CodeEditHelper.ReopenInCodeView(get_projectItem());
		}
		
		private System.Collections.ArrayList getClasses() {
			System.Collections.ArrayList classList = new System.Collections.ArrayList();
			foreach (SciElement clsClass in getClassesAndNamespaces()) {
				if (((SciClass)clsClass).ContainingClass == null)
					classList.Add(clsClass);
			}
			return classList;
		}
		
		
		/// <summary>
		/// Keeps only classes with no containing class. Namespaces are not SciClass and are dropped
		/// here.
		/// </summary>
		private System.Collections.ArrayList getClassesAndNamespaces() {
			System.Collections.ArrayList classList = new System.Collections.ArrayList();
			foreach (SciElement element in myElements.ResolveAllElements()) {
              if ((element is SciClass) && ((SciClass)element).ContainingClass == null) {
					classList.Add(element);
              }
			}
			return classList;
		}

		internal void FixAddedElements() {
			foreach (ClsElement element in myElements.ResolveAllElements()) {
                this.OwningProject().AsProjectHost().FixElementAdd(element);
                    
                if (element is SciClass) {
                    foreach (ClsInheritance inh in ((SciClass)element).Inheritances) {
                        this.OwningProject().AsProjectHost().FixElementAdd(inh);                            
                    }
                }
			}
		}
        #region deviation
		/// <summary>
		/// Works on a snapshot of the cached values. Null values for unresolved keys are skipped.
		/// Inheritances are marked before their class.
		/// </summary>
		internal void MarkAllElementsDeleted() {
		System.Collections.ArrayList tempElements= new System.Collections.ArrayList(this.myElements.CachedElements);
		foreach(ClsElement element in tempElements) { 
			if (element != null) {
				if (element is SciClass) {
					foreach (ClsInheritance inh in ((SciClass)element).Inheritances) {
						inh.MarkDeleted();
					}
				}
				element.MarkDeleted();
			
			}
		}
		
		// Clears the dirty flag once every element has been marked deleted.
		this.resetRequestForReparse();
		}
		#endregion 
    
		internal void ReloadAllElements() {
            ReloadElements(true);
		}


        /// <summary>
        /// Every element this file knows starts in oldClasses. reparseMe and adjustElement remove
        /// each element still found in the code model. Whatever is left at the end is marked
        /// deleted. With no file code model nothing is removed, so every element of the file is
        /// marked deleted.
        /// </summary>
        internal void ReloadElements(bool fixAddToModel)
        {
            this.resetRequestForReparse();

            // Names deferred by earlier passes are dropped here. This pass collects its own
            // deferrals.
            this.reparse = new ArrayList();
            ArrayList oldClasses = new ArrayList();
            foreach (ClsElement element in myElements.ResolveAllElements())
                if (element != null) {
                    oldClasses.Add(element);
                }
            if (this.GetFileCodeModel() != null)
                reparseMe(this.GetFileCodeModel().CodeElements, oldClasses,fixAddToModel);
            foreach (ClsElement toMarkDelted in oldClasses) {
                toMarkDelted.MarkDeleted();
            }
        }

		
		/// <summary>
		/// Unlisted kinds count as the same type. Any exception from the code model counts as a
		/// mismatch, which makes the caller rebuild the element.
		/// </summary>
		private bool startHasSameType(SciElement element, CodeElement codeElement) {
			try {
				switch (codeElement.Kind) {
					case EnvDTE.vsCMElement.vsCMElementEventsDeclaration: {						
							if (codeElement is EnvDTE.CodeVariable) {
								return (element is ClsField);
							}
							else {
								return element is ClsVBNetEvent;
							}	
						}
					case EnvDTE.vsCMElement.vsCMElementEvent: {
							if (element is ClsCompoundMember && codeElement is EnvDTE.CodeProperty) {
								return true;
							}
							if (element is ClsFieldEvent && codeElement is EnvDTE.CodeVariable) {
								return true;
							}
							return false;
						}
					case EnvDTE.vsCMElement.vsCMElementFunction: {
							return ((element.Kind == ClsProject.GetFunctionKind((EnvDTE.CodeFunction)codeElement)));
						}
					case EnvDTE.vsCMElement.vsCMElementProperty: {
							if (MethodMember.IsSpecialIndexer((EnvDTE.CodeProperty)codeElement)) {
								// For a special indexer, "vbnet" projects expect a PROPERTY
								// element and other languages expect an INDEXER element.
								if (this.AsSciObject().Language.Equals("vbnet")) {
									return (element.Kind == SciElementKind.Property);
								}
								else {
									return (element.Kind == SciElementKind.Indexer);
								}

							}
							else {
								return (element.Kind == SciElementKind.Property);
							}
						}
					case EnvDTE.vsCMElement.vsCMElementVariable: {
							return (element.Kind == SciElementKind.Field);
						}
					case EnvDTE.vsCMElement.vsCMElementClass: {
							return (element.Kind == SciElementKind.Class);
						}
					case EnvDTE.vsCMElement.vsCMElementEnum: {
							return (element.Kind == SciElementKind.Enum);
						}
					case EnvDTE.vsCMElement.vsCMElementInterface: {
							return (element.Kind == SciElementKind.Interface);
						}
					case EnvDTE.vsCMElement.vsCMElementStruct: {
							return (element.Kind == SciElementKind.Struct);
						}
					case EnvDTE.vsCMElement.vsCMElementNamespace: {
							return (element.Kind == SciElementKind.Namespace);
						}
					default: {
							return true;
						}

				}
			} catch {
				return false;
			}
		}
        private void reparseMe(EnvDTE.CodeElements codeElements, ArrayList oldClasses,bool fixAddModel) {

            if (codeElements == null || oldClasses == null) {
				return;
			}
            // Reading Count forces the code model to load. An IOException here ends the pass
            // before any element is touched. The empty body is intentional.
            try {
                if (codeElements.Count == 0) {
                };
            } catch (System.IO.IOException) {
                return;
            };
			EnvDTE.CodeElement codeElement;

			foreach (System.Object aCodeElement in codeElements) {

				codeElement = (EnvDTE.CodeElement) aCodeElement;
				if (ClsUtil.IsSupportedElement(codeElement)) {
					// A non-namespace element whose whole-extent end point cannot be read is
					// skipped.
					if (codeElement.Kind != vsCMElement.vsCMElementNamespace) {
						try {
							codeElement.GetEndPoint(vsCMPart.vsCMPartWhole);
						} catch {
							continue;
						} 
					}
					// Elements whose name is "?" are skipped.
					if (!(codeElement.Name == "?")) {
						string elementQualifiedName = ClsProject.GetQualifiedName(codeElement);
						if (elementQualifiedName != null) {
							if (this.OwningProject().ContainsElement(elementQualifiedName)) {
								reparseChangedElement(codeElement, elementQualifiedName, oldClasses,false,fixAddModel);
							}
							else {
								addNewElement(codeElement, elementQualifiedName);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The pending list is swapped out before iterating because reparseChangedElement can
		/// append to reparse. New deferrals land in the fresh list for the next call. If an
		/// exception occurs, the rest of this batch is lost because the list was already replaced.
		/// </summary>
		internal void ApplyPendingChanges() {
			try {
				ArrayList pending = reparse;
				reparse = new ArrayList();
				foreach (string elementQualifiedName in pending) {
					CodeElement codeElement = ElementLookup.FindCodeElement(elementQualifiedName, this.GetFileCodeModel().CodeElements, false, null);
					if (codeElement != null) {
						// A fresh oldClasses list is passed, so nothing is marked deleted as
						// leftover here. addIfMissing makes unknown names get created.
						reparseChangedElement(codeElement, elementQualifiedName, new ArrayList(), true, true);
						ClsElement element = myElements.GetElement(elementQualifiedName);
						if (element != null) {
							CodeElement parent = codeElement.Collection.Parent as CodeElement;
							// Walks up the enclosing code elements until one is known to the
							// project. Each unknown namespace on the way is removed as a root and
							// registered again through FixElementAdd.
							while (parent != null) {
								string parentQualifiedName = ClsProject.GetQualifiedName(parent);
								if (this.OwningProject().ContainsElement(parentQualifiedName)) {
									break;
								}
								if (parent.Kind == vsCMElement.vsCMElementNamespace) {
									this.OwningProject().RemoveRootElement(parentQualifiedName);
									this.OwningProject().AsProjectHost().FixElementAdd(this.OwningProject().FindElement(parentQualifiedName));
								}
								parent = parent.Collection.Parent as CodeElement;
							}
						}
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Namespaces skip the top-level lookup and go straight to FindElement. A name is deferred
		/// into reparse when it belongs to a namespace element, when another file still declares
		/// it, or when FindElement throws.
		/// </summary>
		private void reparseChangedElement(CodeElement codeElement, string elementQualifiedName, ArrayList oldClasses, bool addIfMissing,bool fixAddToModel) {
			if (codeElement.Kind != vsCMElement.vsCMElementNamespace) {
				ClsElement element = this.OwningProject().FindTopLevelElement(elementQualifiedName);
				if (element == null) {
					if (addIfMissing) {
						addNewElement(codeElement, elementQualifiedName);
					}
					return;
				}
				if (element is SciNamespace) {
					reparse.Add(elementQualifiedName);
					return ;
				}
				
                // If another file owns the element but no longer declares the name, the element
                // has moved into this file. It is deleted there and recreated here.
                ClsFile toChange = this.OwningProject().FindFileContaining(element);
                if (toChange != this){
					if (toChange.hasQualifiedNameHere(elementQualifiedName)) {
						reparse.Add(elementQualifiedName);
						return;
					}
					// the element has changed the containing file. so kill it and place a addNewElement
					element.MarkDeleted();
					addNewElement(codeElement, elementQualifiedName);
					return;
				}
			}
			ClsElement existing;
			try {
				existing = this.OwningProject().FindElement(elementQualifiedName);
			} catch (System.Exception) {
				reparse.Add(elementQualifiedName);
				return;
			}
			// An element of the same kind is updated in place. Otherwise it and its nested
			// elements are deleted and rebuilt from the code element.
			if (startHasSameType(existing, codeElement)) {
				this.adjustElement(existing, codeElement, elementQualifiedName, oldClasses, fixAddToModel);
				return;
			}
			// Nested elements are removed from oldClasses after being marked. This keeps
			// ReloadElements from marking them a second time.
			foreach (ClsElement eleForDeleteStatus in nestedElementsOf(oldClasses, elementQualifiedName)) {
				eleForDeleteStatus.MarkDeleted();
				oldClasses.Remove(eleForDeleteStatus);
			}
			existing.MarkDeleted();
			oldClasses.Remove(existing);
			addNewElement(codeElement, elementQualifiedName);
		}

		private IEnumerable nestedElementsOf(IEnumerable elements, string elementQualifiedName) {
			ArrayList result = new ArrayList();
			foreach (ClsElement element in elements) {
				// The trailing '.' keeps siblings out. For "A.B", "A.B.C" matches, but "A.BC" does
				// not.
				if (element.getCashedQualifiedName().StartsWith(elementQualifiedName + '.')) {
					result.Add(element);
				}
			}
			return result;
		}

		private bool hasQualifiedNameHere(string elementQualifiedName) {
			FileCodeModel fileCodeModel = this.GetFileCodeModel();
			if (fileCodeModel == null) {
				return false;
			}
			CodeElement codeElement = ElementLookup.FindCodeElement(elementQualifiedName, fileCodeModel.CodeElements, false, null);
			if (codeElement == null) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Members are taken out of oldClasses before adjustFor. Types are adjusted first and then
		/// their members are reparsed recursively. A namespace with no members is left in
		/// oldClasses. FixElementChange runs after every kind when fixAddToModel is set.
		/// </summary>
		private void adjustElement(ClsElement element, CodeElement codeElement, string elementQualifiedName, ArrayList oldClasses, bool fixAddToModel) {
			switch (codeElement.Kind) {
				case EnvDTE.vsCMElement.vsCMElementFunction:
				case EnvDTE.vsCMElement.vsCMElementVariable:
				case EnvDTE.vsCMElement.vsCMElementProperty:
				case EnvDTE.vsCMElement.vsCMElementDelegate:
				case EnvDTE.vsCMElement.vsCMElementEventsDeclaration:
				case EnvDTE.vsCMElement.vsCMElementEvent:
					oldClasses.Remove(element);
					element.adjustFor(codeElement);
					break;
				case EnvDTE.vsCMElement.vsCMElementClass:
				case EnvDTE.vsCMElement.vsCMElementInterface:
				case EnvDTE.vsCMElement.vsCMElementEnum:
				case EnvDTE.vsCMElement.vsCMElementStruct:
				case EnvDTE.vsCMElement.vsCMElementModule:
					element.adjustFor(codeElement);
					oldClasses.Remove(element);
					((ClsClass)element).GetCodeElement();
					((ClsClass)element).SavePreviousQualifiedName();
					this.reparseMe(((EnvDTE.CodeType)codeElement).Members, oldClasses, fixAddToModel);
					break;
				case EnvDTE.vsCMElement.vsCMElementNamespace:
					// A namespace with zero members is left untouched here but still reaches
					// FixElementChange.
					if (((EnvDTE.CodeNamespace)codeElement).Members.Count == 0) {
						break;
					}
					try {
						CodeElement codeNamespace = (CodeElement)ClsNamespace.FindCodeNamespaceInProject(elementQualifiedName, this.OwningProject());
						((ClsNamespace)element).CodeNamespace((EnvDTE.CodeNamespace)codeNamespace);
						oldClasses.Remove(element);
						this.reparseMe(((EnvDTE.CodeNamespace)codeElement).Members, oldClasses, fixAddToModel);
					} catch {
					}
					break;
			}
			if (fixAddToModel)
				this.OwningProject().AsProjectHost().FixElementChange(element);
		}
		
		/// <summary>
		/// AddKey declines names the project already contains, marking this file dirty instead. In
		/// that case ResolveElement returns null and nothing is added. A new type has its members
		/// added with a fresh oldClasses list.
		/// </summary>
		private void addNewElement(CodeElement codeElement, string elementQualifiedName) {
			if (codeElement.Kind == EnvDTE.vsCMElement.vsCMElementNamespace) {
				addNewNamespace((CodeNamespace)codeElement, elementQualifiedName);
				return;
			}
			else {
				myElements.AddKey(elementQualifiedName);
				ClsElement newElement = myElements.ResolveElement(elementQualifiedName);
				if (newElement != null) {
                   this.OwningProject().AsProjectHost().FixElementAdd(newElement);
					if (codeElement.IsCodeType) {
						this.reparseMe(((EnvDTE.CodeType)codeElement).Members, new System.Collections.ArrayList(),true);
					}
					
				}	
			}
		}
		
		
		private void addNewNamespace(EnvDTE.CodeNamespace codeEleNamespace, string elementQualifiedName) {
			addNewNamespace(codeEleNamespace, elementQualifiedName, true);
		}
		
		private void addNewNamespace(EnvDTE.CodeNamespace codeEleNamespace, string elementQualifiedName, bool fixAddModel) {
			String[] fileNamespaces = elementQualifiedName.Split('.');
			if (fileNamespaces == null || fileNamespaces.Length == 0) {
				this.OwningProject().RemoveRootElement(elementQualifiedName);
				ClsElement newElement = this.OwningProject().GetOrCreateNamespace(elementQualifiedName);
                if(fixAddModel)
				this.OwningProject().AsProjectHost().FixElementAdd(newElement);
			}
			else {
				string namespacePrefix = "";

				// Each dotted prefix is registered in order. For "A.B.C" these are "A", then
				// "A.B", then "A.B.C". Prefixes the project already has as roots are skipped.
				foreach (string namespace2Add in fileNamespaces) {
					namespacePrefix = namespacePrefix + namespace2Add;
					if (!this.OwningProject().HasRootElement(namespacePrefix)) {
						try{
							// If the prefix cannot be found in the project's code model, the whole
							// method returns. Later prefixes and the member reparse are then
							// skipped.
							ClsNamespace.FindCodeNamespaceInProject(namespacePrefix, this.OwningProject());
						}catch(System.Exception){return;}
                        this.OwningProject().RemoveRootElement(namespacePrefix);
						ClsElement newElement = this.OwningProject().GetOrCreateNamespace(namespacePrefix);
                        if(fixAddModel)
						this.OwningProject().AsProjectHost().FixElementAdd(newElement);
					}
					namespacePrefix = namespacePrefix + '.';										
				}
			}

			// Members are reparsed only when changes are being pushed to the model.
			if (fixAddModel)//reparse subnamespaces too!
				this.reparseMe(codeEleNamespace.Members, new System.Collections.ArrayList(),true);
                

		}        
              
        internal void SyncCodeModel(bool fixAddToModel) {
            if (this.GetFileCodeModel() != null)
                cacheAllClassMemebers(this.GetFileCodeModel().CodeElements, fixAddToModel);
        }
        

		private void cacheAllClassMemebers(EnvDTE.CodeElements codeElements, bool fixAddToModel) {
            if (codeElements == null) {
				return;
			}
            foreach (CodeElement codeElement in codeElements) {
				if (ClsUtil.IsSupportedElement(codeElement)) {

                    // Namespaces are never keyed in the cache. Types and members are keyed only if
                    // not already present.
                    if (codeElement.Kind != vsCMElement.vsCMElementNamespace) {
						string elementQualifiedName = ClsProject.GetQualifiedName(codeElement);
						if (! myElements.HasKey(elementQualifiedName)) {
							myElements.AddKey(elementQualifiedName);
						}
					}

				
					// Parameters, attributes and delegates are not descended into.
					switch (codeElement.Kind) {
						case EnvDTE.vsCMElement.vsCMElementParameter :
							break;
						case EnvDTE.vsCMElement.vsCMElementAttribute :
							break;
						case EnvDTE.vsCMElement.vsCMElementDelegate :
							break;
						// Namespaces are registered with the project before their members are
						// cached.
						case EnvDTE.vsCMElement.vsCMElementNamespace : {
							string namespaceQualifiedName = ClsProject.GetQualifiedName(codeElement);
							if (namespaceQualifiedName == null)
								break;
							this.addNewNamespace((CodeNamespace)codeElement, namespaceQualifiedName, fixAddToModel);
                            this.cacheAllClassMemebers(((CodeNamespace)codeElement).Members, fixAddToModel);
							break;
						}
						case EnvDTE.vsCMElement.vsCMElementClass :							
						case EnvDTE.vsCMElement.vsCMElementInterface :
						case EnvDTE.vsCMElement.vsCMElementEnum :
						case EnvDTE.vsCMElement.vsCMElementStruct :
						case EnvDTE.vsCMElement.vsCMElementModule :
							cacheAllClassMemebers(((CodeType)codeElement).Members, fixAddToModel);
							break;
						default :
							break;
					}
				}
			}
		}

        /// <summary>
        /// Unlike SyncCodeModel, this only keys elements and never creates or registers namespaces.
        /// </summary>
        internal void RefreshCodeModel() {
            if (this.GetFileCodeModel() != null)
                cacheAllClassMemebers(this.GetFileCodeModel().CodeElements);
        }

		private void cacheAllClassMemebers(EnvDTE.CodeElements codeElements) {
            if (codeElements == null) {
				return;
			}
            foreach (CodeElement codeElement in codeElements) {
				if (ClsUtil.IsSupportedElement(codeElement)) {

                    if (codeElement.Kind != vsCMElement.vsCMElementNamespace) {
						string elementQualifiedName = ClsProject.GetQualifiedName(codeElement);
						if (! myElements.HasKey(elementQualifiedName)) {
							myElements.AddKey(elementQualifiedName);
						}
					}

					switch (codeElement.Kind) {
						case EnvDTE.vsCMElement.vsCMElementParameter :
							break;
						case EnvDTE.vsCMElement.vsCMElementAttribute :
							break;
						case EnvDTE.vsCMElement.vsCMElementDelegate :
							break;
						case EnvDTE.vsCMElement.vsCMElementNamespace :
                            this.cacheAllClassMemebers(((CodeNamespace)codeElement).Members);
							break;
						case EnvDTE.vsCMElement.vsCMElementClass :							
						case EnvDTE.vsCMElement.vsCMElementInterface :
						case EnvDTE.vsCMElement.vsCMElementEnum :
						case EnvDTE.vsCMElement.vsCMElementStruct :
						case EnvDTE.vsCMElement.vsCMElementModule :
							cacheAllClassMemebers(((CodeType)codeElement).Members);
							break;
						default :
							break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the file name up to its last dot. For example, "Foo.cs" gives "Foo". A name with
		/// no dot makes Substring throw ArgumentOutOfRangeException.
		/// </summary>
		internal string GetNamespaceName() {
			int lastSeparator = this.AsSciFile().Name.LastIndexOf(".");
			string name = this.AsSciFile().Name.Substring(0, lastSeparator);
			return name;
		}

		/// <summary>
		/// The dot is kept. For example, "Foo.cs" gives ".cs". A name with no dot makes Substring
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		internal string GetLastNameSegment() {
			int lastSeparator = this.AsSciFile().Name.LastIndexOf(".");
			string name = this.AsSciFile().Name.Substring(lastSeparator);
			return name;
		}
		
		internal void TrackElement(ClsElement clazz) {
			myElements.AddElement(clazz);
		}

		internal void ForgetElement(string name) {
			myElements.RemoveKey(name);
		}
		
		internal bool ContainsElement(string elementQualifiedName) {
			if (elementQualifiedName == null) {
					return false;
			}
            return myElements.HasKey(elementQualifiedName);
		}
		internal ClsElement FindElement(string elementQualifiedName) {
			return myElements.ResolveElement(elementQualifiedName);
		}

		internal ClsElement GetCachedElement(string elementQualifiedName) {
			return myElements.GetElement(elementQualifiedName);
		}

		internal System.Collections.ICollection GetCachedElements() {
			return myElements.ResolveAllElements();
		}

		internal void RekeyElement(string elementQualifiedName) {
			myElements.RekeyElement(elementQualifiedName);
		}
		
		
		/// <summary>
		/// Renaming to the current name does nothing. Listeners see FILE_REMOVED before the rename
		/// and FILE_ADDED after it. If the rename throws, the error is swallowed and both
		/// notifications are still sent.
		/// </summary>
		string SciFile.Name{
			get{
				return get_projectItem().Name;
			}
			set
			{
				if (get_projectItem().Name.Equals(value))
				{
					return;
				}
				ClsModel.Instance.NotifyFileChanged(this,SciFileChangeKind.FILE_REMOVED);
				EditSuppression.Suppress();
				try {
					try {
						get_projectItem().Name = value;
					}
					catch (System.Runtime.InteropServices.COMException) {
					}catch {
					}
				} finally {
					EditSuppression.Resume();
				}
				ClsModel.Instance.NotifyFileChanged(this,SciFileChangeKind.FILE_ADDED);
			}
		}

		System.Collections.IEnumerable SciFile.Classes {
			get {
				return getClasses();
			}
		}
		

		

		long SciFile.TimeStamp {
			get {
				return ts;
			}
		}

		bool SciFile.CanSetName(string value) {
			return true;
		}

		private bool existsElementIn(System.Collections.IEnumerable enumeration, object o) {
			foreach (object enm in enumeration) {
				if (enm.Equals(o)) {
					return true;
				}
			}
			return false;
		}

		SciObject SciFile.ObjectAtPosition(int offset) {
			return ((SciFile)this).ObjectAtPosition(SciObjectAtPositionLevel.ALL_CHILDREN, offset);
		}
	
		/// <summary>
		/// Both ends are inclusive. At a boundary shared by two objects, the one enumerated first
		/// wins.
		/// </summary>
		internal bool ContainsOffset(SciObject o,int offset) {
		 SciTextPositions pos = o.Positions;
		 return pos.StartOffset <= offset && pos.EndOffset >= offset;
		}
  /// <summary>
  /// Descends from the file into whichever child contains the offset, restarting the scan after
  /// each descent. If no child contains it, the current container is returned. At STATEMENT level
  /// the search stops at the first child that is neither an element nor a namespace declaration.
  /// </summary>
  SciObject SciFile.ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
  {
   SciContainer cont = this;
   bool descended = true;
   while (descended) {
      descended = false;
      foreach(SciObject b in cont.Objects) {
            if(ContainsOffset(b,offset)){
              if (level==SciObjectAtPositionLevel.SCI_OBJECT_AT_POS_LEVEL_STATEMENT && !(b is SciElement) && !(b is SciNamespaceDeclaration)) {
                   return (SciObject)cont;
               }
               
               if (b is SciContainer){
                   cont = (SciContainer)b;
                   descended = true;
                   break;
               }
               if (level==SciObjectAtPositionLevel.SCI_OBJECT_AT_POS_LEVEL_STATEMENT){
                  return b;
               }
#if SCI_STATEMENT_TREE
               // For fields, methods and accessors, the search continues into the initializer or
               // body only when it spans the offset. Otherwise the member itself is returned.
               if (b is SciField){
                   ExpressionBase exp = ((SciVariable)(SciField)b).InitialValue as ExpressionBase; 
                   if (exp != null && ContainsOffset(exp,offset))
                       return exp.ObjectAtPosition(offset);
                   return b;    
               }
               if (b is SciMethod){
                    CodeBlock stat = ((SciRoutine)(SciMethod)b).Body as CodeBlock; 
                   if (stat != null && ContainsOffset(stat,offset))
                       return stat.ObjectAtOffset(offset);
                   return b;
               }
               if (b is SciAccessor){
                    CodeBlock stat = ((SciRoutine)(SciAccessor)b).Body as CodeBlock; 
                   if (stat != null && ContainsOffset(stat,offset))
                       return stat.ObjectAtOffset(offset);
                   return b;
               }
               if (b is StatementBase){
                   return ((StatementBase)b).ObjectAtPosition(offset);
               }
#else
               // A field's initializer and a method's or accessor's body would be searched on, but
               // their statement tree (ExpressionBase, CodeBlock, StatementBase) is in no part: the
               // member itself is returned.
#endif
               return b;
               
         }
      }
   }
    return (SciObject)cont;
   }
   
		
		/// <summary>
		/// Returns false when either the file text or the sample is null.
		/// </summary>
		bool SciFile.ContainsString(string sample) {
			string text = ((SciObject)this).GetText();
			if(text == null ||  sample == null) {
				return false;
			}
			if (((SciObject)this).GetText().IndexOf(sample) >= 0) {
					return true;
				}
			return false;                        

		}
		
		System.Collections.IEnumerable SciScope.DeclaredElements {
			get {
				return StubEmptyEnumerable.GetInstance;
			}
		}

		bool SciScope.IsDeleted {
			get {
				return deleted;
			}
		}

		void SciScope.VisitReferences(SciReferenceVisitor visitor) {
			foreach (SciClass _class in this.getClasses()) {

				((SciElement)_class).VisitReferences(visitor);
			}
		}

		/// <summary>
		/// The file text is checked for the simple name first, so files that never mention it are
		/// skipped.
		/// </summary>
		void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
			string simpleElementName = referencedElement.Name;
            if (! ((SciFile)this).ContainsString(simpleElementName)) {
				return;
			}

			foreach (SciClass _class in this.getClasses()) {
				((SciElement)_class).VisitReferences(ReferenceVisitorFactory.Create(visitor, referencedElement), true);
			}
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor) {

		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) {

		}

		void SciScope.VisitStatements(SciStatementVisitor visitor) {

		}

		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) {

		}
		
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
			if(!((SciContainer)this).CanPaste(obj, anchor, before)) {
				return null;
			}
			EnvDTE.EditPoint editPoint = OpenTextDocument(this.GetProjectItem()).StartPoint.CreateEditPoint();
			DirectiveList directives = this.CollectEdits();
			if (directives.GetEntries().Count != 0) {
				// Insertion goes 2 characters past the end offset of the last recorded directive.
				// For example, an end offset of 40 inserts at 42. With no directives, text goes at
				// the start of the file.
				editPoint.MoveToAbsoluteOffset(((DirectiveList.Directive)directives.GetEntries()[directives.GetEntries().Count - 1]).endOffset + 2);
			}
			// A newline is appended so the pasted directive ends its own line.
			editPoint.Insert(((SciDirective)obj).GetText()+"\n");
			return obj;
		}
		
		/// <summary>
		/// Only using directives and alias directives can be pasted, and only when the file is not
		/// read-only.
		/// </summary>
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
			
            if (! ((SciObject)this).ReadOnly && (obj is ClsUsingDirective || obj is AliasDirective))
                    return true;
            return false;
		}

		#region SciObject Members


		string SciObject.Language {
			get {
				return this.OwningProject().AsSciProject().Language;
			}
		}

		SciProject SciObject.Project {
			get {
				return OwningProject();
			}
		}

		/// <summary>
		/// A file is the root of its objects, so it has no containing file or scope.
		/// </summary>
		SciFile SciObject.ContainingFile {
			get {
				return null;
			}
		}

		SciScope SciObject.ContainingScope {
			get {
				return null;
			}
		}
		
		/// <summary>
		/// The file reports empty positions.
		/// </summary>
		SciTextPositions SciObject.Positions {
			get {
				SciTextPositions pos = new SciTextPositions();
				return pos;
			}
		}
		
		string SciObject.GetText() {
			return this.getText();
		}

		bool SciObject.ReadOnly {
			get {
				return false;
			}
		}

		SciUserData SciObject.UserData {
			get {
				if (userData == null) {
					userData = new ClsUserData();
				}

				return userData;
			}
		}

		SciObject SciObject.Copy() {
			return null;
		}

		SciObject SciObject.Cut() {
			return null;
		}

		bool SciObject.CanCut() {
			return false;
		}
		
		/// <summary>
		/// Elements are marked deleted first, then the project drops the file, then listeners are
		/// notified, and finally the project item is removed.
		/// </summary>
		void SciObject.Delete() {
			this.MarkAllElementsDeleted();
				this.OwningProject().RemoveFile(GetProjectItem());
				ClsModel.Instance.NotifyFileChanged(this,SciFileChangeKind.FILE_REMOVED);
				ClsUtil.RemoveProjectItem(get_projectItem());
		}

		bool SciObject.CanDelete() {
			return false;
		}

		SciObject SciObject.Replace(SciObject newObj) {
			return null;
		}

		bool SciObject.CanReplace(SciObject newObj) {
			return false;
		}

		#endregion		
		
		#region cube casts


		[System.Runtime.CompilerServices.SpecialName]
		internal SciObject AsSciObject()
		{
			return this;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal SciFile AsSciFile()
		{
			return this;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private SciScope sciScope()
		{
			return this;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private SciContainer sciContainer()
		{
			return this;
		}
		string com.tormera.openapi.sci.SciFile.getName()
		{
			return AsSciFile().Name;
		}

		void com.tormera.openapi.sci.SciFile.setName(string name)
		{
			AsSciFile().Name = name;
		}

		bool com.tormera.openapi.sci.SciFile.canSetName(string name)
		{
			return AsSciFile().CanSetName(name);
		}

		string com.tormera.openapi.sci.SciFile.getQualifiedName()
		{
			return AsSciFile().QualifiedName;
		}

		com.tormera.openapi.sci.@enum.SciClassEnumeration com.tormera.openapi.sci.SciFile.classes()
		{
			return new SciClassEnumerationAdapter(AsSciFile().Classes);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciFile.getObjectAtPosition(int offset)
		{
			return (com.tormera.openapi.sci.SciObject)AsSciFile().ObjectAtPosition(offset);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciFile.getObjectAtPosition(int level, int offset)
		{
			return (com.tormera.openapi.sci.SciObject)AsSciFile().ObjectAtPosition((SciObjectAtPositionLevel)level, offset);
		}

		long com.tormera.openapi.sci.SciFile.getTimeStamp()
		{
			return AsSciFile().TimeStamp;
		}

		bool com.tormera.openapi.sci.SciFile.containsString(string sample)
		{
			return AsSciFile().ContainsString(sample);
		}

		bool com.tormera.openapi.sci.SciScope.isDeleted()
		{
			return sciScope().IsDeleted;
		}

		com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements()
		{
			return new SciElementEnumerationAdapter( sciScope().DeclaredElements);
		}

		void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
		{
			ReferenceVisitorProxy visitorProxy = new ReferenceVisitorProxy( visitor);
			sciScope().VisitReferences(visitorProxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy visitorProxy = new ReferenceVisitorProxy( visitor);
			sciScope().VisitReferences(visitorProxy.ReferenceVisitor);
		}

		void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
		}

		void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
		{
		}

		void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
		{
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return (com.tormera.openapi.sci.SciObject)sciContainer().Paste((SciObject)@object, (SciObject)anchor, before);
		}

		bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return sciContainer().CanPaste((SciObject)@object, (SciObject)anchor, before);
		}

		com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter(sciContainer().Objects);
		}

		bool com.tormera.openapi.sci.SciObject.isReadOnly()
		{
			return AsSciObject().ReadOnly;
		}

		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
		{
			return (com.tormera.openapi.sci.SciProject)AsSciObject().Project;
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
		{
			return (com.tormera.openapi.sci.SciFile)AsSciObject().ContainingFile;
		}

		object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject().UserData[key];
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
		{
			return (com.tormera.openapi.sci.SciObject)AsSciObject().Replace((SciObject)newObject);
		}

		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
		{
			return (com.tormera.openapi.sci.SciScope)AsSciObject().ContainingScope;
		}

		bool com.tormera.openapi.sci.SciObject.canDelete()
		{
			return AsSciObject().CanDelete();
		}

		void com.tormera.openapi.sci.SciObject.delete()
		{
			AsSciObject().Delete();
		}

		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject().UserData[key] = value;
		}

		bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
		{
			return AsSciObject().CanReplace(((SciObject)newObject));
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
		{
			return (com.tormera.openapi.sci.SciObject)AsSciObject().Copy();
		}

		bool com.tormera.openapi.sci.SciObject.canCut()
		{
			return AsSciObject().CanCut();
		}

		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
		{
			return new JTextPositions(AsSciObject().Positions);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
		{
			return (com.tormera.openapi.sci.SciObject)AsSciObject().Cut();
		}

		string com.tormera.openapi.sci.SciObject.getText()
		{
			return AsSciObject().GetText();
		}

		string com.tormera.openapi.sci.SciObject.getLanguage()
		{
			return AsSciObject().Language;
		}
		#endregion
		
		
	/// <summary>
	/// Maps the qualified names of this file's elements to their element objects. A value stays
	/// null until it is first resolved.
	/// </summary>
	internal class FileElementCache {
		private ClsFile theFiel;
		private Hashtable myElements = new Hashtable();
					internal FileElementCache(ClsFile theFie) {
						theFiel=theFie;
					}
				    	/// <summary>
				    	/// This shares the given cache's Hashtable rather than copying its entries.
				    	/// </summary>
				    	internal FileElementCache(ClsFile theFie,FileElementCache copy) : this( theFie){
							myElements=copy.myElements;
				    	}
				   		/// <summary>
				   		/// A name already known to the project is not keyed here. The file is
				   		/// marked dirty instead. Hashtable.Add throws on a duplicate key, so
				   		/// callers check HasKey first.
				   		/// </summary>
				   		internal void AddKey(String fileLocalName) {
							if (fileLocalName == null) {
								return;
							}
							if (this.projectHasQualifiedName(fileLocalName)) {
								theFiel.MarkDirty();
								return;
							}
							// The value starts as null and is filled lazily by ResolveElement.
							this.myElements.Add(fileLocalName, null);
						}
				   		private bool projectHasQualifiedName(String fileLocalName) {
				   			return theFiel.OwningProject().ContainsElement(fileLocalName);
				   		}
				   		
				   		internal void AddElement(ClsElement element) {
							if (element == null) {
								return;
							}
							// The key is the element's qualified name after
							// SavePreviousQualifiedName. Hashtable.Add throws if that key is
							// already present.
							myElements.Add(element.SavePreviousQualifiedName().QualifiedName, element);
						}

						

						/// <summary>
						/// This performs no lookup. It returns null both for absent keys and for
						/// keys not yet resolved.
						/// </summary>
						internal ClsElement GetElement(string qualifiedName) {
							return (ClsElement) myElements[qualifiedName];
						}
				   		
				   		/// <summary>
				   		/// Returns null when the key is absent, when there is no file code model,
				   		/// or when the code element is not found. A created element is stored under
				   		/// the key for later calls.
				   		/// </summary>
				   		internal ClsElement ResolveElement(string qualifiedName) {
							if (!this.HasKey(qualifiedName)) {
								return null;
							}
							ClsElement c = GetElement(qualifiedName);
							if (c != null) {
								return c;
							}
							FileCodeModel fileCodeModel = theFiel.GetFileCodeModel();
							if (fileCodeModel == null) {
								return null;
							}

							EnvDTE.CodeElement codeElement = ElementLookup.FindCodeElement(qualifiedName, fileCodeModel.CodeElements, false, null);
							if(codeElement == null) {
								return null;	
							}
							
							ClsElement element = ClsProject.createElement_PROJECT(theFiel.OwningProject(), codeElement);
							myElements[qualifiedName] = element;
							return element;
						}

						/// <summary>
						/// This is a live view of the table and includes null values for unresolved
						/// keys.
						/// </summary>
						internal System.Collections.ICollection CachedElements {
							get {
				   				return myElements.Values;
							}
						}
						
				   		internal bool HasKey(string qualifiedName) {
							if (qualifiedName == null) {
								return false;
							}
							return myElements.ContainsKey(qualifiedName);
						}

				   		internal void RemoveKey(String fileLocalName) {
							if (fileLocalName == null) {
								return;
							}
							myElements.Remove(fileLocalName);							
						}

				   		/// <summary>
				   		/// The element is resolved before its key is removed, because
				   		/// ResolveElement returns null once the key is gone. It is then stored
				   		/// again under its current qualified name.
				   		/// </summary>
				   		internal void RekeyElement(string qualifiedName) {
							ClsElement element = this.ResolveElement(qualifiedName);
							this.RemoveKey(qualifiedName);
							myElements.Add(element.SavePreviousQualifiedName().QualifiedName, element);
						}
				    	internal void ClearElements() {
							myElements.Clear();
						}
						
						/// <summary>
						/// The keys are copied first because ResolveElement writes back into the
						/// same Hashtable, and changing a Hashtable while enumerating its keys
						/// would invalidate the enumerator. The returned Values can still hold null
						/// for keys whose code element was not found.
						/// </summary>
						internal System.Collections.ICollection ResolveAllElements() {
								ArrayList sortedMyElementsKeys = new ArrayList(myElements.Keys);
							    foreach (string keyForQualifiedSame in sortedMyElementsKeys) {
							    		this.ResolveElement(keyForQualifiedSame);				
               					}
								return myElements.Values;
						}
                   	
                   	}
	}
}
