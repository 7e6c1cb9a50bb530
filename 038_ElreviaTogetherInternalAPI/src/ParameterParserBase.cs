using System;
using System.Text;
using System.Text.RegularExpressions;
using Elrevia.Together.InternalAPI.Util;

/// <summary>
/// interface defines the conversion method
/// </summary>
internal interface IParameterConverter
{
    /// <summary>
    /// convert the input parameters to a specified style
    /// </summary>
    /// <param name="parameters">input parameter string</param>
    /// <returns>string whose style conform to a specified style</returns>
    String Convert(string parameters);

    /// <summary>
    /// Validate wether the string is the input format
    /// </summary>
    /// <param name="parameters">input parameter string</param>
    /// <returns>true if the value is supported</returns>
    bool Validate(string parameters);
}

/// <summary>
/// base class for parameter converters
/// </summary>
internal abstract class ParameterConverterBase : IParameterConverter
{
    private Regex _regex;

    public ParameterConverterBase(Regex regex)
    {
        _regex = regex;
    }

    public ParameterConverterBase()
    {

    }

    protected Regex Pattern
    {
        get { return _regex; }
        set { _regex = value; }
    }

    /// <summary>
    /// Empty parts are skipped entirely, so no stray spaces are written. The trailing space is
    /// added only if the part does not already end with one.
    /// </summary>
    protected void AppendPart(StringBuilder sb, String parameters, Boolean addStartSpace, Boolean addEndSpace)
    {
        if (parameters.Length > 0)
        {
            if (addStartSpace)
            {
                sb.Append(" ");
            }

            sb.Append(parameters);

            if (addEndSpace)
            {
                if (!parameters.EndsWith(" "))
                {
                    sb.Append(" ");
                }
            }
        }
    }

    public static String CSharpTypePattern = ParameterParserUtil.CS_TYPE;

    public static String VbTypePattern = ParameterParserUtil.VB_TYPE;

    /// <summary>
    /// Attributes are C# style square-bracket groups and may repeat, as in "[In][Out]". They cannot
    /// be nested.
    /// </summary>
    public static String AttributesPattern = "(?<attributes>(\\[[^\\[\\]]+\\])*)";

    public static String ModifiersPattern = "(?<modifiers>(((byref|byval|optional|paramarray)\\s+)*))";

    /// <summary>
    /// Unlike ModifiersPattern, a modifier may end the text here, which allows a type-less VB
    /// parameter such as "x : ByVal".
    /// </summary>
    public static String VbModifiersPattern = "(?<modifiers>(((byref|byval|optional|paramarray)(\\s+|$))*))";

    /// <summary>
    /// C# allows at most one of ref, out or params.
    /// </summary>
    public static String CSharpModifiersPattern = "(?<modifiers>(((ref|out|params)\\s+)?))";

    public static String AngleAttributesPattern = "(?<attributes>(\\<[^\\<\\>]+\\>)*)";

    public static String IdentifierPattern = "(?<name>([\\p{Ll}\\p{Lu}\\p{Lt}\\p{Lo}]+\\w*))";

    /// <summary>
    /// Allows trailing empty parens after the name, as in the VB array form "arr()".
    /// </summary>
    public static String IdentifierWithParensPattern = "(?<name>([\\p{Ll}\\p{Lu}\\p{Lt}\\p{Lo}]+\\w*(\\(\\s*\\)\\s*)*))";

    public static String SpacesPattern = ParameterParserUtil.SPACES;

    public static String ConstantExpressionPattern = ParameterParserUtil.CONSTANT_EXPRESSION;

    /// <summary>
    /// Convert the input parameters to a specified style
    /// </summary>
    /// <param name="parameters">Parameter string</param>
    /// <returns>
    /// string whose style conform to a specified style
    /// </returns>
    public virtual String Convert(String parameters)
    {
        // Matches are joined with a single comma and no space, so "a:int, b:long" becomes "int
        // a,long b" in C# style.
        String ret = null;
        StringBuilder sb = new StringBuilder();
        Match m = this._regex.Match(parameters);
        while (m.Success)
        {
            this.AddMatch(sb, m);
            m = m.NextMatch();
            if (m.Success)
            {
                sb.Append(",");
            }
        }

        ret = sb.ToString();

        return ret;
    }

    /// <summary>
    /// append match to StringBuilder
    /// </summary>
    /// <param name="sb">StringBulder need to be appended</param>
    /// <param name="match">Match need to be appended to StringBuilder</param>
    protected abstract void AddMatch(StringBuilder sb, Match match);

    /// <summary>
    /// Validate Input parameter
    /// </summary>
    /// <param name="parameters">Value need to be validated</param>
    /// <returns>true if the value is supported</returns>
    public virtual bool Validate(String parameters)
    {
        bool ret = false;
        int length = 0;

        // Each match must end in a comma to continue; the first match without one stops the scan,
        // so later text is not counted toward length.
        for (Match m = this._regex.Match(parameters); m.Success; m = m.NextMatch())
        {
            length += m.Length;
            string r = parameters.Substring(0, length).Trim();

            if (!r.EndsWith(","))
            {
                break;
            }
        }

        // The list is valid only when matches cover the whole string. For "a:int, b:long" the two
        // matches add up to the full length; any stray character leaves a gap and gives false. An
        // empty string gives no match, so the length stays 0 and it is valid.
        ret = (parameters.Length == length);

        return ret;
    }
}
