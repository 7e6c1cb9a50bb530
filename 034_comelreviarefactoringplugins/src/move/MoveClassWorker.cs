/*
 * Moves one or more classes into a destination namespace and rewrites the code that depends on
 * them. init runs a reference search over the chosen classes, their nested classes and their
 * constructors. It also notes which namespace declarations hold unqualified uses, while the nested
 * searcher fills the alias list and the explicit-implementation map. prepare turns these findings
 * into queued changes and records each class's references. _refactor then performs and commits the
 * queue, adds using directives, adjusts qualified references and repairs references that bind to
 * another element after the move. prepare must run before _refactor, because _refactor reads
 * nspList and refRecs, which prepare sets.
 */
using System;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.conflicts;
using com.elrevia.refactoring.plugins.searcher;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci;
using java.lang;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.service.ui;
using com.ms.vjsharp.lang;
namespace com.elrevia.refactoring.plugins.move
{
 	public  class MoveClassWorker : com.elrevia.refactoring.plugins.@base.RefactoringWorkerBase
{
	//<field>
	private com.elrevia.refactoring.plugins.searcher.references.ReferenceSearchResults searchResults;
	/// <summary>
	/// AliasInfo entries for alias directives that resolve to a searched class. The searcher adds
	/// them during init, and prepare turns each one into an AliasChange.
	/// </summary>
	private java.util.ArrayList _aliases;
	/// <summary>
	/// Maps each reference found by the searcher to the top-level class that was being searched
	/// when it was found.
	/// </summary>
	private java.util.Map classMap;
	/// <summary>
	/// One record per moved class, in getClasses order, taken at the end of prepare; _refactor
	/// compares them index by index with records taken after the move.
	/// </summary>
	private com.elrevia.refactoring.plugins.searcher.references.ReferencesRecord[] refRecs;
	/// <summary>
	/// Maps an explicitly implemented member to a name pattern such as {0}.IFoo.Bar, where {0} is
	/// later filled with the destination.
	/// </summary>
	private java.util.Map _explicitInterfaceImplementations;
	/// <summary>
	/// Namespace declarations that hold unqualified references to the moved elements. init rebuilds
	/// this set; it feeds preview nodes, affected files and new using directives.
	/// </summary>
	private java.util.Set affected_ns;
	/// <summary>
	/// Distinct source namespaces of the moved classes; null until prepare runs.
	/// </summary>
	public  java.util.List nspList;
	//</field>
	
	//<constructor>
	public MoveClassWorker(MoveClassParameters parameters)
		: base(parameters)
	{
	
		_aliases = new java.util.ArrayList();
		classMap = new java.util.HashMap();
		_explicitInterfaceImplementations = new java.util.HashMap();
		affected_ns = new java.util.HashSet();
		nspList = null;
		
	}
	//</constructor>
	
	//<method>
	private void collect(SciClassSet classSet, com.elrevia.tg.sci.SciClass cls)
	{
			com.elrevia.tg.sci.enums.SciClassEnumeration _icls;
			// Depth-first walk that adds every nested class at any depth, but not the class it
			// starts from.
			_icls = cls.innerClasses();
			if (_icls != null)
				while (_icls.hasMoreElements())
				{
					com.elrevia.tg.sci.SciClass innerClass = _icls.nextSciClass();
					classSet.add(innerClass);
					this.collect(classSet, innerClass);
				}
	}
	
	//</method>
	
