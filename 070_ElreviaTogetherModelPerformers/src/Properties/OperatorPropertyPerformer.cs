/*
 * Exposes an operator's properties by reusing OperationPropertyPerformer, with a fixed list of
 * supported names and an adjusted $name. The name list is built once in the static constructor and
 * joined with the element's tag property names on each request.
 */
using System;
using System.Collections;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelPerformers.Properties
{
    public class OperatorPropertyPerformer : OperationPropertyPerformer
    {
        private static Hashset _hs;

        static OperatorPropertyPerformer()
        {
            _hs = new Hashset();

            _hs.Add("Alias");
            _hs.Add("@Associates");
            _hs.Add("$Body");
            _hs.Add("@docComment");
            _hs.Add("$Extern");
            _hs.Add("$language");
            _hs.Add("$name");
            _hs.Add("$Params");
            _hs.Add("$ReadOnly");
            _hs.Add("$ReturnTypeName");
            _hs.Add("$shortType");
            _hs.Add("@stereotype");
            _hs.Add("$typeName");
            _hs.Add("$TypeRefElement");
            _hs.Add("@Static");
            _hs.Add("@visibility");
            _hs.Add("$attributesectionText");
            _hs.Add("@Since");
        }

        /// <summary>
        /// Only $name is altered: every '@' in the base value becomes a space, so "a@b" is returned
        /// as "a b". Other properties and a null name pass through unchanged.
        /// </summary>
        protected override string GetValue(Element element, string propName)
        {
            string value = base.GetValue(element, propName);
            switch (propName)
            {
                case "$name":
                    if (value != null && value.IndexOf('@')!=-1)
                    {
                        value = value.Replace('@',' ');
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// A fresh set is built on each call, so the shared static set is never extended with one
        /// element's tag names.
        /// </summary>
        protected override ICollection PropertyNames(Element element)
        {
            Hashset hs = new Hashset();
            hs.AddRange(_hs);
            hs.AddRange(getTagPropertyNames(element));
            return hs;
        }
    }
}
