/*
 * Base for refactoring workers, tying the search problems, the conflicts and the recorded edits to
 * one worker. The Changer, the NodesKeeper and the ChangesList built over them are each created on
 * first request and then reused. prepare registers that change list with the conflict list.
 * getProblems merges searcher problems with conflict problems. Undo refreshes the changer's
 * timestamps and empties the list, and redo runs prepare and _refactor again. The nested
 * StaticMemberRefChanger rewrites references to static members moved to another class, choosing
 * short or qualified names through cached import managers and adding imports where the language
 * needs them.
 */
using System;
using System.Diagnostics;

namespace com.elrevia.refactoring.plugins.@base
{
	
	using base_Renamed = com.elrevia.refactoring.@base;
	using changer = com.elrevia.refactoring.plugins.changer;
	using changes = com.elrevia.refactoring.plugins.changes;
	using conflicts = com.elrevia.refactoring.plugins.conflicts;
	using searcher = com.elrevia.refactoring.plugins.searcher;
	using references = com.elrevia.refactoring.plugins.searcher.references;
	using sci = com.elrevia.tg.sci;
	using plugins_sci_enums = com.elrevia.tg.sci.enums;
	using util = com.elrevia.refactoring.plugins.util;
	using sci_Renamed = com.elrevia.refactoring.plugins.util.sci;
	using collections_Renamed = com.elrevia.refactoring.plugins.util.sci.collections;
	using preview_src = com.elrevia.refactoring.service;
	using text = System.Text;
	
	public abstract class RefactoringWorkerBase:base_Renamed.AbstractRefactoringWorker
	{
		/// <summary>
		/// Made on first use by getNodesKeeper. It is passed, with the changer, into the change
		/// list, so edits made through any of the three act on the same objects.
		/// </summary>
		private util.preview.NodesKeeper _nodeKeeper;
		private changes.ChangesList _changesList;
		private changer.Changer _changer;
		private preview_src.ProblemList m_searcherProblems;
		private conflicts.ConflictList m_conflicts;
		/// <summary>
		/// Only the problem list and the conflict list are created eagerly. The changer, the nodes
		/// keeper and the change list wait until first requested.
		/// </summary>
		public RefactoringWorkerBase(preview_src.RefactoringParameters parameters):base(parameters)
		{
			m_searcherProblems = new preview_src.ProblemList();
			m_conflicts = new conflicts.ConflictList();
		}
		
		/// <summary> Returns the list of changes performed by this thru calls on <code>RefactoringActions</code>.
		/// 
		/// </summary>
		/// <seealso cref="RefactoringActions">
		/// </seealso>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual changes.ChangesList getChangesList()
		{
			if (_changesList == null)
			{
				// The list is built with the very Changer and NodesKeeper instances the getters
				// return, so list entries and direct changer calls work on one changer.
				_changesList = new changes.ChangesList(getChanger(), getNodesKeeper());
			}
			return _changesList;
		}
		
		/// <summary>undo
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public override void _undo()
		{
			// Refreshes the timestamps the changer holds, which checkTimestamps later tests, then
			// empties the change list. The list instance is kept, so getChangesList returns the
			// same object afterwards.
			getChanger().updateTimestamps();
			getChangesList().clear();
		}
		
		/// <summary>redo
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public override void _redo()
		{
			// Redo rebuilds rather than replays: prepare passes the change list to the conflict
			// list again, then _refactor runs again to produce the edits.
			prepare();
			_refactor();
		}
		
