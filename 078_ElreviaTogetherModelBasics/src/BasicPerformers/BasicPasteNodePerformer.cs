/*
 * Decides whether a node or diagram element may be pasted into a container, with copy and move
 * sharing one check. The check first turns a reference collection target into its parent. It then
 * judges by the meta category of the element and the container. Finally it requires both sides to
 * agree on being in a design project and, if both are, on profile. Copy and Move stay abstract.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
  	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
  	using Elrevia.Together.OpenAPI3.Model.Elements;
  	using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
  	using Elrevia.Together.InternalAPI.Util;

  	public abstract class BasicPasteNodePerformer : BasicPasteElementPerformer
  	{
       
     		protected override bool CanCopy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
     		{
        		 return CheckBasePaste(element, container, template, true);
     		}

     		protected override bool CanMove(Element element, Entity container, Entity template)
     		{
         		return CheckBasePaste(element, container, template, false);
     		}

     		/// <summary>
     		/// Returns false when either the element or the container is null.
     		/// </summary>
     		private bool CheckBasePaste(Element element, Entity container, Entity template, bool copying)
     		{
			bool canPaste = false;      	

         		if (element != null && container != null)
         		{
             			// A ReferenceCollection target is replaced by its parent entity, so the
             			// checks below see the owning element.
             			if (container is ReferenceCollection)
             			{
                 			container = container.getParent();   
             			}	   				
             		
					MetaInfo mi = ModelAccess.getInstance().getMetaInfo( (element as PropertyMap).getPropertyValue("$registrationClass"));
					MetaInfo pmi = ModelAccess.getInstance().getMetaInfo( (container as PropertyMap).getPropertyValue("$registrationClass"));
             			
					// A diagram is never accepted into another diagram.
					if ("Category_Diagram" == mi.TheMetaCategory && "Category_Diagram" == pmi.TheMetaCategory)
					{
						//if  paste a diagram into another diagram                             
					    	canPaste = false;
					}
					else
					{
						// A diagram goes only into a Project or Package metaclass; a node asks the
						// container whether it can create a child of that registration class; any
						// other category stays false.
						switch (mi.TheMetaCategory)
		 				{
		    					case "Category_Diagram":
		    						canPaste = ("Project" == pmi.TheMetaclass ||  "Package" == pmi.TheMetaclass);
		    						break;
		    					case "Category_Node":
		    						canPaste = container.canCreateChildEntity(mi.TheRegistrationClass, template);
		    						break;
		 				}
					}
				
					if (canPaste)
					{
						//design entities cannot exist in non-design entities and vice-versa                         
						bool pasteIsDM = ProjectUtils.IsDesignProject(element);         
						bool containerIsDM = ProjectUtils.IsDesignProject(container) ;
						// Example: two design elements with the same profile pass and two with
						// different profiles fail; a design element into a non-design container
						// fails, as does the reverse.
						if(pasteIsDM && containerIsDM )
						{
							//if both are design entities, check if same profile                             
							string pasteProfileName = ProjectUtils.GetProfile(element);
							string containerProfileName = ProjectUtils.GetProfile(container);
							canPaste = pasteProfileName == containerProfileName;                     
						}
						else if( !pasteIsDM && !containerIsDM)
						{
							//if none is a design entity, ignore profile                             
							canPaste = true;                     
						}
						else
						{
							canPaste = false;                     
						}
					}
         		}

         		return canPaste;
     		}
   	}
}
