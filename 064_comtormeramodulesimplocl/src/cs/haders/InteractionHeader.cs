/*
 * Takes the context from the interaction's "SD20_Interaction_LinkToContext" child link; without
 * one, myContext stays null, isValid is false and getText returns empty text.
 */
using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	public class InteractionHeader : ElementWithContextHeader
	{
		private ContextElementHeader myContext;
		
		public InteractionHeader(Entity interaction)
		{
			Entity context = ElementWithContextHeader.getLinkedContext(interaction, "SD20_Interaction_LinkToContext");
			if (context != null)
			{
				this.myContext = new ContextElementHeader(context);
			}
		}
		
		public override ContextElementHeader getContextElementHeader()
		{
			return myContext;
		}
	}
}
