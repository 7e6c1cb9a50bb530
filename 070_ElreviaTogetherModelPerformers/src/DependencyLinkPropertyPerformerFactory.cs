/*
 * Reads and writes dependency link properties. Links that are not automatic defer entirely to the
 * base link performer. Automatic links are read-only: only $name, Client and Supplier yield text
 * (the link's name or the participant code element's name), other names give an empty string, and
 * every set and set check returns false.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class DependencyLinkPropertyPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new DependencyLinkPropertyPerformer();
		}
	}

	public class DependencyLinkPropertyPerformer : DMLinkPropertyPerformer
	{
		protected override string DoGetValue(Element objElement, string sPropertyName)
		{
			string value = "";
			if(SciUtils.IsAutoDependencyLink(objElement)){
				Elrevia.SCI.SciElement sciElement = null;
				try{
					switch( sPropertyName ){
						case "$name":
							value =  objElement.getUniqueName().getName();
							break;
						case "Client":
							// A missing participant leaves the empty string.
							sciElement = SciUtils.FindCodeParticipant(objElement, "Client");
							if(sciElement == null){
								break;
							}
							value = sciElement.Name;
							break;
						case "Supplier":
							sciElement = SciUtils.FindCodeParticipant(objElement, "Supplier");
							if(sciElement != null){
								value = sciElement.Name;
							}
							break;
						default:
							break;
					}
				}catch(Exception){
				}
			}else{
				value = base.DoGetValue( objElement, sPropertyName );
			}
			return value;
		}

		protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
		{
			bool can = false;
			if(SciUtils.IsAutoDependencyLink(objElement)){
				return can;
			}
			can = base.DoCanSetValue(sPropertyName, sPropValue, objElement);
			return can;
		}

		protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement)		
		{
			bool can = false;
			if(SciUtils.IsAutoDependencyLink(objElement)){
				return can;
			}
			can = base.DoSetValue(sPropName, sPropValue, objElement);
			return can;
		}

		protected override bool DoHasProperty(string sPropName)
		{
			bool result = base.DoHasProperty(sPropName);
			// Label, role and stereotype properties that the base declares are hidden for
			// automatic links; the test uses PropertyOwner because no element is passed in.
			if(result == true){
				switch(sPropName){
					case "@label":
					case "@clientRole":
					case "@supplierRole":
					case "@stereotype":
						result = !SciUtils.IsAutoDependencyLink(PropertyOwner);
						break;
					default:
						break;
				}
			}
			return result;
		}	
	}
}
