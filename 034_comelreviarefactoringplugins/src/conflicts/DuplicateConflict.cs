using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.conflicts
{
	/// **
	/// * Conflict used to solve the duplicated method in destination Class.
	/// *
	/// * &lt;p&gt;
	/// * The problems that can arise are:
	/// * &lt;ul&gt;
	/// * &lt;li&gt;
	/// * Destination Class already contains an method with the same signature.
	/// * &lt;/li&gt;
	/// * &lt;/ul&gt;
	/// *
	/// * @since Together4-VS
	/// */
	public class DuplicateConflict:StandardMultiLanguageConflict
	{
		/// 
		///		 * Target class where the statements will be moved.
		/// 
		///		 
		private SciClass target;
		
		/// 
		///		 * Member that will be moved with this refactoring.
		///		 
		///		 
		private SciMember toMove;
		
		/// 
		///		 * The constructor
		///		 
		///		 * @param toMove The Sci Member for move up or down
		///		 * @param destination Destination class of the Sci Member
		///		 
		///		 
		public DuplicateConflict(SciMember toMove, SciClass destination) 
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
			// A null target or a language mismatch between member and target yields null, which
			// skips every language-specific analysis.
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
			// Kinds 25, 26, 20 and 14 are compared by signature like the other languages; all
			// other kinds are compared by name only.
			int elementKind = toMove.getKind();
			if ((elementKind == 25) || (elementKind == 26) || (elementKind == 20) || (elementKind == 14))
			{
				// passes
				commonAnalyzeConflict();
			}
			else
			{
				// proper conflict analysis for each object type.
				System.String destClassName = target.getName();
				System.String memberName = toMove.getName();
				SciMemberEnumeration allMembers = target.members();
				// One problem is added for each member with the same name, so overloads in the
				// target can produce several FATAL problems.
				while (allMembers.hasMoreElements())
				{
					SciMember tmpMemb = allMembers.nextSciMember();
					//Test if it exist in the destination class definition
					if (System.String.Equals(tmpMemb.getName(), memberName))
					{
						this.addProblem(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("UpDown.duplicate.brief", memberName, destClassName), I18n.getInstance().loadString("UpDown.duplicate.full", memberName, destClassName)));
					}
				}
			}
		}

		/// 
		///		 * @see
		///		 * com.elrevia.refactoring.plugins.conflicts.StandardMultiLanguageConflict#analyzeConflictCS()
		///		 
		///		 
		protected internal/*protected*/ override void analyzeConflictCS()
		{
			commonAnalyzeConflict();
		}

		/// 
		///		 * @see
		///		 * com.elrevia.refactoring.plugins.conflicts.StandardMultiLanguageConflict#analyzeConflictCpp()
		///		 
		///		 
		protected internal/*protected*/ override void analyzeConflictCpp()
		{
			commonAnalyzeConflict();
		}

		/// 
		///		 * @see
		///		 * com.elrevia.refactoring.plugins.conflicts.StandardMultiLanguageConflict#analyzeConflictJava()
		///		 
		///		 
		protected internal/*protected*/ override void analyzeConflictJava()
		{
			commonAnalyzeConflict();
		}

		/// 
		///		 * @see
		///		 * com.elrevia.refactoring.plugins.conflicts.StandardMultiLanguageConflict#analyzeConflictVB()
		///		 
		///		 
		protected internal/*protected*/ override void analyzeConflictVB()
		{
			commonAnalyzeConflict();
		}
		/// 
		///		 * Commons analysis conflict.
		///		 
		///		 
		///		 
		protected internal/*protected*/ virtual void commonAnalyzeConflict()
		{
			// proper conflict analysis for each object type.
			System.String destClassName = target.getName();
			// Matching by full signature lets an overload with different parameters pass without a
			// problem.
			System.String memberSignature = toMove.getSignature();
			// Test if it exist in the destination class definition
			SciMember member = SciUtil.findMemberBySignature(target, memberSignature);
			// Any match is FATAL, because the moved member would collide with the existing one.
			if (member != null)
			{
				this.addProblem(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("UpDown.duplicate.brief", memberSignature, destClassName), I18n.getInstance().loadString("UpDown.duplicate.full", memberSignature, destClassName)));
			}
		}
	}
}