	//<method>
	[ com.ms.vjsharp.cor.JavaFlags( 4 )]
	public override PreviewInfoNode createPreviewRoot()
	{
			MutablePreviewNode root = new MutablePreviewNode(this.getDescription(), PreviewInfoNode.NodeKind.ROOT);
			PreviewTreeBuilder treeBuilder = new PreviewTreeBuilder(root);
			
			SciClass[] classes2Move = this.getClasses();
			for (int i=0; i < classes2Move.Length; i++)
			{
				// Each preview node created for a class is registered against it, so a node can be
				// traced back to the class it shows.
				MutablePreviewNode[] refs = treeBuilder.addNode(classes2Move[i], true);
				for (int j = 0; j < refs.Length; j++)
				{
					this.getNodesKeeper().registerPreviewNode(refs[j], classes2Move[i]);
				}
			}
			
			//add nodes for namespace declarations that need the destination
			java.util.Iterator iter = affected_ns.iterator();
			// Each affected declaration gets a "uses <destination>" text node under its file's
			// node, and the file node is created on first need.
			while (iter.hasNext())
			{
				MutablePreviewNode node = new MutablePreviewNode("uses " + this.getMoveClassParameters().getDestination(), PreviewInfoNode.NodeKind.TEXT);
				SciNamespaceDeclaration decl = (SciNamespaceDeclaration) iter.next();
				string file = decl.getContainingFile().getQualifiedName();
				com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode fileNode = treeBuilder.getFileNode(file);
				if (fileNode == null)
					fileNode = treeBuilder.addFileNode(file);
				fileNode.addChild(node);
			}
			
			//create nodes 
			this.getChangesList().createPreviewNodes(treeBuilder);
			return root;
	}
	
	//</method>
	
	//<method>
	public override bool checkParameters()
	{
			string dest = this.getMoveClassParameters().getDestination();
			// An empty destination skips the identifier check, while a non-empty one must be a
			// valid qualified identifier.
			if (dest.Length > 0 && ! this.isValidIdentifier(dest, true))
				return false;
			
			SciClass[] classes = this.getMoveClassParameters().getClasses();
			// Moving a class into its own namespace is rejected; for example, a class in A.B with
			// destination "A.B" returns false.
			for ( int i=0; i < classes.Length; i++)
			{
				if (dest.Equals(classes[i].getContainingNamespace().getQualifiedName()))
					return false;
			}
			
			return true;
	}
	
	//</method>
	
	//<method>
	[ com.ms.vjsharp.cor.JavaThrownExceptions( "1;com/elrevia/refactoring/service/RefactoringException;" )]
	public override void init()
	{
			// The search covers the moved classes, their nested classes and all their
			// constructors; a failed or cancelled search aborts with a RefactoringException.
			ReferenceSearcher searcher = new MoveClasSearcher( this);
			if (! searcher.search(this.getMoveElements()))
				throw new RefactoringException("", false);
			
			this.searchResults = searcher.getResults();
			// Cleared first so a repeated init, as in _redo, does not keep declarations from an
			// earlier search.
			this.affected_ns.clear();
			
			//find namespace declarations affected by this move
			com.elrevia.tg.sci.enums.SciReferenceEnumeration refs = searchResults.getReferences();
			while (refs.hasMoreElements())
			{
				SciReference @ref = refs.nextSciReference();
				
				// References whose text already contains the separator are skipped, so only
				// declarations with unqualified uses later receive a using for the destination.
				if (this.isQualifiedReference(@ref))
					continue;
				
				SciNamespaceDeclaration decl = SciTools.getContainingNamespaceDeclaration(@ref);
				// A model without namespace declarations (002's) gives none.
				if (decl != null && ! affected_ns.contains(decl))
					affected_ns.add(decl);
			}
	}
	
	//</method>
	
	//<method>
	private SciElement[] getMoveElements()
	{
			SciClass[] _movingClasses = this.getClasses();			
			// The set of chosen classes is enumerated first and the nested classes second, so the
			// returned array lists top-level elements before nested ones.
			SciClassSet movingClassesSet = new SciClassSet(_movingClasses);
			SciClassSet classes = new SciClassSet();
			for (int i = 0; i < _movingClasses.Length; i++)
			{
				this.collect(classes, _movingClasses[i]);
			}
			java.util.List elements = new java.util.ArrayList();
			this.addToSet( elements, movingClassesSet.elements());
			this.addToSet( elements, classes.elements());
			return ( SciElement[]) elements.toArray(new SciElement[elements.size()]);
	}
	
