/*
 * Checks whether a link entity may be pasted into a container, with copy and move sharing the same
 * check. The link's participants are resolved against the new parent, and a template naming the
 * new client and supplier is built. The container then decides whether it can create a child of
 * the link's registration class from that template. Copy and Move stay abstract. A private
 * ClipboardBuffer that records nothing is held in a static field shared by all instances, and the
 * participant lookup receives it whatever buffer the caller passed.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
 using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
 using Elrevia.Together.OpenAPI3.Model.Elements;
 using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
 using Elrevia.Together.OpenAPI3.Model.Utils;
 using Elrevia.Together.ModelBasics.DesignPerformers;
 
 public abstract class BasicPasteLinkPerformer : BasicPasteElementPerformer
  {
 	
    
     /// <summary>
     /// Every add or set on this buffer is discarded and every read returns 0 or -1, so the
     /// participant lookup sees an empty clipboard.
     /// </summary>
     private static IClipboardBuffer buffer = new ClipboardBuffer();

     protected override bool CanCopy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
     { 
	// The buffer argument is not passed on; checkPaste uses the static buffer.
	return checkPaste(element, container, template);
     } 

     protected override bool CanMove(Element element, Entity container, Entity template)
     {
	return checkPaste(element, container, template);
     }

     bool checkPaste(Element element, Entity container, Entity templ)
     {
	bool canPaste = false;  

     	// A null element, or one that is not a link, leaves canPaste false.
     	Entity link = ModelSearchHelper.GetEntity(element);

     	if (link != null && LinkHelper.IsLink(link))
     	{
     		// Both ids start at -1 and are filled through ref by the participant lookup.
     		int newClientId = -1;
     		int newSupplierId = -1;
     		
		int newParentId = container.getUniqueName().getID();
     	 
     		string registrationClass = link.getPropertyValue("$registrationClass");
     		
     		DMPerformerUtil.ResolveLinkParticipants( link, 
     							newParentId, 
     							ref newClientId,
     							ref newSupplierId, buffer ); 	  

		// GetTemplate is an overridable hook; by default it returns the caller's template
		// unchanged.
		Entity linkTemplate = this.GetTemplate(element, templ);	
	
		// If an id is not found, or the element found is not an Entity, the as cast hands null on
		// to the template builder.
		Entity newClient = ModelAccess.getInstance().findElement(newClientId) as Entity;
		Entity newSupplier = ModelAccess.getInstance().findElement(newSupplierId) as Entity;
		
		// The template goes in by ref, so CreateTemplateForLink may replace it before the
		// container check uses it.
		TemplateHelper.CreateTemplateForLink(ref linkTemplate, newClient, newSupplier);
		
     		canPaste = container.canCreateChildEntity(registrationClass, linkTemplate);
     	}

     	return canPaste;
     }
	
     protected virtual Entity GetTemplate(Element element, Entity template)
     {
	return template;
     }

     /// <summary>
     /// Overridable wrapper around DMPerformerUtil.ResolveLinkParticipants; checkPaste calls the
     /// utility directly rather than this method.
     /// </summary>
     protected  virtual void ResolveLinkParticipants(Entity oldChild, int newParentId, ref int newClientId, ref int newSupplierId, IClipboardBuffer buffer)
     {
     	DMPerformerUtil.ResolveLinkParticipants(oldChild, newParentId, ref newClientId, ref newSupplierId, buffer);	
     }

     /// <summary>
     /// Empty clipboard: writes are ignored, both counts are 0, and every id lookup returns -1.
     /// </summary>
     private class ClipboardBuffer : IClipboardBuffer
     {
       public void addOutgoingLink(int id)
       { }

       public void addShortcut(int id)
       { }

        public int OutgoingLinkCount
        {
	    get
	    {
	      return 0;
	    }
        }

        public int getOutgoingLinkAt(int index)
        {
	    return -1;
        }

        public int ShortcutCount
        {
	    get
	    {
	       return 0;
	    }
        }

        public int getShortcutAt(int index)
        {
	    return -1;
        }

        public void setCreatedId(int oldId, int newId)
        { }

        public int getCreatedId(int oldId)
        {
	    return -1;
        }

        public int getOriginId(int newId)
        {
	    return -1;
        }
      }
  }
}
