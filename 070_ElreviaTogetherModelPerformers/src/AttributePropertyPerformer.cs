/*
 * Maps the model properties of an attribute onto the SciField found for it. These cover the Const,
 * ReadOnly, Static and New flags, visibility, name, type text, initial value expression, the
 * referenced type element, and three doc comment properties. Values travel as strings through
 * PropConverter in both directions. DoCanSetValue holds the validation for several names that
 * DoSetValue then assigns directly, so the two switch over matching names. All three methods
 * swallow exceptions, so a missing field or a failing call gives null or false.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
    public class AttributePropertyPerformer : SciPropertyPerformer
    {
        public AttributePropertyPerformer() : base()
        {
        }

        #region Override methods from SciPropertyPerformer

        protected override String DoGetValue(Element objElement, String sPropertyName)
        {
            // Returns null for unknown names, and also when no SciField is found, because the
            // first dereference throws and that exception is swallowed.
            string value = null;
            SciField field = CMUtil.FindCodeElement(objElement) as SciField;
            try
            {
                switch (sPropertyName)
                {
                    case "Const":
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Bool2Str(field.SciProperties[SciProperty.Const]);
                        break;
                    case "$name":
                        value = field.Name;
                        break;
                    case "ReadOnlyModifier":
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Bool2Str(field.SciProperties[SciProperty.ReadOnly]);
                        break;
                    case "Static":
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Bool2Str(field.SciProperties[SciProperty.Static]);
                        break;
                    case "New":
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Bool2Str(field.SciProperties[SciProperty.New]);
                        break;
                    case "TypeName":
                        // TypeName uses the type's canonical text and $shortType its plain text;
                        // only $shortType checks for a missing type first.
                        value = field.Type.GetCanonicalText();
                        break;
                    case "$shortType":
                        if (field.Type == null)
                        {
                            break;
                        }
                        value = field.Type.GetText();
                        break;
                    case "Visibility":
						value = Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Access2Str(SciUtils.GetSciElementAccess(field));
                        break;
                    case "InitialValue":
						if (field.InitialValue == null)
						{
							break;
						}
						value = field.InitialValue.GetText();
                        break;
                    case "Alias":
                    case "@stereotype":
					case "Associates":
						// These are read from the field's doc comment properties under the bare
						// name, without the "link_" prefix that association links use.
						value = SciUtils.GetDocCommentProperty(field, sPropertyName);
						break;
					case "TypeRefElement":
						// Returns the ID of the model element for the field's referenced type as
						// text, or "-1" when that code element has no model element.
						Element typeElement = CMUtil.FindModelElement(((SciReference)field.Type).ReferencedElement);
						if (typeElement != null)
						{
							value = typeElement.getUniqueName().getID().ToString();
						}
						else
						{
							value = "-1";
						}
                        break;

                    case "Body":
                        value = field.GetText();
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
            // Unknown names, the doc comment ones included, are allowed. Any exception, such as
            // one from a missing field, turns into false.
            bool bRetVal = false;
            SciField field = CMUtil.FindCodeElement(objElement) as SciField;
            try
            {
                switch (sPropertyName)
                {
                    case "Visibility":
                        bRetVal = SciUtils.CanSetSciElementAccess(field, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Access(sPropValue));
						bRetVal = true;
						break;
					case "Static":
						bRetVal = SciUtils.CanSetSciProperty(field, SciProperty.Static, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(sPropValue));
                        break;
                    case "Const":
						bRetVal = SciUtils.CanSetSciProperty(field, SciProperty.Const, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(sPropValue));
                        break;
                    case "New":
						bRetVal = SciUtils.CanSetSciProperty(field, SciProperty.New, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(sPropValue));
                        break;
                    case "ReadOnlyModifier":
						bRetVal = SciUtils.CanSetSciProperty(field, SciProperty.ReadOnly, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(sPropValue));
                        break;
                    case "InitialValue":
                        // The text is parsed into an expression through the field's generic
                        // factory, and the field is asked whether it would accept that expression.
                        SciExpression theExpression = SciUtils.GetSciGenericFactory(field).NewExpression(sPropValue);
                        bRetVal = field.CanSetInitialValue(theExpression);
                        break;
                    case "$name":
						bRetVal = field.CanSetName(sPropValue);
                        break;
                    case "TypeName":
                    case "$shortType":
						bRetVal = field.Type.CanSetText(sPropValue);
                        break;
                    case "TypeRefElement":
						// Text that is not an integer leaves id at -1, so it is refused.
						// Otherwise, for example "12", element 12 is looked up, and only a code
						// counterpart that is a SciType can become the referenced type.
						int id = -1;
						try
						{
							id = Convert.ToInt32(sPropValue);
						}
						catch (FormatException)
						{
						}
						if (id >= 0)
						{
							Element refElement = ModelAccess.getInstance().findElement(id);
							if (refElement != null)
							{
								SciElement refSciElement = CMUtil.FindCodeElement(refElement);
								if (refSciElement != null && refSciElement is SciType)
								{
									bRetVal = ((SCI.SciReference)field.Type).CanSetReferencedElement(refSciElement);
								}
							}
						}
						break;
					default:
						bRetVal = true;
						break;
				}
			}
			catch (Exception)
			{
				bRetVal = false;
			}
			return bRetVal;
		}

		protected override bool DoSetValue(String sPropName, String sPropValue, Element objElement)
        {
			bool bRetVal = false;
			// The trimmed value is used for modifiers, visibility, doc comments and the initial
			// value; name, type text and the reference ID use the raw input.
			String value = (sPropValue == null ? null : sPropValue.Trim());
			SciField field = CMUtil.FindCodeElement(objElement) as SciField;
			try
			{
				switch (sPropName)
				{
					case "Visibility":
						bRetVal = SciUtils.SetSciElementAccess(field, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Access(value));
						break;
					case "Static":
						bRetVal = SciUtils.SetSciProperty(field, SciProperty.Static, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(value));
						break;
					case "Const":
						bRetVal = SciUtils.SetSciProperty(field, SciProperty.Const, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(value));
						break;
					case "New":
						bRetVal = SciUtils.SetSciProperty(field, SciProperty.New, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(value));
						break;
					case "ReadOnlyModifier":
						bRetVal = SciUtils.SetSciProperty(field, SciProperty.ReadOnly, Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(value));
						break;
					case "Alias":
					case "@stereotype":
					case "Associates":
						bRetVal = SciUtils.SetDocCommentProperty(field, sPropName, value);
						break;
					case "InitialValue":
						// The expression is assigned without the CanSetInitialValue call that
						// DoCanSetValue makes.
						SciExpression theExpression = SciUtils.GetSciGenericFactory(field).NewExpression(value);
						field.InitialValue = theExpression;
						bRetVal = true;
						break;
					case "$name":
						field.Name = sPropValue;
						bRetVal = true;
                        break;
					case "TypeName":
					case "$shortType":
						field.Type.SetText(sPropValue);
						bRetVal = true;
						break;
					case "TypeRefElement":
						// Returns true only when the reference is changed.
						int id = -1;
						// Parsing mirrors DoCanSetValue: non-numeric text keeps id at -1 and
						// leaves the reference unchanged.
						try
						{
							id = Convert.ToInt32(sPropValue);
						}
						catch (FormatException)
						{
						}
						if (id >= 0)
						{
							Element refElement = ModelAccess.getInstance().findElement(id);
							if (refElement != null)
							{
								SciElement refSciElement = CMUtil.FindCodeElement(refElement);
								if (refSciElement != null && refSciElement is SciType)
								{
									((SCI.SciReference)field.Type).ReferencedElement = refSciElement;
									bRetVal = true;
								}
							}
						}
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

        #endregion
    }
}
