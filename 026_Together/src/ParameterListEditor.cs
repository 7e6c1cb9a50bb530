/*
 * A text input editor that also serves as its own validator for parameter lists, checked against
 * the language given at construction.
 */
using System;
using Elrevia.Together.InternalAPI.UI.Basics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

internal class ParameterListEditor : PropertyEditor, IPropertyValidator
{
   private String language;
   
   public ParameterListEditor(String id, String language)
      : base(id, PropertyEditorType.EDITOR_INPUT)
   {
      this.language = language;
   }

   public override IPropertyValidator Validator {
      get {
         // The editor validates its own input; CanSetValue below holds the rule.
         return this;
      }
   }

   public bool CanSetValue(String val)
   {
      // A value is accepted only if ParameterParserUtil verifies it for the stored language, using
      // the miscellaneous class member format.
      return (ParameterParserUtil.VerifyParameters(val, language, ClassDgrMemberFormat.MISCELLANEOUS_CLASS_MEMBERS, true));
   }

}