	//</method>
	
	//<method>
	private void addToSet(java.util.Collection collection, SciClassEnumeration classesEnumeration)
	{
		// Each class is followed by its constructors only; other operations are not added.
		while (classesEnumeration.hasMoreElements())
		{
			SciClass iclass = classesEnumeration.nextSciClass();
			collection.add(iclass);
			com.elrevia.tg.sci.enums.SciOperationEnumeration toperations = iclass.operations();
			while (toperations.hasMoreElements())
			{
				com.elrevia.tg.sci.SciOperation toperation = toperations.nextSciOperation();
				if (toperation.getKind() == com.elrevia.tg.sci.SciElementKind.CONSTRUCTOR)
					collection.add(toperation); 
			}
		}
	}
	
	//</method>
	
	//<method>
	private SciElement findReferenceElement(com.elrevia.tg.sci.SciReference sciReference)
	{
			SciElement el = this.searchResults.getReferencedElement(sciReference);
			return el;
	}
	
	//</method>
	
	//<method>
	[ com.ms.vjsharp.cor.JavaThrownExceptions( "1;com/elrevia/refactoring/service/RefactoringException;" )]
	[ com.ms.vjsharp.cor.JavaFlags( 4 )]
	public override void _redo()
	{
			SciClass[] classes = this.getClasses();
			// Each stored class is replaced by whatever the project now finds under the same
			// qualified name. init is then re-run so the search results match the current model
			// before the base redo.
			for (int i = 0; i < classes.Length; i++)
				classes[i] = this.getProject().findClass(classes[i].getQualifiedName());
			
			this.getMoveClassParameters().setClasses(classes);
			
			this.init();
			base._redo();
	}
	
	//</method>
	
	//<method>
	[ com.ms.vjsharp.cor.JavaThrownExceptions( "1;com/elrevia/refactoring/service/RefactoringException;" )]
	public override void prepare()
	{
			string dest = this.getMoveClassParameters().getDestination();
			
			int i;
			
			// Each alias directive found during the search becomes an AliasChange that points it
			// at the destination.
			for (i = 0; i < _aliases.size(); i++)
			{
				
				AliasInfo info = (AliasInfo) _aliases.get(i);
				this.getChangesList().add(new AliasChange(info.alias, info.refClass, dest));
			}
			
			nspList = new java.util.ArrayList();
			SciClass[] classesToMove = this.getClasses();
			// nspList keeps each source namespace once, even when several moved classes share it.
			for (int j = 0; j < classesToMove.Length; ++j)
			{
				com.elrevia.tg.sci.SciNamespace nsp = classesToMove[j].getContainingNamespace();
				if (!nspList.contains(nsp))
					nspList.add(nsp);
			}
			
			//make changes
			for (int j = 0; j < classesToMove.Length; ++j)
				this.getChangesList().add(new MoveClassChange(classesToMove[j], dest));
			
			
			java.util.Iterator iter = _explicitInterfaceImplementations.entrySet().iterator();
			while (iter.hasNext())
			{
				java.util.Map.Entry entry = (java.util.Map.Entry) iter.next();
				SciMember el = (SciMember) entry.getKey();
				string format = (string) entry.getValue();
			
					// For destination "Lib" and pattern {0}.IFoo.Bar the result is "Lib.IFoo.Bar".
					// For an empty destination it is ".IFoo.Bar", and the leading dot is then
					// dropped.
					string _suffix = java.text.MessageFormat.format(format, new object[] { dest });
				
				if (_suffix.StartsWith("."))
					_suffix = _suffix.Substring(1);
				
				this.getChangesList().add(new ExplicitImplementationChange(el, _suffix));
			}
			
			// Called after every change has been queued, and before the files of affected
			// namespace declarations are added to the changer.
			this.getChangesList().addAffectedFiles();
			
			//add files of affected namespace declarations to affected files list
			iter = affected_ns.iterator();
			while (iter.hasNext())
			{
				SciNamespaceDeclaration decl = (SciNamespaceDeclaration) iter.next();
				SciFile file = decl.getContainingFile();
				this.getChanger().addAffectedFile(file);
			}
		
		//record references of moved classes for post-processing
		this.refRecs = this.findReferences(classesToMove);
	}
	
