using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Summary description for LinkTypePropertyPerformer.
	/// </summary>
	public class LinkTypePropertyPerformer : PropertyPerformer
	{
		/// <summary>
		/// Creates a new instance of <code>LinkTypePropertyPerformer</code>.
		/// </summary>
		public LinkTypePropertyPerformer()
			: base("@link")
		{ }

		/// <summary>
		/// This method is called by <code>GetProperty(..)</code>;
		/// it translates the UML property <code>@link</code>  of the diagram 
		/// element <code>element</code> into the property 
		/// of the underlying DesignModel element.
		/// 
		/// @param element the UML element
		/// @param propertyName if null - return all properties.
		/// 
		/// </summary>
		/// <seealso cref="LinkTypePropertyPerformer.SetValue">
		/// </seealso>
		protected override string GetValue(Element element, string propertyName)
		{

			// Maps two stored flags onto one property: both set gives aggregationByValue, only
			// @aggregation gives aggregation, anything else gives association. @composition set on
			// its own also reads as association.
			string result;
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
			bool isComposition =
				DMPerformerUtil.IsTrueValue(dsElement.getProperty("@composition"));

			bool isAggregation =
				DMPerformerUtil.IsTrueValue(dsElement.getProperty("@aggregation"));				
			
			if (isComposition && isAggregation)
				result = "aggregationByValue";
			else
				if (isAggregation)
				result = "aggregation";
			else
				result = "association";

			return result;
		}

		/// <summary>
		/// This method is called before the method SetValue, it checks
		/// the validity of the new value of the UML property   
		/// of the diagram (or model) element <code>element</code>; 
		/// if the checkup fails, the method SetValue will not be called.
		/// 
		/// @param element the UML element to be modified
		/// @param propertyName the name of the <code>UML property</code> of <code>element</code> 
		/// @param propValue the new value of the <code>UML property</code> of <code>element</code> 
		/// @param template a model element template -- an element isomorphic to <code>element</code> but is yet uncreated 
		/// @return the validity of the operation setProperty(...): 
		/// <code>true</code> if valid, <code>false</code> otherwise  
		/// 
		/// </summary>
		/// <seealso cref="LinkTypePropertyPerformer.SetValue">
		/// </seealso>
		protected override bool CanSetValue(Element element, string propertyName,
			string propValue, Element template)
		{
			bool result = false;
			if (base.CanSetValue(element, propertyName, propValue, template))
			{
				// Only these three exact, case-sensitive strings pass; SetValue relies on this
				// check and treats any other value as association.
				result = (propValue == "aggregationByValue")
					|| (propValue == "association")
					|| (propValue == "aggregation");
			}
			return result;
		}

		protected override Property SetValue(Element element,
			string propName, string propValue,	Element template)
		{
			// Each branch writes both flags, so the earlier state never survives. Null removes a
			// flag, which GetValue reads as false.
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element); ;
			if (propValue == "aggregationByValue")
			{
				dsElement.setProperty("@composition", System.Boolean.TrueString);
				dsElement.setProperty("@aggregation", System.Boolean.TrueString);
			}
			else
			{
				if (propValue == "aggregation")
				{
					dsElement.setProperty("@composition", null);
					dsElement.setProperty("@aggregation", System.Boolean.TrueString);
				}
				else
				{
					dsElement.setProperty("@composition", null);
					dsElement.setProperty("@aggregation", null);
				}
			}
			return new PropertyAdapter(propName, propValue, element);
		}
	}
}
