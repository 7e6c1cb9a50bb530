/*
 * Reads and writes the properties of an association link. Most of them are stored as doc comment
 * properties on the code element in the Client role, under the property name prefixed with
 * "link_". Name, Client and Supplier are read straight from the model and code elements, and
 * ReadOnly comes from the library check in the base class. The link kind and direction pass
 * through PropConverter on the way in and out, so the stored text and the values callers see are
 * different forms. Exceptions in get and set are swallowed, so failures show up as null or false.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Properties;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
    public class AssociationLinkPropertyPerformer : SciPropertyPerformer
    {
		#region Overriden methods from SciPropertyPerformer
		public AssociationLinkPropertyPerformer()
			: base()
		{
		}
	
        protected override string DoGetValue(Element objElement, string sPropertyName)
        {
			// Returns null for unknown names, when the needed participant is missing, and when any
			// step throws.
			string value = null;
			SciElement participant = null;
			try
			{
				switch (sPropertyName)
				{
					case "@directed":
						participant = SciUtils.FindCodeParticipant(objElement, "Client");
						if (participant != null)
						{
							value = SciUtils.GetDocCommentProperty(participant, "link_" + sPropertyName);
						}
						// A missing or blank stored direction falls back to AUTOMATIC before
						// conversion, so @directed yields a converted value even when nothing is
						// stored.
						if (value == null || value.Trim().Length == 0)
						{
							value = Elrevia.Together.OpenAPI3.Properties.PropertiesValue.LinkDirected.AUTOMATIC;
						}
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2LinkDirected(value);
						break;
					case "$name":
						value = objElement.getUniqueName().getName();
						break;
					case "Client":
						participant = SciUtils.FindCodeParticipant(objElement, "Client");
						if (participant == null)
						{
							break;
						}
						// When the Client participant is a member, the link's client is reported
						// as the class containing that member.
						if (participant is SciMember)
						{
							participant = ((SciMember)participant).ContainingClass;
						}
						value = participant.Name;
						break;
					case "Supplier":
						participant = SciUtils.FindCodeParticipant(objElement, "Supplier");
						if (participant == null)
						{
							break;
						}
						value = participant.Name;
						break;
					case "@label":
					case "@associationAsClass":
					case "@clientRole":
					case "@clientQualifier":
					case "@supplierRole":
					case "@supplierQualifier":
					case "@clientCardinality":
					case "@supplierCardinality":
						// These properties are returned exactly as stored; for example,
						// @clientRole reads the doc comment property "link_@clientRole".
						participant = SciUtils.FindCodeParticipant(objElement, "Client");
						if (participant == null)
						{
							break;
						}
						value = SciUtils.GetDocCommentProperty(participant, "link_" + sPropertyName);
						break;
					case "@link":
						participant = SciUtils.FindCodeParticipant(objElement, "Client");
						if (participant == null)
						{
							break;
						}
						value = SciUtils.GetDocCommentProperty(participant, "link_" + sPropertyName);
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2LinkType(value);
						break;
					case "@stereotype":
						participant = SciUtils.FindCodeParticipant(objElement, "Client");
						if (participant == null)
						{
							break;
						}
						value = SciUtils.GetDocCommentProperty(participant, "link_" + sPropertyName);
						break;
					case "ReadOnly":
						value = IsReadOnly(objElement).ToString();
						break;
					default:
						break;
				}
			}
			catch (Exception)
			{
			}
			return value;
        }

		protected override bool DoCanSetValue(string sPropertyName, String sPropValue, Element objElement)
		{
			// Only @link is restricted, and it refuses an empty or whitespace-only value; every
			// other name and value is accepted.
			bool bRetVal = true;
			// A null value counts as empty.
			int lth = (sPropValue == null) ? 0 : sPropValue.Trim().Length;
			if ("@link".Equals(sPropertyName))
			{
				bRetVal = (lth > 0);
			}
			return bRetVal;
		}

		protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement)
		{
			bool bRetVal = false;
			// Values are trimmed before storing; a null value stays null.
			String value = (sPropValue == null) ? null : sPropValue.Trim();
			// Without a Client code element there is nowhere to store values, so every property is
			// refused.
			SciElement participant = SciUtils.FindCodeParticipant(objElement, "Client");
			if (participant == null)
			{
				return bRetVal;
			}
			try
			{
				// $name, Client, Supplier and ReadOnly fall to default and are not written, which
				// returns false.
				switch (sPropName)
				{
					case "@directed":
						// Any value other than DIRECTED or UNDIRECTED, null included, is stored as
						// AUTOMATIC.
						if (!PropertiesValue.LinkDirected.DIRECTED.Equals(value) &&
							!PropertiesValue.LinkDirected.UNDIRECTED.Equals(value))
						{
							value = PropertiesValue.LinkDirected.AUTOMATIC;
						}
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().LinkDirected2Str(value);
						bRetVal = SciUtils.SetDocCommentProperty(participant, "link_" + sPropName, value);
						break;
					case "@label":
					case "@associationAsClass":
					case "@clientRole":
					case "@clientQualifier":
					case "@supplierRole":
					case "@supplierQualifier":
					case "@clientCardinality":
					case "@supplierCardinality":
						bRetVal = SciUtils.SetDocCommentProperty(participant, "link_" + sPropName, value);
						break;
					case "@link":
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().LinkType2Str(value);
						bRetVal = SciUtils.SetDocCommentProperty(participant, "link_" + sPropName, value);
						break;
					case "@stereotype":
						bRetVal = SciUtils.SetDocCommentProperty(participant, "link_" + sPropName, value);
						break;
					default:
						break;
				}
			}
			catch (Exception)
			{
			}
			return bRetVal;
		}

		protected override Property DoAddProperty(Element element, String propertyName, String propertyValue)
		{
			bool bSetProp = false;
			// The code element is looked up for the link element itself through CMUtil, not
			// through the Client role used by the getter and setter.
			SciElement participant = CMUtil.FindCodeElement(element);
			if (participant != null)
			{
				String sValue;
				switch (propertyName)
				{
					case "@link":
						sValue = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().LinkType2Str(propertyValue);
						bSetProp = SciUtils.AddDocCommentProperty(participant, "link_" + propertyName, sValue);
						break;
					case "@directed":
						sValue = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().LinkDirected2Str(propertyValue);
						bSetProp = SciUtils.AddDocCommentProperty(participant, "link_" + propertyName, sValue);
						break;
					default:
						bSetProp = SciUtils.AddDocCommentProperty(participant, "link_" + propertyName, propertyValue);
						break;
				}
			}
			if (!bSetProp)
			{
				return null;
			}
			// The adapter carries the unconverted value passed in, while the stored tag for @link
			// and @directed holds the converted text.
			return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propertyName, propertyValue, element);
		}

		#endregion

    }
}