	//</method>
	
	//<method>
	private ReferencesRecord[] findReferences(SciClass[] classes)
	{
		java.util.ArrayList referenceRecords = new java.util.ArrayList();
		// A single recorder is reused and reset after each class, so each record holds only that
		// class's references.
		ReferenceRecorder referenceRecorder = new ReferenceRecorder();
		for (int i = 0; i < classes.Length; i++)
		{
			referenceRecorder.recordFilteredReferences(classes[i], ReferenceFilterCondition.CLASSIFIER_FILTER);
			referenceRecords.add(referenceRecorder.getRecord());
			referenceRecorder.reset();
		}
		return ( ReferencesRecord[]) referenceRecords.toArray(new ReferencesRecord[referenceRecords.size()]);
	}
	
	//</method>
	
	//<method>
	private bool isQualifiedReference(SciReference @ref)
	{
		bool isQualified;
		
		// With separator ".", "A.Foo" counts as qualified and "Foo" does not.
		if (@ref.getReferenceText().IndexOf(this.getLanguageHelper().getFqnSeparator()) < 0)
			isQualified = false;
		else			
			isQualified = true;
		
		return isQualified;
	}
	
	//</method>
	
	//<method>
	[ com.ms.vjsharp.cor.JavaFlags( 4 )]
	[ com.ms.vjsharp.cor.JavaThrownExceptions( "1;com/elrevia/refactoring/service/RefactoringException;" )]
	public override void _refactor()
	{
			this.checkTimestamps();
			
			//find or create NS for destination
			string dest = this.getMoveClassParameters().getDestination();
			// The destination namespace is created if missing; a null result aborts with a
			// localized error that names the destination.
			SciNamespace destNsp = this.getChanger().findOrCreateNamespace(this.getProject(), dest);
			if (destNsp == null)
				throw new RefactoringException(I18n.getInstance().loadString("Move.class.incorrect.destination", dest));
			
			//get namespace decl to paste
			SciNamespaceDeclaration _declParams = SciTools.getNamespaceDeclarationToPaste(destNsp);
			// A non-empty postfix becomes part of the moved classes' new qualified names, as built
			// below.
			string _declQualifier = SciTools.getNamespaceDeclPostfix(_declParams, this.getProject());
			
			SciClass[] movingClasses = this.getClasses();

			//collect class names and imports from classes being moved
			int length = movingClasses.Length;
			string[] clsNames = new string[length];
			ImportManager[] movedClassImports = new ImportManager[length];
			// Names and used imports are captured before the changes are performed, while the
			// classes are still in their source namespace.
			for (int i = 0; i < length; i++)
			{
				clsNames[i] = movingClasses[i].getName();
				movedClassImports[i] = new ImportManager();
				movedClassImports[i].collectUsages(movingClasses[i], true);
			}
			
			//commit changes before doing own manipulations of tree
			this.getChangesList().perform();
			this.getChanger().commit();
			
			SciClass[] classesInNew = new SciClass[length];
			for (int i = 0; i < length; i++)
			{
				// For dest "Lib", postfix "Core" and class Foo the lookup is "Lib.Core.Foo"; with
				// an empty postfix it is "Lib.Foo".
				StringBuffer fqn = new StringBuffer(dest);
				if (_declQualifier != null && _declQualifier.Length > 0)
					fqn.append(this.getLanguageHelper().getFqnSeparator()).append(_declQualifier);
				fqn.append(this.getLanguageHelper().getFqnSeparator()).append(clsNames[i]);
				classesInNew[i] = this.getProject().findClass(fqn.ToString()); //should find it after commit
				// If any moved class is not found, the method returns here, skipping the import,
				// reference and post-processing steps and the final commit.
				if (classesInNew[i] == null)
					return;
				
				// Re-adds to the moved class the imports collected from it before the move.
				movedClassImports[i].addImports(classesInNew[i]);
			}
			
			//add imports for destination for all affected files
			java.util.Iterator iter = affected_ns.iterator();
			while (iter.hasNext())
			{
				SciNamespaceDeclaration decl = (SciNamespaceDeclaration) iter.next();
				// A using for the destination is added only when the declaration does not already
				// have one.
				SciDirective dir = SciTools.getDirectiveIfPresent(decl, dest);
				if (dir != null)
					continue;
				
				this.getChanger().findOrCreateImport(decl, dest);
			}
			
			//source namespaces of moved classes
			SciNamespace[] destNspArr = (SciNamespace[]) this.nspList.toArray(new SciNamespace[this.nspList.size()]);
			
			//update class references
			SciReferenceEnumeration refs = this.searchResults.getReferences();
			while (refs.hasMoreElements())
			{
				java.util.ArrayList haveToChange = new java.util.ArrayList();
				SciReference @ref = refs.nextSciReference();
				// Only the file's top-level objects are scanned. An alias whose target is not a
				// source namespace has its name collected, and a left part equal to that name
				// triggers a change.
				SciObjectEnumeration scope = @ref.getContainingFile().objects();
				while (scope.hasMoreElements())
				{
					SciObject scopeObj = scope.nextSciObject();
					if (scopeObj is SciDirective)
					{
						SciDirective dcObj = (SciDirective) scopeObj;
						if (dcObj.getKind() == com.elrevia.tg.sci.SciDirectiveKind.ALIAS)
						{
							SciElement dcRes = SciHelper.resolveDirective(dcObj);
							if (! nspList.contains(dcRes))
								haveToChange.add((( com.elrevia.tg.sci.SciAliasDirective) dcObj).getName());
						}
					}
				}
				
				bool change = false;
				// only "it.left" reference has to be changed
				SciReference lftRef = @ref.getProject().getLanguageHelper().getReferenceLeftPartOfMemeberAccess(@ref);
				if (lftRef == null)
					continue;
				string lftStr = lftRef.getReferenceText();
				if (lftStr == null)
					continue;
					
				if (haveToChange.contains(lftStr))
					change = true;
				else
				{
					// Matches by simple name; for example, reference Old.Foo with a source
					// namespace named "Old" is a candidate.
					for (int i = 0; i < destNspArr.Length; i ++)
						if (lftStr.Equals(destNspArr[i].getName()))
						{
							change = true;
							break;
						}
				}
				
				if (!change)
					continue;
				
				// A candidate reference is rewritten only in these contexts: bodies, field
				// initializers, other projects, attributes, implements lists and constraints.
				if (SciTools.isInBody(@ref)
					|| SciTools.isInFieldInitializer(@ref)
					|| ! this.getProject().Equals(@ref.getProject())
					|| SciTools.getContainingAttribute(@ref) != null
					|| SciTools.isInImplementsList(@ref)
					|| SciTools.isInConstraint(@ref))
				{
					SciElement el = findReferenceElement(@ref);						
					this.getChangesList().add(new ReferenceChange(@ref, el, dest));
				}
			}
			
			
			//post-processing
			ReferencesRecord[] newRefRecs = findReferences(classesInNew);
			for (int i = 0; i < newRefRecs.Length; i++)
			{
				ReferencesRecord oldRefRec = refRecs[i];
				ReferencesRecord newRefRec = newRefRecs[i];
				for (int j = 0; j < newRefRec.size(); j++)
				{
					if (j >= oldRefRec.size())
						break;
						
					SciElement oldRefEl = oldRefRec.getReferencedElement(j);
					SciElement newRefEl = newRefRec.getReferencedElement(j);
					if (oldRefEl != null)
					{
						// Constructor targets are compared through the classes that contain them.
						if (oldRefEl.getKind() == com.elrevia.tg.sci.SciElementKind.CONSTRUCTOR)
							oldRefEl = ((SciMember)oldRefEl).getContainingClass();
						if (newRefEl.getKind() == com.elrevia.tg.sci.SciElementKind.CONSTRUCTOR)
							newRefEl = ((SciMember)newRefEl).getContainingClass();
							
						int _idx;
						// An old target that was one of the moved classes is swapped for its moved
						// counterpart at the same index.
						if ((_idx = System.Array.IndexOf(( System.Array)(movingClasses), (object)(oldRefEl))) >= 0)
						{
							oldRefEl = classesInNew[_idx];
						}
						
						// Where the binding now differs, the reference text is set to the old
						// target's qualified name so it points where it did before.
						if ((object)oldRefEl != (object)newRefRec.getReferencedElement(j))
							this.getChanger().changeReference(newRefRec.getReference(j), oldRefEl.getQualifiedName());
					}
				}
			}
			// Second commit, for the import and reference edits made after the first one.
			this.getChanger().commit();
	}
	