		/// <summary> Returns true if and only if the last refactoring operation
		/// may be undone.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool _canUndo()
		{
			// Reported as possible unconditionally here, since nothing in this class tracks
			// whether a refactoring has run.
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool _canRedo()
		{
			return true;
		}
		
		public override bool checkParameters()
		{
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public override void  prepare()
		{
			// Hands the change list (created here if needed) to the conflict list. Each call to
			// prepare, including the one made by redo, passes it again.
			m_conflicts.addChanges(getChangesList());
		}
		
		public override preview_src.ProblemList getProblems()
		{
			// A fresh list is built on each call, with searcher problems added before the conflict
			// list's problems.
			preview_src.ProblemList problems = new preview_src.ProblemList();
			problems.add(m_searcherProblems);
			problems.add(m_conflicts.getProblems());
			return problems;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  addConflict(conflicts.Conflict conflict)
		{
			m_conflicts.add(conflict);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  addSearcherProblems(preview_src.ProblemList problems)
		{
			m_searcherProblems.add(problems);
		}
		
		/// <summary>
		/// Because of the Conditional attribute, calls to either dump overload are dropped from
		/// callers compiled without DEBUG. Both bodies are empty here.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  dump(preview_src.PreviewInfoNode node, System.String title)
		{
		}
		
		[System.Diagnostics.Conditional("DEBUG")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  dump(preview_src.PreviewInfoNode node)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static System.String getInfoString(preview_src.PreviewInfoNode.OpenInfo info)
		{
			// Returns null for a null info. Otherwise file a.B with start 3 and end 9 gives
			// "a.B,3-9", and a missing file shows as "null".
			if (info == null)
				return null;
			
			sci.SciFile file = info.getFile();
			System.String qName = (file != null)?file.getQualifiedName():"null";
			return qName + ',' + info.getStart() + '-' + info.getEnd();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual sci_Renamed.LanguageHelper getLanguageHelper()
		{
			// Looked up by the project's language through LanguageHelperAccess. This is a
			// different helper from the project's SciLanguageHelper that isValidIdentifier uses
			// for its checks.
			return sci_Renamed.LanguageHelperAccess.getLanguageHelper(getProject().getLanguage());
		}
		
		/// <summary> Returns true if the specified string is a valid identifier,
		/// optionally qualified, false otherwise.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool isValidIdentifier(System.String name, bool canBeQualified)
		{
			bool returnVal = true;
			sci.SciLanguageHelper helper = getProject().getLanguageHelper();
			if (canBeQualified)
			{
				System.String fqnSeparator = getLanguageHelper().getFqnSeparator();
				// StringTokenizer treats each character of the separator string as a delimiter.
				// Each part between separators is checked alone by the project's helper, and the
				// first invalid part ends the check with false.
				java.util.StringTokenizer st = new java.util.StringTokenizer(name, fqnSeparator);
				while (st.hasMoreTokens())
				{
					System.String nextToken = st.nextToken();
					if (!helper.isValidIdentifier(nextToken))
						return false;
				}
				// A trailing separator leaves no empty part to reject, so it is tested separately.
				// For example, "a.b" passes when a and b are identifiers, while "a." fails.
				return (!name.EndsWith(fqnSeparator))?returnVal:false;
			}
			// Without qualification, the whole string is checked as a single identifier.
			return helper.isValidIdentifier(name);
		}
		
		public virtual changer.Changer getChanger()
		{
			if (_changer == null)
			{
				// Created once through ChangerFactory. The change list, undo, timestamp checks and
				// the nested reference changer all use this one instance.
				_changer = changer.ChangerFactory.createChanger();
			}
			return _changer;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual util.preview.NodesKeeper getNodesKeeper()
		{
			if (_nodeKeeper == null)
			{
				_nodeKeeper = new util.preview.NodesKeeperImpl();
			}
			return _nodeKeeper;
		}
		
		/// <summary>This method checks whether any of the refactored files have changed.
		/// If a refactored file has changed, a RefactoringException is thrown.
		/// 
		/// </summary>
		/// <exception cref="preview_src.RefactoringException">with the message listing the changed files.
		/// </exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  checkTimestamps()
		{
			// The buffer already holds the localized heading and a line break before
			// timestampsChanged receives it. A true result throws with the buffer's full text.
			java.lang.StringBuffer buf = new java.lang.StringBuffer(com.elrevia.refactoring.service.I18n.getInstance().loadString("files.have.been.changed") + util.TextUtils.NL);
			if (getChanger().timestampsChanged(buf))
				throw new preview_src.RefactoringException(buf.ToString());
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		override public System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// Rewrites search results so code still resolves after static members move from a source
		/// class to a destination class. Uses of moved members get the destination's name. Uses of
		/// dependent members from inside moved members get the source class's qualified name. Every
		/// edit goes into the enclosing worker's change list or changer.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public class StaticMemberRefChanger
		{
			/// <summary>
			/// Import managers keyed by the qualified name of the class holding a reference.
			/// getImportManager fills this on demand, so each class's imports are collected once
			/// per instance.
			/// </summary>
			private java.util.Map _managerMap;
			private collections_Renamed.SciMemberList _membersToMove;
			/// <summary>
			/// Members that are not moved but are used by moved members. References to them from
			/// inside a moved member get the source class's qualified name.
			/// </summary>
			private collections_Renamed.SciMemberList _dependentMembers;
			private sci.SciClass _sourceClass;
			private System.String _destinationClassName;
			/// <summary>
			/// Name part placed between the namespace and the class name in the destination's
			/// qualified name. The public name-based constructor passes it empty.
			/// </summary>
			private System.String _destinationPostfix;
			private System.String _destinationNamespaceName;
			/// <summary>
			/// Namespace, postfix and class name joined by the language's separator, with empty
			/// parts skipped. It is computed once in the constructor.
			/// </summary>
			private System.String _destinationQualifiedName;
			
			/// <summary>
			/// For a destination given by names only: it passes an empty postfix and a new, empty
			/// dependent member list.
			/// </summary>
			public StaticMemberRefChanger(RefactoringWorkerBase enclosingInstance, collections_Renamed.SciMemberList membersToMove, sci.SciClass sourceClass, System.String destinationClassName, System.String destinationNamespaceName):this(enclosingInstance, membersToMove, sourceClass, destinationClassName, "", destinationNamespaceName, new collections_Renamed.SciMemberList())
			{
				this._enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}
			
			/// <summary>
			/// Takes the destination's full class name, its namespace postfix and its containing
			/// namespace's qualified name from SciTools and the class itself.
			/// </summary>
			public StaticMemberRefChanger(RefactoringWorkerBase enclosingInstance, collections_Renamed.SciMemberList membersToMove, sci.SciClass sourceClass, sci.SciClass destination, collections_Renamed.SciMemberList dependentMembers):this(enclosingInstance, membersToMove, sourceClass, sci_Renamed.SciTools.getFullClassName(destination), sci_Renamed.SciTools.getNamespacePostfix(destination), destination.getContainingNamespace().getQualifiedName(), dependentMembers)
			{
				this._enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}
			
			/// <summary> CTOR of the change that 'move static members' change uses.  Changes the fqn
			/// to something else as well.
			/// 
			/// <param name="membersToMove">members that are being moved
			/// </param>
			/// <param name="sourceClass">SciClass object of the source class
			/// </param>
			/// <param name="destinationClassName">the new class name for the members we're moving to
			/// </param>
			/// <param name="destinationNamespaceName">namespace for the new class
			/// </param>
			/// </summary>
			private StaticMemberRefChanger(RefactoringWorkerBase enclosingInstance, collections_Renamed.SciMemberList membersToMove, sci.SciClass sourceClass, System.String destinationClassName, System.String destinationPostfix, System.String destinationNamespaceName, collections_Renamed.SciMemberList dependentMembers)
			{
				this._enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
				_managerMap = new java.util.HashMap();
				this._membersToMove = membersToMove;
				_dependentMembers = dependentMembers;
				this._sourceClass = sourceClass;
				this._destinationClassName = destinationClassName;
				this._destinationPostfix = destinationPostfix;
				this._destinationNamespaceName = destinationNamespaceName;
				
				// Example: namespace a.b, postfix Outer, class C and separator "." give
				// "a.b.Outer.C". With namespace and postfix both empty, the result is just "C".
				text.StringBuilder qualifiedName = new text.StringBuilder();
				System.String fqnSeparator = enclosingInstance.getLanguageHelper().getFqnSeparator();
				if (destinationNamespaceName.Length != 0)
				{
					qualifiedName.Append(destinationNamespaceName).Append(fqnSeparator);
				}
				if (destinationPostfix.Length != 0)
				{
					qualifiedName.Append(destinationPostfix).Append(fqnSeparator);
				}
				qualifiedName.Append(destinationClassName);
				_destinationQualifiedName = qualifiedName.ToString();
			}

			public virtual void  addChanges(searcher.references.ReferenceSearchResults searchResults)
			{
				// The referenced element is looked up before a split reference is unwrapped, so it
				// comes from the reference exactly as the search reported it.
				plugins_sci_enums.SciReferenceEnumeration referencesEnum = searchResults.getReferences();
				while (referencesEnum.hasMoreElements())
				{
					sci.SciReference reference = referencesEnum.nextSciReference();
					sci.SciElement element = searchResults.getReferencedElement(reference);
					
					// A split reference is replaced by the reference it was made from, so the type
					// tests and edits below see the original.
					if (reference is references.SplitReference)
						reference = ((references.SplitReference) reference).getOriginalReference();
					
					if (reference is sci.SciReferenceExpression)
					{
						sci.SciReferenceExpression rExpr = (sci.SciReferenceExpression) reference;
						
						sci.SciExpression parent = rExpr.getParent();
						// A parent of kind 14 is treated as no parent. It is then neither tested
						// as a member access nor passed on to VariableInitializerChange.
						if (parent != null && parent.getKind() == 14)
						{
							parent = null;
						}
						
						// A use of a moved member is handled one of three ways. Outside a body,
						// only variable initializers are rewritten. In a member access, the
						// qualifier is replaced. A bare name gets a class name prefixed.
						if (_membersToMove.contains(element))
						{
							if (! sci_Renamed.SciTools.isInBody(rExpr))
							{
								// Example: if the replacement name is a.b.C and the separator is
								// ".", a reference whose text is f becomes "a.b.C.f".
								System.String newName = findReplacementName(rExpr) + _enclosingInstance.getLanguageHelper().getFqnSeparator() + rExpr.getText();
								
								sci.SciExpression realExpr = rExpr;
								// Climbs to the outermost expression, whose owner shows whether
								// the reference sits in a variable's initializer. References owned
								// by anything else outside a body are left as they are.
								while (realExpr.getParent() != null)
									realExpr = realExpr.getParent();
								
								sci.SciObject owner = realExpr.getOwner();
								if (owner is sci.SciVariable)
								{
									sci.SciVariable var = (sci.SciVariable) owner;
									_enclosingInstance.getChangesList().add(new changes.VariableInitializerChange(rExpr, parent, realExpr, var, newName));
								}
							}
							else if (parent is sci.SciMemberAccessExpression)
							{
								// The access's first operand is replaced by the destination's
								// name, so Src.f becomes D.f. A null result, when the first
								// operand is not a plain reference, adds nothing.
								changes.ExpressionChange change = memberAccessExpressionChange((sci.SciMemberAccessExpression) parent);
								if (change != null)
								{
									_enclosingInstance.getChangesList().add(change);
								}
							}
							else
							{
								// A bare name gets the destination's short class name. It gets the
								// destination's qualified name instead when the namespace of the
								// class holding the reference already contains a class of that
								// same short name. No import is requested on this path.
								sci.SciNamespace srcNs = sci_Renamed.SciTools.getContainingClass(reference).getContainingNamespace();
								sci.SciClass cls = _enclosingInstance.getProject().findClass(_destinationQualifiedName);
								bool doesAlreadyExistInSourceNS = false;
								if (cls != null)
								{
									plugins_sci_enums.SciClassEnumeration classesEnum = srcNs.classes();
									while (classesEnum.hasMoreElements())
									{
										if (((sci.SciElement) classesEnum.nextSciClass()).getName().Equals(((sci.SciElement) cls).getName()))
										{
											doesAlreadyExistInSourceNS = true;
											break;
										}
									}
								}
								
								// Example: destination C in namespace n with reference f gives
								// "C.f". It gives "n.C.f" when the source namespace has its own
								// class named C.
								changes.ExpressionChange change = new changes.ExpressionChange(rExpr, ((!doesAlreadyExistInSourceNS)?_destinationClassName:_destinationQualifiedName) + _enclosingInstance.getLanguageHelper().getFqnSeparator() + rExpr.getText());
								_enclosingInstance.getChangesList().add(change);
							}
						}
						else if (_dependentMembers.contains(element) && _membersToMove.contains(sci_Renamed.SciTools.getContainingMember((sci.SciExpression) rExpr)))
						{
							// A dependent member used inside a moved member is prefixed with the
							// source class's qualified name. The prefix is skipped when the use is
							// already part of a member access expression.
							if (!(parent is sci.SciMemberAccessExpression))
							{
								changes.ExpressionChange change = new changes.ExpressionChange(rExpr, _sourceClass.getQualifiedName() + _enclosingInstance.getLanguageHelper().getFqnSeparator() + rExpr.getText());
								_enclosingInstance.getChangesList().add(change);
							}
						}
					}
					else if (_membersToMove.contains(element) && sci_Renamed.SciTools.isInBody(reference))
					{
						// A model whose bodies give their names as references, not expressions (002's
						// C#): a plain name in a body is qualified by the destination class as the
						// plain name of an expression is above; a qualified one has its qualifier
						// replaced, as a member access's first operand is.
						System.String separator = _enclosingInstance.getLanguageHelper().getFqnSeparator();
						// Example: for the text "x.Src.f" with reference f, the range from x to
						// the end of f is replaced by the replacement name, the separator and f.
						int start = qualifierStart(reference, separator);
						// -1 marks an unqualified name, which gets the destination class name
						// prefixed without going through findReplacementName. So no import is
						// requested here.
						if (start < 0)
							_enclosingInstance.getChanger().changeReference(reference, _destinationClassName + separator + reference.getText());
						else
							_enclosingInstance.getChanger().changeReference(new references.SplitReference(reference.getContainingFile(), new references.MySciTextPositions(start, reference.getPositions().getEndOffset()), element, reference), findReplacementName(reference) + separator + reference.getText());
					}
				}
			}
			
			/// <summary>Where the qualifier before the reference's name starts in its file's text
			/// (the a of a.b.c for c), or -1 where the name follows no qualifier.</summary>
			private int qualifierStart(sci.SciReference reference, System.String separator)
			{
				// Steps back from the name in a loop: skip whitespace, stop unless the separator
				// ends there, then skip the separator, more whitespace and one run of letters,
				// digits, '_' or '@'. Each full step moves the result left. For "a . b.c" with
				// name c, it returns the offset of a.
				string text = reference.getContainingFile().getText();
				int start = reference.getPositions().getStartOffset(), qualifier = -1;
				for (;;)
				{
					while (start > 0 && System.Char.IsWhiteSpace(text[start - 1]))
						start--;
					if (start < separator.Length || System.String.CompareOrdinal(text, start - separator.Length, separator, 0, separator.Length) != 0)
						return qualifier;
					start -= separator.Length;
					while (start > 0 && System.Char.IsWhiteSpace(text[start - 1]))
						start--;
					while (start > 0 && (System.Char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_' || text[start - 1] == '@'))
						start--;
					qualifier = start;
				}
			}

			private changes.ExpressionChange memberAccessExpressionChange(sci.SciMemberAccessExpression node)
			{
				// Only the first operand is examined. The result is null when the operands are
				// unavailable or the first operand is not a reference expression.
				plugins_sci_enums.SciExpressionEnumeration operandsEnum = ((sci.SciExpression) node).operands();
				if (operandsEnum != null)
				{
					sci.SciExpression oper0 = operandsEnum.nextSciExpression();
					if (oper0 is sci.SciReferenceExpression)
						return referenceExpressionChange((sci.SciReferenceExpression) oper0);
				}
				return null;
			}
			
			private changes.ExpressionChange referenceExpressionChange(sci.SciReferenceExpression node)
			{
				// The whole reference expression is replaced by the replacement name alone, which
				// drops the old qualifier text.
				System.String newName = findReplacementName(node);
				return new changes.ExpressionChange(node, newName);
			}
			
			
			/// <summary> Tries to find the best text to use in replacement of the node to get the new
			/// method call fixed up. This may need to be a fully qualified call.
			/// 
			/// </summary>
			private System.String findReplacementName(sci.SciReference node)
			{
				System.String newName;
				sci.SciClass containingClass = sci_Renamed.SciTools.getContainingClass(node);
				// A reference outside any class gets a new import manager with no collected
				// imports, and that manager is not cached.
				sci_Renamed.ImportManager managerForFile = (containingClass != null)?getImportManager(containingClass):new sci_Renamed.ImportManager();
				// The import string always joins with ".", while the qualified name uses the
				// language's separator. For example, namespace a.b and postfix Outer give
				// "a.b.Outer".
				System.String importStr = (_destinationPostfix.Length > 0)?_destinationNamespaceName + "." + _destinationPostfix:_destinationNamespaceName;
				// The full qualified name is used when no class contains the reference, or when
				// the destination class name equals the source class's name.
				if (containingClass == null || _destinationClassName.Equals(_sourceClass.getName()))
				{
					newName = _destinationQualifiedName;
				}
				else
				{
					sci.SciNamespace srcNs = containingClass.getContainingNamespace();
					System.String srcNsQName = srcNs.getQualifiedName();
					// The "." suffix makes the prefix test match whole namespace parts. For
					// destination a.b, source a.b.c matches but a.bc does not.
					if (_destinationNamespaceName.Equals(srcNsQName) || srcNsQName.StartsWith(_destinationNamespaceName + "."))
					{ // the source is in the destination namespace or in one of its sub-namespaces
						newName = _destinationClassName;
					}
					else
					{
						//check if a class of the same name exists in the source namespace
						sci.SciClass cls = _enclosingInstance.getProject().findClass(_destinationQualifiedName);
						bool doesAlreadyExistInSourceNS = false;
						if (cls != null)
						{
							plugins_sci_enums.SciClassEnumeration classesEnum = srcNs.classes();
							while (classesEnum.hasMoreElements())
							{
								if (((sci.SciElement) classesEnum.nextSciClass()).getName().Equals(((sci.SciElement) cls).getName()))
								{
									doesAlreadyExistInSourceNS = true;
									break;
								}
							}
						}
						
						// Gives the import manager's short name for an existing destination class,
						// or that class's qualified name when the source namespace has a class
						// with the same name. It is null when the project has no such class.
						System.String localName = (cls != null)?((!doesAlreadyExistInSourceNS)?managerForFile.getShortName(cls):((sci.SciElement) cls).getQualifiedName()):null;
						if (localName == null)
						{
							// When no local name was found, the bare class name is used only if
							// the destination import is already present and no clash was found.
							// Otherwise the computed qualified name is used.
							if (managerForFile.isNamespaceImported(importStr) && !doesAlreadyExistInSourceNS)
							{
								newName = _destinationClassName;
							}
							else
							{
								newName = _destinationQualifiedName;
							}
						}
						else
						{
							newName = localName;
						}
					}
				}
				
				// Whichever name was chosen, languages that need imports for qualified names get
				// the destination namespace imported through the changer. The import string is
				// also recorded in the manager, so later references in the same class see it as
				// imported.
				if (_enclosingInstance.getLanguageHelper().doesNeedImportForFQName())
				{
					if (!managerForFile.isNamespaceImported(importStr))
					{
						_enclosingInstance.getChanger().findOrCreateImport(sci_Renamed.SciTools.getContainingNamespaceDeclaration(node), _destinationNamespaceName);
						managerForFile.addImport(importStr);
					}
				}
				
				return newName;
			}
			
			private sci_Renamed.ImportManager getImportManager(sci.SciClass cls)
			{
				// Imports are collected on a class's first use and the manager is cached by
				// qualified name. Imports added in findReplacementName therefore persist for later
				// references in the same class.
				System.String name = cls.getQualifiedName();
				sci_Renamed.ImportManager mgr = (sci_Renamed.ImportManager) _managerMap.get(name);
				if (mgr == null)
				{
					mgr = new sci_Renamed.ImportManager();
					mgr.collectImports(cls);
					_managerMap.put(name, mgr);
				}
				return mgr;
			}


			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			/// <summary>
			/// The worker whose language helper, project, change list and changer every rewrite
			/// here uses. Each constructor sets it.
			/// </summary>
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
			private RefactoringWorkerBase _enclosingInstance;
		}
	}
}
