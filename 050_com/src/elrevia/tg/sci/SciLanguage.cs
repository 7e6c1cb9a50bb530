//<if group="vdotnet">
//</if>
using com.ms.vjsharp.cor;
//<if group="vjcpp">
//</if>
//<if group="vgenjava">
using com.elrevia.tg.sci.enums;
//</if>
namespace com.elrevia.tg.sci {
/// <summary>
/// Language identifier strings. SciObject.getLanguage must return one of these values, so code
/// should compare against the constants rather than literal strings.
/// </summary>
[JavaInterface]
/// interface for all supported languages
public interface SciLanguage {
    // constant for "design" language
    public const string DESIGN = "design";
    // constant for "Java" language
    public const string JAVA = "java";
    // constant for "Cpp" language
    public const string CPP = "cpp";
    // constant for "COBOL" language
    public const string OCOBOL = "ocobol";
    // constant for "Delphi" language
    public const string DELPHI = "delphi";
    // constant for "Visual Basic" language
    public const string VBASIC = "vbasic";
    // constant for "IDL" language
    public const string IDL = "idl";
    // constant for "COMIDL" language
    public const string COMIDL = "comidl";
    // constant for "Cshar" language
    public const string CSHARP = "csharp";
    // constant for "Visual Basic .NET" language
    public const string VBNET = "vbnet";
    // constant for "MSIL" language
    public const string MSIL = "msil";
}
}
