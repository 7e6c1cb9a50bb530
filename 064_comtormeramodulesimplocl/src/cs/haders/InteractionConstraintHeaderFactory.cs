/*
 * Applies to constraints inside an interaction constraint and gives them a state invariant header,
 * so the context is the element linked from the lifeline found by walking up from that parent.
 */
using System;
using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	public class InteractionConstraintHeaderFactory : ConstraintEntityHeaderFactory 
    {
		private static readonly System.String[] theirAllowedMetaclasses = { Metaclass.INTERACTION_CONSTRAINT };
		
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
