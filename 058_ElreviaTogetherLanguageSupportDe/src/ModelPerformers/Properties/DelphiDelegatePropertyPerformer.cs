using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.ModelPerformers.Properties;

using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties
{
    /// <summary>
    /// Delegate property performer for Delphi.
    /// The subroutine property cannot be set on Delphi delegates.
    /// </summary>
    public class DelphiDelegatePropertyPerformer : DelegatePropertyPerformer
    {
        protected override bool CanSetValue(Element element, string propName, string propValue,
            Element template)
        {
            switch (propName)
            {
                // Always refused, whatever the base class would allow.
                case "$issubroutine":
                    //It's mandatory to remove this property from delegates,
                    //that's why this modification from Object Pascal.
                    return false;
                default :
                    break;
            }

            return base.CanSetValue(element, propName, propValue, template);
        }
    }
}
