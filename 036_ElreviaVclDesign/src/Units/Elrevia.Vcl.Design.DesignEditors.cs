/*
 * Declares the public static hook for looking up a top-level component and the resource-key
 * constants for the class's messages. Each constant is a "unit:identifier" key marked with
 * TResourceKeyString rather than the message text itself, so the text is resolved by whatever
 * reads that attribute.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Units
{
    // Property and Component Editors and their Registration.
    public sealed partial class DesignEditors
    {
        public static TGetTopLevelComponentFunc GetTopLevelComponentFunc;

        [TResourceKeyString]
        public const string sClassNotApplicable = "Elrevia.Vcl.Design.DesignEditors:sClassNotApplicable";
        [TResourceKeyString]
        public const string sNotAvailable = "Elrevia.Vcl.Design.DesignEditors:sNotAvailable";
        [TResourceKeyString]
        public const string SOutOfRange = "Elrevia.Vcl.Design.DesignEditors:SOutOfRange";
        [TResourceKeyString]
        public const string sEditSubmenu = "Elrevia.Vcl.Design.DesignEditors:sEditSubmenu";
        [TResourceKeyString]
        public const string sControlSubmenu = "Elrevia.Vcl.Design.DesignEditors:sControlSubmenu";
    }
}
