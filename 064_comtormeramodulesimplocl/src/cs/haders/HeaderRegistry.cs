/*
 * Lazily created single registry that picks the header for a constraint by asking its factories in
 * a fixed order.
 */
using System.Collections;
using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	public class HeaderRegistry 
    {
		private static HeaderRegistry theInstance;
		
		private java.util.Collection factories;

		public static HeaderRegistry getInstance()
		{
			if (theInstance == null)
			{
				theInstance = new HeaderRegistry();
			}
			return theInstance;
		}
		
		private HeaderRegistry()
		{
			// Order matters: the first factory whose isApplicable accepts the constraint decides
			// the header kind.
			factories = new java.util.ArrayList();
			factories.add(new StateInvariantHeaderFactory());
			factories.add(new InteractionHeaderFactory());
			factories.add(new ConstraintEntityHeaderFactory());
			factories.add(new InteractionConstraintHeaderFactory());
		}

		public virtual Header getValidHeader(Entity constraint)
		{
            // The header is returned without checking isValid; null means no factory applied.
            for (java.util.Iterator iterator = factories.iterator(); iterator.hasNext(); )
            {
                HeaderFactory factory = (HeaderFactory) iterator.next();
                if (factory.isApplicable(constraint))
                {
                    return factory.createHeader(constraint);
                }
            }
			return null;
		}
	}
}
