/*
 * Converts and validates parameter-list strings between UML and language notation, picking a
 * converter by language key from two static tables that the static constructor fills. UML to
 * language has converters for "vbnet" and "csharp"; language to UML has them for "vbnet", "csharp"
 * and "msil".
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Config;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.InternalAPI.Util {
  public class ParameterParserUtil {
    private static Hashtable umlToLanguageConverters;
    private static Hashtable languageToUmlConverters;

    /// <summary>
    /// Regular expression fragments: the named group type matches dotted identifiers with optional
    /// rank suffixes holding only spaces and commas, in brackets for C# and parentheses for VB, and
    /// constant matches an optional equals sign followed by a value.
    /// </summary>
    public static string CS_TYPE;
    public static string VB_TYPE;
    public static string CONSTANT_EXPRESSION;
    public static string SPACES;

    static ParameterParserUtil() {
      umlToLanguageConverters = new Hashtable();
      languageToUmlConverters = new Hashtable();
      CS_TYPE = "(?<type>(([\\p{Ll}\\p{Lu}\\p{Lt}\\p{Lo}]+\\w*)(\\.[\\p{Ll}\\p{Lu}\\p{Lt}\\p{Lo}]+\\w*)*(\\[[\\s\\,]*\\])*))";
      VB_TYPE = "(?<type>(([\\p{Ll}\\p{Lu}\\p{Lt}\\p{Lo}]+\\w*)(\\.[\\p{Ll}\\p{Lu}\\p{Lt}\\p{Lo}]+\\w*)*(\\([\\s\\,]*\\))*))";
      CONSTANT_EXPRESSION = "(?<constant>(\\=\\s*\\S+[\\w\\s\\/\\*\\+\\-\\.]*)?)";
      SPACES = "\\s*";
      umlToLanguageConverters["vbnet"] = new VbParameterConverter();
      languageToUmlConverters["vbnet"] = new ConstantParameterConverter();
      umlToLanguageConverters["csharp"] = new CSharpParameterConverter();
      languageToUmlConverters["csharp"] = new ColonParameterConverter();
      languageToUmlConverters["msil"] = new ColonParameterConverter();
    }

    /// <summary>
    /// Returns null when no converter is registered; the Hashtable lookup matches the language key
    /// exactly, including case.
    /// </summary>
    public static string ConvertFromUmlToLanguage(string parameters, string language) {
      string result = null;
      IParameterConverter converter = umlToLanguageConverters[language] as IParameterConverter;
      if (converter != null) {
        result = converter.Convert(parameters);
      }
      return result;
    }

    public static string ConvertFromLanguageToUml(string parameters, string language) {
      string result = null;
      IParameterConverter converter = languageToUmlConverters[language] as IParameterConverter;
      if (converter != null) {
        result = converter.Convert(parameters);
      }
      return result;
    }

    /// <summary>
    /// Whitespace-only input, an unknown language or a format other than Language or UML counts as
    /// valid. Language format validates with the language-to-UML converter and UML format with the
    /// UML-to-language one, so "csharp" in UML format uses CSharpParameterConverter.
    /// </summary>
    public static bool VerifyParameters(string parameters, string language, ClassDgrMemberFormat format, bool showMessageBoxOnFault) {
      bool valid = true;
      if (parameters.Trim().Length > 0) {
        IParameterConverter converter = null;
        if (format == ClassDgrMemberFormat.Language) {
          converter = languageToUmlConverters[language] as IParameterConverter;
        } else if (format == ClassDgrMemberFormat.UML) {
          converter = umlToLanguageConverters[language] as IParameterConverter;
        }
        if (converter != null) {
          valid = converter.Validate(parameters);
        }
      }
      if (!valid) {
        // The dialog appears only when validation failed and the caller asked for it; the result
        // is returned either way.
        if (showMessageBoxOnFault) {
          string text = ResManager.CoreResourceProvider().GetString("InvalidParametersDlg.Text");
          string caption = ResManager.CoreResourceProvider().GetString("InvalidParametersDlg.Caption");
          MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
      return valid;
    }

    public ParameterParserUtil() {
    }
  }
}
