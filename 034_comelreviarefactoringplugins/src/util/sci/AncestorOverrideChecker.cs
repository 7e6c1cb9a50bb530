using System;
using java.util;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci
{
	/// <summary>
	/// Class containing informations about overriding ancestor members of a given member.
	/// </summary>
	public class AncestorOverrideChecker
	{
		private  Set ancestors;
		private  Set ancestorOverrides;
		private  Set ancestorOverridesToCheck;
		private  Set ancestorOverridesFromOtherProjects;
		private  CheckerInfo info;

		private  com.elrevia.tg.sci.SciMember ancestorOverride;

		private  com.elrevia.tg.sci.SciMember member;
		
		public AncestorOverrideChecker(com.elrevia.tg.sci.SciMember member)
		{
			ancestors = new HashSet();
			ancestorOverrides = new HashSet();
			ancestorOverridesToCheck = new HashSet();
			ancestorOverridesFromOtherProjects = new HashSet();
			this.member = member;
		} //End of the constructor AncestorOverrideChecker(com.elrevia.tg.sci.SciMember)
		
		/// <summary>
		/// Gathers all overriding ancestor members of this checker's member instance
		/// and filles data structures with information about them.
		/// </summary>
		public virtual void gatherAncestorOverrides()
		{
			com.elrevia.tg.sci.SciObject objectOfMember = member;
			LanguageHelper helper = LanguageHelperAccess.getLanguageHelper(objectOfMember);
			// Members that cannot override leave every set empty and info null, so getInfo returns
			// a fresh empty CheckerInfo.
			if (helper.canOverride(member))
			{
				SciClass containingClass = member.getContainingClass();
				ancestorOverride = member;

				// The search starts from the member itself with a fresh visited set and full
				// inheritance, not implements only.
				gatherAncestorMembers(member.getSignature(), containingClass, new HashSet(), false);

				// This is the same set, not a copy; it is only read in the loop, and the removal
				// runs after iteration ends.
				Set ancestorOverridesCopy = ancestorOverrides;
				Iterator it = ancestorOverridesCopy.iterator();
				while (it.hasNext())
				{
					com.elrevia.tg.sci.SciMember memberTmp = (com.elrevia.tg.sci.SciMember) it.next();
					if(!member.getLanguage().Equals(memberTmp.getLanguage())){
						ancestorOverridesFromOtherProjects.add(memberTmp);
						}
				}
					
				// Members of other languages end up only in ancestorOverridesFromOtherProjects, so
				// the two sets never share a member.
				Util.removeAll(ancestorOverrides, ancestorOverridesFromOtherProjects);
				info = new CheckerInfo(ancestorOverrides,ancestorOverridesToCheck, ancestorOverridesFromOtherProjects);

			}
		
		} //End of the method gatherAncestorOverrides()
			
		/// <summary>
		/// Gathers all overriding ancestor members of the given member and fills the data structures with information.
		/// </summary>
		public virtual void gatherAncestorMembers(String sign, SciClass cls, Set processedClasses, bool implementsOnly)
		{
			SciInheritanceEnumeration inheritances = null;
			if (implementsOnly)
			{
				// A class with no implements list has nothing to search in implements-only mode.
				SciInheritanceList inheritanceList = cls.getImplementsList();
				if (inheritanceList == null)
					return;
				inheritances = inheritanceList.inheritances();
			}
			else
			{
				inheritances = cls.inheritances();
			}
			com.elrevia.tg.sci.SciMember savedOverride = ancestorOverride;
			// Each inheritance entry is followed at most once per search, since processedClasses
			// is shared down the recursion; this keeps diamond or cyclic hierarchies from being
			// walked twice.
			while (inheritances.hasMoreElements())
			{
				SciInheritance inh = inheritances.nextSciInheritance();
				SciElement referencedElement = inh.getReferencedElement();
				if (referencedElement is SciClass && !processedClasses.contains(referencedElement))
				{
					processedClasses.add(referencedElement);
					SciClass element = (SciClass) referencedElement;
	
					ancestors.add(element);
					com.elrevia.tg.sci.SciMember ancestorMember = com.elrevia.tg.sci.SciUtil.findMemberBySignature(element, sign);
									
					if (ancestorMember != null)
					{
						// A match written in another language does not replace ancestorOverride;
						// instead the last same-language override reached on this path is queued
						// in ancestorOverridesToCheck.
						if (!ancestorMember.getLanguage().Equals(ancestorOverride.getLanguage()))
						{
							if (!ancestorOverridesToCheck.contains(ancestorOverride))
								ancestorOverridesToCheck.add(ancestorOverride);
						}
						else
						{
							ancestorOverride = ancestorMember;
						}
						
						ancestorOverrides.add(ancestorMember);
					}

					// check if we are supposed to check further
					bool implementsOnlyNext = true;
					// Only the implemented types are searched further if the ancestor member
					// is from the same language and cannot be overridden.
					if (!implementsOnly
						&& (ancestorMember == null
						|| !ancestorMember.getLanguage().Equals(member.getLanguage())
						|| getLanguageHelper().canOverride(ancestorMember))
						)
					{
						implementsOnlyNext = false;
					}
					gatherAncestorMembers(sign, element, processedClasses, implementsOnlyNext);
					// Restore the override reached before this branch so a sibling inheritance
					// starts from the same point and not from a member found under another branch.
					ancestorOverride = savedOverride;
				}
			}
		} //End of the method gatherAncestorMembers(String,com.elrevia.tg.sci.SciClass,Set,bool)

		public virtual LanguageHelper getLanguageHelper()
		{
			com.elrevia.tg.sci.SciObject objectOfMember = member;
			LanguageHelper helper = LanguageHelperAccess.getLanguageHelper(objectOfMember);
			return helper;
		} //End of the method getLanguageHelper()
		
		/// <summary>
		/// Returns the member.
		/// </summary>
		public virtual com.elrevia.tg.sci.SciMember getMember()
		{
			return member;
		} //End of the method getMember()
		
		public virtual Set getAncestors()
		{
			return ancestors;
		} //End of the method getAncestors()
		
		public virtual Set getAncestorOverrides()
		{
			return ancestorOverrides;
		} //End of the method getAncestorOverrides()
		
		public virtual Set getAncestorOverridesToCheck()
		{
			return ancestorOverridesToCheck;
		} //End of the method getAncestorOverridesToCheck()
		
		public virtual Set getAncestorOverridesFromOtherProjects()
		{
			return ancestorOverridesFromOtherProjects;
		} //End of the method getAncestorOverridesFromOtherProjects()
		
		/// <summary>
		/// Returns the infoset.
		/// </summary>
		public virtual CheckerInfo getInfo()
		{
			// Before gatherAncestorOverrides has filled info, callers get empty sets instead of
			// null.
			if (info == null)
				return getDefaultInfo();
			return info;
		} //End of the method getInfo()
		
		/// <summary>
		/// Returns the default infoset.
		/// </summary>
		public static CheckerInfo getDefaultInfo()
		{
			return new CheckerInfo();
		} //End of the method getDefaultInfo()

		/// <summary>
		/// Some information on the overriding ancestor members of a given member.
		/// </summary>
		public class CheckerInfo 
		{
			private readonly Set empty;
			public  Set AncestorOverrides;
			public  Set AncestorOverridesToCheck;
			public  Set AncestorOverridesFromOtherProjects;
			
			public CheckerInfo()
			{
				// The no-argument form shares one empty set across all three fields.
				empty = new HashSet();
				AncestorOverrides = empty;
				AncestorOverridesToCheck = empty;
				AncestorOverridesFromOtherProjects = empty;
			} //End of the constructor CheckerInfo()

			/// <summary>
			/// The sets are stored as given, so later changes to the checker's sets show through
			/// here.
			/// </summary>
			public CheckerInfo(Set inner, Set border, Set outer)
			{
				empty = new HashSet();
				this.AncestorOverrides = inner;
				this.AncestorOverridesToCheck = border;
				this.AncestorOverridesFromOtherProjects = outer;
			} //End of the constructor CheckerInfo(Set,Set,Set)

		} //End of the inner class CheckerInfo
	} //End of the class AncestorOverrideChecker
} //End of the namespace com.elrevia.refactoring.plugins.util.sci
