using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	/// <summary>
	/// Header for state invariants: the context is the type of the life line that owns the
	/// invariant, the element its "SD20_Lifeline_LinkToConnectableElement" child links to.
	/// </summary>
	public class StateInvariantHeader : ElementWithContextHeader
	{		
		private ContextElementHeader myContext;
		
		/// <summary>
		/// The owner, or one of its parents, is the life line. Without a life line or a type
		/// myContext stays null and the header is invalid.
		/// </summary>
		public StateInvariantHeader(Entity owner)
		{
			Entity lifeline = owner;
			while (lifeline != null && !System.String.Equals("SD20_Lifeline", ((Element) lifeline).getUniqueName().getMetaclass()))
			{
				lifeline = ((Element) lifeline).getParent();
			}
			Entity context = lifeline == null ? null : ElementWithContextHeader.getLinkedContext(lifeline, "SD20_Lifeline_LinkToConnectableElement");
			if (context != null)
			{
				this.myContext = new ContextElementHeader(context);
			}
		}
		
		public override ContextElementHeader getContextElementHeader()
		{
			return myContext;
		}
		
		public override string getNoContextMessage()
		{
			return "Unable to determine context of this expression. Use \"type\" property of the owninging life line to specify context.";
		}
	}
}
