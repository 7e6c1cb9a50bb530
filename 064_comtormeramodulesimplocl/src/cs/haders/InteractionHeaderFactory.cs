/*
 * Applies to constraints whose parent is an interaction, and builds an InteractionHeader from that
 * parent, so the context comes from the interaction's context link.
 */
using System;
using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	public class InteractionHeaderFactory : ConstraintEntityHeaderFactory, HeaderFactory
	{
		private static readonly System.String[] theirAllowedMetaclasses = { Metaclass.INTERACTION };
		
		public override System.String[] getAllowedParentMetaclasses()
		{
			return theirAllowedMetaclasses;
		}

		public override Header createHeader(Entity constraint)
		{
			return new InteractionHeader((Entity) ((Element) constraint).getParent());
		}
	}
}