	//</method>
	
	//<method>
	[ com.ms.vjsharp.cor.JavaFlags( 4 )]
	public override bool _canRefactor()
	{
		return checkParameters();
	}
	
	//</method>
	
	//<method>
	private MoveClassParameters getMoveClassParameters()
	{
		return ( MoveClassParameters) this.getParameters();
	}
	
	//</method>
	
	//<method>
	private SciClass[] getClasses()
	{
		return this.getMoveClassParameters().getClasses();
	}
	
	//</method>
	
	//<method>
	public override string getName()
	{
		return I18n.getInstance().loadString("Move.class.worker.name");
	}
	
	//</method>
	
	//<method>
	public override string getDescription()
	{
			StringBuffer buffer = new StringBuffer();
			SciClass[] classes = this.getClasses();
			// Names are joined with ", ", e.g. "A.X, A.Y"; more than one class selects the plural
			// message key.
			for (int i = 0; i < classes.Length; i ++)
			{
				buffer.append(classes[i].getQualifiedName());
				if (i + 1 < classes.Length)
					buffer.append(", ");
			}
			string msg = classes.Length > 1 ? "Move.class.worker.description.multy" : "Move.class.worker.description.single";
			return I18n.getInstance().loadString(msg, buffer.ToString(), this.getMoveClassParameters().getDestination());
	}
	
