/*
 * Applies to constraints whose parent is a state invariant, and builds a StateInvariantHeader from
 * that parent, which walks up to the owning lifeline to find the linked context element.
 */
using System;
using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	public class StateInvariantHeaderFactory : ConstraintEntityHeaderFactory 
    {
		private static readonly System.String[] theirAllowedMetaclasses = { Metaclass.STATE_INVARIANT };
		
		public override System.String[] getAllowedParentMetaclasses()
		{
			return theirAllowedMetaclasses;
		}

		public override Header createHeader(Entity constraint)
		{
			return new StateInvariantHeader(((Entity) ((Element) constraint).getParent()));
		}
	}
}
