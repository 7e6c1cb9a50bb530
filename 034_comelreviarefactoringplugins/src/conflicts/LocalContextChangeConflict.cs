using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.conflicts
{
	/// **
	/// * Conflict used for internal move method in a class.
	/// *
	/// * &lt;p&gt;
	/// * The problems that can arise are:
	/// * &lt;ul&gt;
	/// * &lt;li&gt;
	/// * Related symbols gets unresolved if moving to destination class.
	/// * &lt;/li&gt;
	/// * &lt;li&gt;
	/// * Exist a circular reference.
	/// * &lt;/li&gt;
	/// * &lt;/ul&gt;
	/// *
	/// * @since Together4-VS
	/// */
	public class LocalContextChangeConflict:StandardMultiLanguageConflict
	{
		/// 
		///		 * A visitor for find reference below the target class but not in the 
		///		 * source class of the movement.<br>
		///		 
		///		 
		[Serializable]private class BelowOnlyDelphiVisitor:SciReferenceVisitor
		{
			/// <summary>
			/// Resolves the moved member in the target lazily by signature, since it only exists
			/// there after the move is applied.
			/// </summary>
			[Serializable]public class MemberBySignatureGetter:SciElementGetter
			{
				
				public readonly System.String memberSignature;
				
				public readonly SciClass targetClass;
				public virtual SciElement getElement()
				{
					return SciUtil.findMemberBySignature(targetClass, memberSignature);
				}
				public MemberBySignatureGetter(LocalContextChangeConflict.BelowOnlyDelphiVisitor visitor, SciClass targetClass, System.String signature) 
				{
					// The visitor is only checked for null and not stored.
					if (visitor == null)
					{
						throw new System.NullReferenceException();
					}
				
					this.targetClass = targetClass;
					memberSignature = signature;
				}
			}
			/// 
			///			 * Class that contains this inner class.
			///			 
			///			 
			private LocalContextChangeConflict parent;
			/// 
			///			 * Start offset of the declaration of the target class.
			///			 
			///			 
			private int offsetDiference;
			/// 
			///			 * Name of the file of the source class of the movement.
			///			 
			///			 
			private System.String fromFileName;
			/// 
			///			 * Of the movement.
			///			 
			///			 
			private SciMember toMove;
			/// 
			///			 * Class from the movement.
			///			 
			///			 
			private SciClass sourceClass;
			/// 
			///			 * Class of the movement destination.
			///			 
			///			 
			private SciClass targetClass;
			/// 
			///			 * Position in the list of references.
			///			 
			///			 
			private int index;
			/// 
			///			 * Constructor of the object.
			///			 *
			///			 * @param parent Class that contains this inner class
			///			 * @param toMove element to move
			///			 * @param dest destination class
			///			 
			///			 
			public BelowOnlyDelphiVisitor(LocalContextChangeConflict parent, SciMember toMove, SciClass dest) 
			{
				this.parent = parent;
				if (parent == null)
				{
					throw new System.NullReferenceException();
				}
			
				// Starts at -1 so the first visited reference gets index 0; the index is handed to
				// FutureReferenceChange to identify the reference.
				this.index = - 1;
				this.toMove = toMove;
				this.sourceClass = toMove.getContainingClass();
				this.targetClass = dest;
				this.fromFileName = sourceClass.getContainingFile().getQualifiedName();
				// Elements that start after this offset are declared below the target class in the
				// same file.
				this.offsetDiference = dest.getPositions().getStartOffset();
				
			}
			/// 
			///			 * Method required by SciReferenceVisitor interface to analyze a reference.
			///			 *
			///			 * @param ref reference to analyze
			///			 * @return null, always
			///			 
			///			 
			public virtual System.Object visitReference(SciReference ref_Renamed)
			{
				// Incremented before any filtering so the index counts every visited reference,
				// not only the ones that produce a change.
				index++;
				SciElement elem = ref_Renamed.getReferencedElement();
				// Only references to elements in the source file with a legal language are
				// considered; others are counted and skipped.
				if (elem != null && RefactoringUtils.isLanguageLegal(elem.getLanguage()) && System.String.Equals(elem.getContainingFile().getQualifiedName(), fromFileName))
				{
					if (!SciTools.isInlineType(ref_Renamed))
					{
						if (!SciTools.isContainedInInlineType(ref_Renamed))
						{
							// Applies only when the source class lies after the target class; for
							// example, target at 100, source at 500, element at 300 is below the
							// target and so unresolved after the move.
							if ((elem.getPositions().getStartOffset() > offsetDiference) && (sourceClass.getPositions().getStartOffset() > targetClass.getPositions().getStartOffset()))
							{
								addConflict(elem, offsetDiference, fromFileName);
							}
							else if (elem is SciClass && elem != sourceClass && SciTools.isContainedIn((SciClass) elem, sourceClass))
							{
								
								SciClass old_c = targetClass;
								System.String signature = toMove.getSignature();
								FutureReferenceChange move_as_unknown = new FutureReferenceChange(new MemberBySignatureGetter(this, old_c, signature), index, SciTools.getFullClassName((SciClass) elem), ref_Renamed);
								parent.addChange(move_as_unknown);
							}
						}
					}
					else
					{
						// References that are an inline type only produce a warning; no change is
						// registered for them.
						parent.addProblem(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("Conflict.inline.type.move.brief", toMove.getName()), I18n.getInstance().loadString("Conflict.inline.type.move.full", toMove.getName())));
					}
				}
				return null;
			}
			/// 
			///			 * Registers the problem or change needed for an element declared
			///			 * below the target class.
			///			 *
			///			 * @param elem referenced element
			///			 * @param offset start offset of the target class
			///			 * @param fileName name of the source file
			///			 
			///			 
			private void addConflict(SciElement elem, int offset, System.String fileName)
			{
				// Members of the source class move with the context and are skipped.
				if (elem is SciMember && ((SciMember) elem).getContainingClass() != sourceClass)
				{
					if (((SciMember) elem).getContainingClass() != targetClass)
					{
						parent.addProblem(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("Conflict.member.declaration.below.brief", toMove.getName()), I18n.getInstance().loadString("Conflict.member.declaration.below.full", toMove.getName(), elem.getName(), targetClass.getName())));
					}
					else
					{
						// A member of the target itself declared below: the moved member is
						// relocated in the target relative to that member instead of warning.
						parent.addChange(new RelocationInClassChange(targetClass, toMove.getSignature(), ((SciMember) elem).getSignature(), false));
					}
				}
				else if (elem is SciClass && elem != sourceClass && elem != targetClass)
				{
					// A class nested in the source cannot be forward declared from the target, so
					// this is an ERROR rather than a change.
					if (SciTools.isContainedIn((SciClass) elem, sourceClass))
					{
						parent.addProblem(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Conflict.member.declaration.ref2innerclass.brief", toMove.getName(), elem.getName()), I18n.getInstance().loadString("Conflict.member.declaration.ref2innerclass.full", toMove.getName(), targetClass.getName(), elem.getName())));
					}
					else
					{
						// Any other class declared below the target gets a forward declaration.
						parent.addChange(new EnsureForwardChange(targetClass, (SciClass) elem));
					}
				}
			}
		}
		/// 
		///		 * The source class of the refactoring.
		///		 
		///		 
		private SciClass source;
		/// 
		///		 * The target class of the refactoring.
		///		 
		///		 
		private SciClass target;
		/// 
		///		 * The memeber of the refactoring.
		///		 
		///		 
		private SciMember toMove;
		/// 
		///		 * Constructor of the class.
		///		 
		///		 * @param toMove the sci element representing the sci member.
		///		 * @param destination the sci element representing the class.
		///		 
		///		 
		public LocalContextChangeConflict(SciMember toMove, SciClass destination) 
		{
			this.toMove = toMove;
			this.source = toMove.getContainingClass();
			this.target = destination;
		}

		/// 
		///		 * Gets the language of the analysis
		///		 
		///		 * @return language of analysis
		///		 
		///		 
		public  /*protected*/ override System.String getLanguage()
		{
			if (target != null)
			{
				// The source class language is compared, not the member's own language.
				System.String lang = source.getLanguage();
				if (System.String.Equals(lang, target.getLanguage()))
				{
					return lang;
				}
			}
			return null;
		}
		/// 
		///		 * @see
		///		 * com.elrevia.refactoring.plugins.conflicts.StandardMultiLanguageConflict#analyzeConflictDelphi()
		///		 
		///		 
		protected internal/*protected*/ override void analyzeConflictDelphi()
		{
			// First I need to check if this is a move between source files.
			System.String sourceFile = source.getContainingFile().getQualifiedName();

			// If the two classes are in the same file I only check references
			// from the source position on because the target is already defined.
			if (System.String.Equals(sourceFile, target.getContainingFile().getQualifiedName()))
			{
				SciElement elementToVisit = toMove;
				int forward;
				// Kind 19 visits with false, all other kinds with true, as the second
				// visitReferences argument.
				if (toMove.getKind() == 19)
				{
					forward = 0;
				}
				else
				{
					forward = 1;
				}
				elementToVisit.visitReferences(new BelowOnlyDelphiVisitor(this, toMove, target), forward != 0);
			}
		}
		/// 
		///		 * @see
		///		 * com.elrevia.refactoring.plugins.conflicts.StandardMultiLanguageConflict#analyzeConflictCpp()
		///		 
		///		 
		protected internal/*protected*/ override void analyzeConflictCpp()
		{
		}
	}
}
