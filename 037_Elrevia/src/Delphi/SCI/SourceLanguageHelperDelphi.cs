/*
 * Delphi implementation of the language helper interface. Most members return null, false or a
 * fixed value. MakeValidIdentifier forwards to the Delphi name policy, and GetAttributeSection
 * forwards to the anchor object.
 */
using System;
using System.Collections.Generic;

using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
    internal partial class SourceLanguageHelperDelphi : SciLanguageHelper
    {
        public Elrevia.SCI.SciType MakePointerType(Elrevia.SCI.SciType type)
        {
            return null;
        }
        public bool IsVoidType(string type)
        {
            // Pascal does not have a void type
            return false;
        }
        public bool IsPrimitiveType(string type)
        {
            return false;
        }
        bool SciLanguageHelper.IsPrimitiveType(Elrevia.SCI.SciType type)
        {
            return false;
        }

        public string GetShortClassName(string qualifiedName)
        {
            return null;
        }
        public string InqurePasteName(Elrevia.SCI.SciClass sciClass, Elrevia.SCI.SciMember sciMember)
        {
            return null;
        }
        /// <summary>
        /// The candidate is checked first, and invalid input gives null. A valid name that the
        /// scanner reports as a keyword gets a leading '&amp;'; other names, including ones already
        /// written with '&amp;', are returned unchanged.
        /// </summary>
        public string MakeValidIdentifier(string identifier)
        {
            if (LanguageNamesPolicyDelphi.IsValidIdentifier(identifier))
                return LanguageNamesPolicyDelphi.MakeValidIdentifier(identifier);

            return null;
        }

        public SciExpressionList GetConstructorInitializerList(SciMethod constructor)
        {
            return null;
        }
        public void PackageContextChanged(SciNamespace Package, string oldName)
        {
        }
        public void ProcessPackageRename(SciNamespace Package, string oldName)
        {
        }
        public string GetDefaultConstantOfType(string type)
        {
            return null;
        }

        // LANGUAGE PROPERTIES
        public string GetProperty(SciElement element, string key)
        {
            return null;
        }

        public string SetProperty(Elrevia.SCI.SciElement element, string key, string value)
        {
            return null;
        }

        public string GetPresentableLangaugeName()
        {
            return null;
        }

        /// <summary>
        /// Unlike MakeValidIdentifier, this does not consult the name policy and returns false for
        /// every name.
        /// </summary>
        public bool IsValidIdentifier(string name)
        {
            return false;
        }

        /// <summary>
        /// Adding sections is refused here and AddAttributeSection returns null; existing sections
        /// can only be read through GetAttributeSection.
        /// </summary>
        public bool CanAddAttributeSection(SciObject anchor, bool before)
        {
            return false;
        }

        public SciAttributeSection GetAttributeSection(SciObject anchor, bool before)
        {
            // Only a SourceObject anchor can give a section, which it chooses using before; any
            // other anchor yields null.
            if (anchor is SourceObject)
                return (anchor as SourceObject).GetAttributeSection(before);
            else
                return null;
        }

        public SciAttributeSection AddAttributeSection(SciObject anchor, bool before)
        {
            return null;
        }

        public System.Collections.IEnumerable AllFiles(Elrevia.SCI.SciMember sciMember)
        {
            return null;
        }
        System.Collections.IEnumerable SciLanguageHelper.AllFiles(Elrevia.SCI.SciClass sciClass)
        {
            return null;
        }

        public string ConvertMemberQualifiedNameToPresentableForm(string qualifiedName)
        {
            return null;
        }

        public string ConvertMemberSignatureToPresentableForm(string signature, SciClass containingClass)
        {
            return null;
        }

        public SciType MakeReferenceType(SciType type)
        {
            return null;
        }

        /// <summary>
        /// The argument is not inspected; every argument is reported as passed by value.
        /// </summary>
        public SciParameterPassingMode GetParameterPassingMode(SciExpression argument)
        {

            return SciParameterPassingMode.ByValue;
        }       

        public SciComment GetComment(SciObject obj, bool before)
        {
            return null;
        }

        public System.Collections.IEnumerable GetDirectiveList(SciScope scope)
        {

            return null;
        }

        public String GetDefaultObjectText(string key)
        {
            return null;
        }

    }
}
