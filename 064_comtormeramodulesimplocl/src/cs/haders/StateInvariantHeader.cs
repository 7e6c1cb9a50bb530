using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	/// <summary>
	/// Header for state invariants; it has no constructor here that sets myContext, so it stays
	/// null and the header invalid.
	/// </summary>
	public class StateInvariantHeader : ElementWithContextHeader
	{		
		private ContextElementHeader myContext;
		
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
