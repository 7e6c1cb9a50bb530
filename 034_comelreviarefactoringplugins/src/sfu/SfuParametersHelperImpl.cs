/*
 * Tells which search options apply to the elements in an SfuParameters, by testing their numeric
 * kinds and, for members, the kind of their containing class. Each query walks
 * parameters.getElements() afresh. With no elements, every query except isUsagesEnabled returns
 * false.
 */
namespace com.elrevia.refactoring.plugins.sfu
{
	using com.elrevia.refactoring.service.sfu;
	using com.elrevia.tg.sci;
	using com.elrevia.tg.sci.enums;
	
	public class SfuParametersHelperImpl:SfuParametersHelper
	{
		private SfuParameters parameters;
		
		public SfuParametersHelperImpl(SfuParameters parameters)
		{
			this.parameters = parameters;
		}
		
		public virtual bool isUsagesEnabled()
		{
			return true;
		}
		
		public virtual bool isMembersEnabled()
		{
			return containsKinds(new int[]{1, 3, 4, 2, 27});
		}
		
		public virtual bool isDerivedEnabled()
		{
			return containsKinds(new int[]{1, 3, 21});
		}
		
		public virtual bool isOverridingEnabled()
		{
			// Only the first element whose kind is 20, 14, 26 or 15 decides: false if it is a
			// member of a class of kind 2, true otherwise; later elements are not examined.
			SciElementEnumeration it = parameters.getElements();
			while (it.hasMoreElements())
			{
				SciElement element = it.nextSciElement();
				int kind = element.getKind();
				if (kind != 20 && kind != 14 && kind != 26 && kind != 15)
				{
					continue;
				}
				if (element is SciMember && ((SciElement) ((SciMember) element).getContainingClass()).getKind() == 2)
				{
					return false;
				}
				return true;
			}
			return false;
		}
		
		public virtual bool isImplementingEnabled()
		{
			// True as soon as any element has kind 3, or is a member whose containing class has
			// kind 3.
			SciElementEnumeration it = parameters.getElements();
			while (it.hasMoreElements())
			{
				SciElement element = it.nextSciElement();
				int kind = element.getKind();
				if (kind == 3)
				{
					return true;
				}
				if (element is SciMember && ((SciElement) ((SciMember) element).getContainingClass()).getKind() == 3)
				{
					return true;
				}
			}
			return false;
		}
		
		public virtual bool isImportsEnabled()
		{
			return containsKinds(new int[]{1, 3, 4, 2, 27, 21});
		}
		
		public virtual bool isSkipSelfEnabled()
		{
			// True when at least one element is not a SciVariable; false for an empty set or for
			// variables only.
			SciElementEnumeration it = parameters.getElements();
			while (it.hasMoreElements())
			{
				if (!(it.nextSciElement() is SciVariable))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Same test as containsKinds, for a single kind.
		/// </summary>
		private bool containsKind(int kind)
		{
			SciElementEnumeration it = parameters.getElements();
			while (it.hasMoreElements())
			{
				if (it.nextSciElement().getKind() == kind)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// True if any element's kind equals any entry of kinds, e.g. kinds {1, 3, 21} with an
		/// element of kind 21 match on the inner loop's third pass.
		/// </summary>
		private bool containsKinds(int[] kinds)
		{
			SciElementEnumeration it = parameters.getElements();
			while (it.hasMoreElements())
			{
				int kind = it.nextSciElement().getKind();
				for (int i = 0; i < kinds.Length; i++)
				{
					if (kind == kinds[i])
					{
						return true;
					}
				}
			}
			return false;
		}
	} //end SfuParametersHelperImpl
} //end com.elrevia.refactoring.plugins.sfu
