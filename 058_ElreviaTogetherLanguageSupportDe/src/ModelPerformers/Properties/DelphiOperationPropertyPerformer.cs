using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.ModelPerformers.Properties;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties
{
    /// <summary>
    /// Operation property performer for Delphi.
    /// The subroutine property cannot be set on Delphi operations.
    /// </summary>
    public class DelphiOperationPropertyPerformer : Elrevia.Together.ModelPerformers.Properties.OperationPropertyPerformer
    {
        protected override bool CanSetValue(Element element, string propName, string propValue,
            Element template)
        {
            switch (propName)
            {
                // Always refused for operations, like delegates.
                case "$issubroutine":
                    //It's mandatory to remove this property from operations,
                    //that's why this modification from Object Pascal.
                    return false;
                default :
                    break;
            }

            return base.CanSetValue(element, propName, propValue, template);
        }

    }
}
