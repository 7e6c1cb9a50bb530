/*
 * Handles participant changes on dependency links. Removing a participant deletes the code element
 * that stores the link's properties, and replacing the Supplier retypes the Client field to the
 * new class. Links that SciUtils.IsAutoDependencyLink reports as automatic are left untouched:
 * removal reports success, while replacement and its check report false.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class DependencyLinkPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new DependencyLinkPerformer();
		}
	}

	public class DependencyLinkPerformer : BasicLinkPerformer
	{
		protected override bool DoDeleteParticipant(string sRole, Element objParticipant)
		{
			// The role and participant are ignored; removing either end removes the whole link
			// through TheLink.
			return RemoveDependencyLink(TheLink);
		}

		protected bool RemoveDependencyLink(Element objLink){
			bool result = true;
			if(SciUtils.IsAutoDependencyLink(objLink)){
				return result;
			}		
			// With no property store, nothing is deleted and true is returned; otherwise the
			// result is CanDelete, or false if Delete throws.
			Elrevia.SCI.SciElement propertyStore = SciUtils.FindDependencyLinkPropertyStorage(objLink);
			if(propertyStore != null){
				result = propertyStore.CanDelete();
				if(result){
					try{
						propertyStore.Delete();
					}catch{
						result = false;
					}
				}
			}
			return result;
		}

		protected override bool DoCanReplaceParticipant(string sRole, Element objOldParticipant, Element objNewParticipant)
		{
			bool result = false;
			if(SciUtils.IsAutoDependencyLink(TheLink)){
				return result;
			}
			result = base.DoCanReplaceParticipant(sRole, objOldParticipant, objNewParticipant);
			return result;
		}

		protected override bool DoReplaceParticipant(string sRole, Element objOldParticipant, Element objNewParticipant)
		{			
			bool result = false;
			if(SciUtils.IsAutoDependencyLink(TheLink)){
				return result;
			}
			// Only the Supplier role can be replaced; any other role returns false.
			if("Supplier".Equals(sRole)){
				// get client model
				Element objClient = SciUtils.FindModelParticipant(TheLink, "Client");
				if(objClient != null){
					SciField clientField =CMUtil.FindCodeElement(objClient) as SciField;
					if(clientField != null){
						// get supplier class
						SciClass supplierClass = CMUtil.FindCodeElement(objNewParticipant) as SciClass;
						if(supplierClass != null){
							//set type
							SciType sciType = clientField.Type;
							// For example, moving the supplier from class A to class B sets the
							// client field's type to reference B, but only if the type accepts B.
							if(sciType != null && sciType.CanSetReferencedElement(supplierClass)){
								sciType.ReferencedElement = supplierClass;
								result = true;
							}
						}
					}
				}
			}
			return result;
		}			
	}
}
