using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class GeneralizationLinkDeletePerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new GeneralizationLinkDeletePerformer();
		}

	}

	/// <summary>
	/// ModelPerformer for Generalization Link deleting
	/// </summary>
	public class GeneralizationLinkDeletePerformer : SciDeletePerformer
	{
		/// <summary>
		/// Performer constructor.
		/// </summary>
		public GeneralizationLinkDeletePerformer()
		{
		}	


		/// <summary>
		/// Implementation of SciDeletePerformer template method
		/// </summary>
		/// <param name="objElement">the link in the model to check</param>
		/// <returns>always true</returns>
		protected override bool DoCanDelete(Element objElement) {         
			// Deletion is never refused here, and DoDelete reports whether the code change could
			// be made.
			bool result=true;
			return result;
		}

		/// <summary>
		/// Implementation of SciDeletePerformer template method - do the actual deletion 
		/// </summary>
		/// <param name="objElement">the link in the model to delete</param>
		/// <returns>true if the deletion was successful; false otherwise</returns>
		protected override bool DoDelete(Element objElement) {
			
			//try to delete the inheritance properties
		   SciClass inheritFrom = SciUtils.FindCodeParticipant(objElement, "Client") as SciClass;
		   SciClass inheritTo = SciUtils.FindCodeParticipant(objElement, "Supplier") as SciClass;
			// If either end is not a class in code, nothing changes and the delete still reports
			// success.
			bool result=true;
			if (inheritTo!=null && inheritFrom!=null){
			   System.Collections.IEnumerator list = inheritFrom.ExtendsList.Inheritences.GetEnumerator();
				while(list.MoveNext()){             
					SciInheritance inh=list.Current as SciInheritance;
					// Superclasses are matched by qualified name, and only the first match is
					// removed.
					if(  inh.ReferencedElement.QualifiedName.Equals(inheritTo.QualifiedName)  )
					{
						result = inh.CanDelete();
						if(!result){
							break;
						}
						// A failure during the delete gives false rather than passing the
						// exception on.
						try{
							inh.Delete();
						}catch{
							result = false;
						}
						break; 
					}
				 
				}
			}
			return result;
		}
	}
}
