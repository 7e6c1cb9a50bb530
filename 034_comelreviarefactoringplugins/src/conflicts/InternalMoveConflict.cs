using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.conflicts
{
	/// **
	/// * Conflict used for internal move method in a class.
	/// * &lt;p&gt;
	/// * The problems that can arise are:
	/// * &lt;ul&gt;
	/// * &lt;li&gt;
	/// * due to a reference, the field to be moved has to have public visibility
	/// * &lt;/li&gt;
	/// * &lt;/ul&gt;
	/// *
	/// * @since Together4-VS
	/// */
	public class InternalMoveConflict:StandardMultiLanguageConflict
	{
		/// <summary>
		/// Thrown to abort the reference walk after the first hit; the caller catches it and
		/// nothing else sees it.
		/// </summary>
		[Serializable]private class StopException:System.Exception
		{
			/// 
			///			 * Class that contains this inner class.
			///			 
			///			 
			private InternalMoveConflict parent;
			/// 
			///			 * Constructor of the object.
			///			 *
			///			 * @param parent Class that contain this inner class
			///			 
			///			 
			public StopException(InternalMoveConflict parent) 
			{
				this.parent = parent;

				// The field is assigned before the check, so a null parent still throws, only
				// after assignment.
				if (parent == null)
				{
					throw new System.NullReferenceException();
				}
			}
		}

		[Serializable]private class FindFirstDelphiVisitor:SciReferenceVisitor
		{
			/// 
			///			 * Class that contains this visitor.
			///			 
			///			 
			private InternalMoveConflict parent;
			/// 
			///			 * Method required by SciVisitor interface to analyze the reference.
			///			 *
			///			 * @param ref reference to analyze
			///			 * @return
			///			 
			///			 
			public virtual System.Object visitReference(SciReference @ref)
			{
				// Only the first reference reaches here: one warning and the visibility changes
				// are registered, then the walk stops.
				parent.addProblem(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("Conflict.member.internal.move.brief", parent.toMove.getName()), I18n.getInstance().loadString("Conflict.member.internal.move.full", parent.toMove.getName(), parent.target.getName())));
				// Both the member in its current place and the member found by signature in the
				// target get visibility 0.
				parent.addChange(new VisibilityChange(parent.toMove, 0));
				parent.addChange(new VisibilityChange(parent.toMove.getSignature(), parent.target, 0));
				
				// Ends visitReferences at once so later references add no duplicate problems or
				// changes.
				throw new InternalMoveConflict.StopException(parent);
			}
			/// 
			///			 * Constructor of the object
			///			 *
			///			 * @param parent Class that contain this visitor.
			///			 
			///			 
			public FindFirstDelphiVisitor(InternalMoveConflict parent)
			{
				this.parent = parent;

				if (parent == null)
				{
					throw new System.NullReferenceException();
				}
			
			}
		}
		/// 
		///		 * The target class of the reference.
		///		 
		///		 
		private SciClass target;
		/// 
		///		 * The sci member that is reference.
		///		 
		///		 
		private SciMember toMove;
		/// 
		///		 * Constructor of the class.
		///		 
		///		 * @param toMove the sci element representing the sci member
		///		 * @param destination the sci element representing the class
		///		 
		///		 
		public InternalMoveConflict(SciMember toMove, SciClass destination) 
		{
			this.toMove = toMove;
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
			// Null when the target is missing or the languages differ, which disables the Delphi
			// analysis.
			if (target != null)
			{
				System.String lang = toMove.getLanguage();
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
			System.String sourceFileQualifiedName;
			// only is necessary in the next conditions:
			// * the member to move has private visibility
			if (toMove.hasProperty(3))
			{
				// * the move was between files
				sourceFileQualifiedName = toMove.getContainingFile().getQualifiedName();
				// Within one file the move needs no visibility change, so the walk runs only
				// across files.
				if (!System.String.Equals(sourceFileQualifiedName, target.getContainingFile().getQualifiedName()))
				{
					try
					{
						SciReferenceVisitor visitor = new FindFirstDelphiVisitor(this);
						// The visitor always throws on its first reference; the catch below is the
						// normal exit when any reference exists.
						toMove.getContainingFile().visitReferences(visitor, toMove);
					}
					catch (InternalMoveConflict.StopException)
					{
						// the first reference has already been handled
					}
				}
			}
		}
	}
}
