using System;
//<if group="vdotnet">
//</if>
using com.ms.vjsharp.cor;
//<if group="vjcpp">
//</if>
//<if group="vgenjava">
using com.elrevia.tg.sci.enums;
//</if>
namespace com.elrevia.tg.sci {
    /// <param label="C#">
    /// These model parts characterize blocks of text in files for a given language. 
    /// The "model" text characterizes environment independent declaration units.
    /// The "import" model part characterizes import section of a file, it is used by c#, vb and could be used to describe "using xyz"
    /// kind of declarations by carrying a list of namespaces. It can be editable or not-editable.
    /// The "component" model part is used by IDL files, it stores declaration of the IDL (module) component.
    /// </param>
    [JavaInterface]
    [System.Obsolete(null, false)]
    public interface SciModelPart {
        // constant for "model" part, entire strcuce of classes declared in the file, must be editable
        public const string MODEL = "model";
        // constant for "import" part, entire import section of the file, must be non-editable
        public const string IMPORT = "import";
        // constant for "component" part, declaration of the IDL (module) component
        public const string COMPONENT = "component";
    }
}
