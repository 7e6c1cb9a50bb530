/*
 * Decides from the metaclass of the constraint's parent whether a header kind applies, and creates
 * that header. Subclasses replace only the allowed metaclasses and createHeader, reusing
 * isApplicable unchanged.
 */
using System;
using java.lang;
using com.tormera.modules.impl.ocl.cs.haders;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	public class ConstraintEntityHeaderFactory : HeaderFactory 
    {
		private static readonly System.String[] theirAllowedMetaclasses = { Metaclass.PACKAGE, Metaclass.PROJECT };

		public virtual bool isApplicable(Entity constraint)
		{
			if (constraint != null)
			{
				// A null constraint is never applicable; otherwise the parent's metaclass must
				// equal one allowed entry, here a package or a project.
				System.String metaclass = ((Element) ((Element) constraint).getParent()).getUniqueName().getMetaclass();
				System.String[] allowed = getAllowedParentMetaclasses();
				for (int i = 0; i < allowed.Length; i++)
				{
					if (System.String.Equals(metaclass, allowed[i]))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual Header createHeader(Entity constraint)
		{
			return new ConstraintEntityHeader(constraint);
		}

		public virtual System.String[] getAllowedParentMetaclasses()
		{
			return theirAllowedMetaclasses;
		}
	}
}