	//</method>
	
	//<method>
	public override ProblemList getProblems()
	{
			SciClass[] classes = this.getClasses();
			string destination = this.getMoveClassParameters().getDestination();
			SciNamespace destNsp = this.getProject().findNamespace(destination);
			for (int i = 0; i < classes.Length; i++)
			{
				// The paste conflicts are added before base.getProblems is called.
				this.addConflict(new PasteConflict(classes[i], destNsp));
			}
			
			ProblemList problems = base.getProblems();
			
			SciNamespaceDeclaration declParams = SciTools.getNamespaceDeclarationToPaste(destNsp);
			string declQualifier = SciTools.getNamespaceDeclPostfix(declParams, this.getProject());
			// The name check below uses "." and includes the postfix, e.g. "Lib.Core.Foo".
			if (declQualifier.Length > 0)
				destination = destination + "." + declQualifier;
			
			for (int i = 0; i < classes.Length; i++)
			{
				string name = classes[i].getName();
				if (this.getProject().findKnownClass(destination + "." + name) != null)
				{
					problems.add(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("Move.class.exists.brief", name, destination), I18n.getInstance().loadString("Move.class.exists.full", name, destination)));
				}
				// The code model moves the class (the gate's moveClass, which the change calls); one
				// that refuses it leaves the class where it is (the gate's canMoveClass, called by
				// nothing).
				else if (destNsp != null && !com.elrevia.refactoring.gate.SciGateAccess.getGate().canMoveClass(classes[i], destNsp))
				{
					problems.add(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("Changer.cantPaste", name, destination), I18n.getInstance().loadString("Changer.cantPaste", name, destination)));
				}
			}
			return problems;
	}
	//</method>
	
	
	[ com.ms.vjsharp.cor.InnerAttribute()][ com.ms.vjsharp.cor.JavaFlags( 32 + 2 )]
	private class MoveClasSearcher : ReferenceSearcher
	{
		//<field>
		private SciClass currentClass;
		/// <summary>
		/// Nesting counter that findAliases raises once a declaration of the destination namespace
		/// is entered.
		/// </summary>
		private int inNsp;
		/// <summary>
		/// When set, searchInClass also looks for explicit interface implementations.
		/// </summary>
		private bool classesAreMoving;
		/// <summary>
		/// The classes being moved; tryToFindExplicitImplementations matches resolved names against
		/// this array by index.
		/// </summary>
		private SciClass[] ___moving;
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never)][ com.ms.vjsharp.cor.JavaFlags( 32770 )] 
		private MoveClassWorker __MoveClassWorker_this;

		//</field>
		
		//<constructor>
		[ com.ms.vjsharp.cor.JavaFlags( 0 )]
		public MoveClasSearcher(MoveClassWorker __MoveClassWorker_this) : base(UiFactoryAccess.getFactory().createProgressIndicator(I18n.getInstance().loadString("Move.class.search.progress")))
		{
		
			this.__MoveClassWorker_this = __MoveClassWorker_this;
			this.currentClass = null;
			this.inNsp = 0;
			this.classesAreMoving = false;
			this.___moving = this.__MoveClassWorker_this.getMoveClassParameters().getClasses();
			// The flag depends on whether any of the given classes has the NAMESPACE kind.
			if (SciTools.anyHasKind(__MoveClassWorker_this.getMoveClassParameters().getClasses(), com.elrevia.tg.sci.SciElementKind.NAMESPACE))
			{
				this.classesAreMoving = true;
			}
			
		}
		
		//</constructor>
		
		//<method>
		[ com.ms.vjsharp.cor.JavaFlags( 4 )]
		[ com.ms.vjsharp.cor.JavaThrownExceptions( "1;com/elrevia/refactoring/plugins/searcher/references/ReferenceSearcher+CancelException;" )]
		public override void searchInClass(SciClass cls)
		{
			if (this.classesAreMoving)
				this.tryToFindExplicitImplementations(cls);
			
			// Only top-level classes become currentClass and are scanned for aliases, so
			// references inside nested classes are mapped to their top-level class.
			if (cls.getContainingClass() == null)
			{
				currentClass = cls;
				searchAliases(cls);
			}
			
			base.searchInClass(cls);
		}
		
		//</method>
		
		//<method>
		private void tryToFindExplicitImplementations(SciClass cls)
		{
			// Applies only to classes whose language is "csharp".
			if (! cls.getLanguage().Equals("csharp"))
				return;
			
			//find explicit implementations
			com.elrevia.tg.sci.enums.SciMemberEnumeration members = cls.members();
			while (members.hasMoreElements())
			{
				SciMember member = members.nextSciMember();
				string name = member.getName();
				int index = name.LastIndexOf('.');
				// Skips names without a dot or starting with one; for example, "IFoo.Bar" splits
				// into "IFoo" and "Bar".
				if (index <= 0)
					continue;
				string sub = name.Substring( 0, index);
				SciElement el;
				if ((el = this.__MoveClassWorker_this.getLanguageHelper().resolveReference(sub, cls, cls)) == null)
					continue;
				int _idx;
				// Only a qualifier that resolves to a moved class is kept, and the class name is
				// taken from the moving array.
				if ((_idx = System.Array.IndexOf(( System.Array)(___moving), (object)el)) < 0)
					continue;
				
				//stored name should look like {0}.ClassName.member
				java.lang.StringBuffer buf = new java.lang.StringBuffer();
				buf.append("{0}").append('.').append(___moving[_idx].getName());
				buf.append('.').append(name.Substring(index + 1));
				string _name = buf.ToString();
				this.__MoveClassWorker_this._explicitInterfaceImplementations.put(member, _name);
			}
		}
		
		//</method>
		
		//<method>
		[ com.ms.vjsharp.cor.JavaFlags( 4 )]
		public override bool treatConstructorReferenceAsClassReference()
		{
			return true;
		}
		
		//</method>
		
		//<method>
		[ com.ms.vjsharp.cor.JavaFlags( 4 )]
		public override void findAliases(com.elrevia.tg.sci.enums.SciObjectEnumeration objects)
		{
			while (objects.hasMoreElements())
			{
				SciObject scopeObj = objects.nextSciObject();
				SciAliasDirective dir;
				SciClass res;
				SciNamespaceDeclaration decl;
				if (scopeObj is SciDirective)
				{
					if ((( SciDirective) scopeObj).getKind() == com.elrevia.tg.sci.SciDirectiveKind.ALIAS)
					{
						dir = ( SciAliasDirective) scopeObj;
						res = SciHelper.resolveAliasDirective(dir);
						if (this.isSearchElement(res))
						{
							this.__MoveClassWorker_this._aliases.add(new AliasInfo(this.__MoveClassWorker_this, res, dir));
						}
					}
				}
				else if (scopeObj is SciNamespaceDeclaration)
				{
					decl = ( SciNamespaceDeclaration) scopeObj;
					// Once inside a destination declaration, every nested declaration also raises
					// inNsp, and each call lowers it by one at the end while it is positive.
					if (inNsp > 0 || decl.getNamespace().getQualifiedName().Equals(this.__MoveClassWorker_this.getMoveClassParameters().getDestination()))
						inNsp ++;
					// Recurses into the declaration so aliases inside nested namespaces are found
					// too.
					this.findAliases(decl.objects());
				}
		    } 
			if (inNsp > 0)
				inNsp --;
		}
		
		//</method>
		
		//<method>
		[ com.ms.vjsharp.cor.JavaFlags( 4 )]
		public override void addReference(SciReference @ref, SciElement refEl)
		{
			base.addReference(@ref, refEl);
			// Each reference is tagged with the top-level class being searched when it was found.
			this.__MoveClassWorker_this.classMap.put(@ref, this.currentClass);
		}
		
		//</method>
		
		//<method>
		[ com.ms.vjsharp.cor.JavaFlags( 4 )]
		public override bool needsReferenceSplitting()
		{
			return false;
		}
		
		//</method>
		
		//<method>
		[ com.ms.vjsharp.cor.JavaFlags( 4 )]
		public override bool needCheckNamesForRefernce()
		{
			return true;
		}
		
		//</method>
		
	}
	
	/// <summary>
	/// Pairs an alias directive with the searched class it resolves to; prepare turns each pair
	/// into an AliasChange.
	/// </summary>
	[ com.ms.vjsharp.cor.InnerAttribute()][ com.ms.vjsharp.cor.JavaFlags( 32 + 2 )]
	private class AliasInfo
	{
		//<field>
		[ com.ms.vjsharp.cor.JavaFlags( 0 )]
		public SciClass refClass;
		[ com.ms.vjsharp.cor.JavaFlags( 0)]
		public SciAliasDirective alias;
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never) ][ com.ms.vjsharp.cor.JavaFlags( 32770 )] 
		private MoveClassWorker __MoveClassWorker_this;

		//</field>
		
		//<constructor>
		[ com.ms.vjsharp.cor.JavaFlags( 0 )]
		public AliasInfo(MoveClassWorker __MoveClassWorker_this, SciClass refClass, SciAliasDirective alias)
		{
		
			this.__MoveClassWorker_this = __MoveClassWorker_this;
			this.refClass = refClass;
			this.alias = alias;
		}
		
		//</constructor>
		
	}
}
}
