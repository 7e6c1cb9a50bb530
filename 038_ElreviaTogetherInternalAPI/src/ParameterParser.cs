using System;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Visual Basic standard Parameter parser with type
/// </summary>
class ConstantParameterConverter : ValidatingParameterConverterBase
{
    /// <summary>
    /// The type is optional here. ValidatingParameterConverterBase therefore rejects lists that mix
    /// typed and untyped parameters.
    /// </summary>
    static String param_VB_with_default_value =   ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.AngleAttributesPattern
                        + ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.ModifiersPattern
                        + ParameterConverterBase.IdentifierWithParensPattern
                        + ParameterConverterBase.SpacesPattern 
                        + "(as\\s+"
                        + ParameterConverterBase.VbTypePattern 
                        + ")?"
                        + ParameterConverterBase.SpacesPattern 
                        + ParameterConverterBase.ConstantExpressionPattern 
                        + ParameterConverterBase.SpacesPattern 
                        + "\\,?";

    public ConstantParameterConverter():base()
    {
        // VB keywords are case-insensitive, so the ByVal and As tokens match in any case.
        this.Pattern = new Regex(param_VB_with_default_value, RegexOptions.IgnoreCase);
    }   

    /// <summary>
    /// append match to StringBuilder
    /// </summary>
    /// <param name="sb">StringBulder need to be appended</param>
    /// <param name="match">Match need to be appended to StringBuilder</param>
    protected override void AddMatch(StringBuilder sb, Match match)
    {
        String attributes = match.Groups["attributes"].Value;
        String modifiers = match.Groups["modifiers"].Value;
        String name = match.Groups["name"].Value;
        String type = match.Groups["type"].Value;
        String value = match.Groups["constant"].Value;
        sb.Append(name);
        // The constant is placed right after the name, so "x As Integer = 5" becomes roughly "x =
        // 5 : Integer". Trailing space before the colon is added only when a constant exists.
        this.AppendPart(sb, value, true, true);
        sb.Append(":");
        this.AppendPart(sb, attributes, false, true);
        this.AppendPart(sb, modifiers, false, true);
        sb.Append(type);
        
    }
}

/// <summary>
/// Visual Basic stand Parameter parser without type
/// </summary>
class VbParameterConverter : ValidatingParameterConverterBase
{
    /// <summary>
    /// Reads the "name [constant] : [attributes] [modifiers] [type]" form that
    /// ConstantParameterConverter writes, and turns it back into VB syntax.
    /// </summary>
    static String param_VB_without_type =   ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.IdentifierWithParensPattern
                        + ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.ConstantExpressionPattern
                        + ParameterConverterBase.SpacesPattern
                        + ":"
                        + ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.AngleAttributesPattern
                        + ParameterConverterBase.SpacesPattern 
                        + ParameterConverterBase.VbModifiersPattern 
                        + ParameterConverterBase.SpacesPattern
                        + "(" 
                        + ParameterConverterBase.VbTypePattern 
                        + ")?"
                        + ParameterConverterBase.SpacesPattern
                        + "\\,?";

    public VbParameterConverter(): base()
    {
        this.Pattern = new Regex(param_VB_without_type, RegexOptions.IgnoreCase);
    }
    
    /// <summary>
    /// append match to StringBuilder
    /// </summary>
    /// <param name="sb">StringBulder need to be appended</param>
    /// <param name="match">Match need to be appended to StringBuilder</param>
    protected override void AddMatch(StringBuilder sb, Match match)
    {
        String attributes = match.Groups["attributes"].Value;
        String modifiers = match.Groups["modifiers"].Value;
        String name = match.Groups["name"].Value;
        String type = match.Groups["type"].Value;
        String value = match.Groups["constant"].Value;
        this.AppendPart(sb, attributes, false, true);
        this.AppendPart(sb, modifiers, false, true);
        sb.Append(name);

        // " As " is written only for a non-blank type, so untyped parameters come out as just the
        // name.
        if (type.Trim().Length > 0)
        {
            sb.Append(" As ");
            sb.Append(type);
        }

        // The constant goes last, after a leading space, matching the VB order "name As Type =
        // value".
        this.AppendPart(sb, value, true, false);
    }
}

/// <summary>
/// C# / java standard Parameter parser
/// </summary>
class CSharpParameterConverter : ParameterConverterBase
{   
    /// <summary>
    /// Parses "name : [attributes] [modifier] type" and rewrites it as C# "type name". There is no
    /// IgnoreCase, so ref, out and params must be lowercase.
    /// </summary>
    private static String param_CS_Type_First =  ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.IdentifierPattern
                        + ParameterConverterBase.SpacesPattern
                        +":"
                        + ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.AttributesPattern
                        + ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.CSharpModifiersPattern
                        + ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.CSharpTypePattern
                        + ParameterConverterBase.SpacesPattern                        
                        + "\\,?";

    public CSharpParameterConverter():base()
    {
        this.Pattern = new Regex(param_CS_Type_First);
    }

    /// <summary>
    /// append match to StringBuilder
    /// </summary>
    /// <param name="sb">StringBulder need to be appended</param>
    /// <param name="match">Match need to be appended to StringBuilder</param>
    protected override void AddMatch(StringBuilder sb, Match match)
    {
        String attributes = match.Groups["attributes"].Value;
        String modifiers = match.Groups["modifiers"].Value;
        String name = match.Groups["name"].Value;
        String type = match.Groups["type"].Value;
        this.AppendPart(sb, attributes, false, true);
        this.AppendPart(sb, modifiers, false, true);
        // The type gets a trailing space so it is separated from the name that follows.
        this.AppendPart(sb, type, false, true);
        sb.Append(name);
    }
}

/// <summary>
/// C# / java Parameter parser
/// </summary>
class ColonParameterConverter : ParameterConverterBase
{
    /// <summary>
    /// The type must be followed by at least one whitespace character before the name. Otherwise
    /// "intx" could not be split into type and name.
    /// </summary>
    private static String param_CS_Name_First =   ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.AttributesPattern
                        + ParameterConverterBase.SpacesPattern
                        + ParameterConverterBase.CSharpModifiersPattern
                        + ParameterConverterBase.CSharpTypePattern
                        + "\\s+"
                        + ParameterConverterBase.IdentifierPattern
                        + ParameterConverterBase.SpacesPattern
                        + "\\,?";

    public ColonParameterConverter():base()
    {
        this.Pattern = new Regex(param_CS_Name_First);        
    }

    /// <summary>
    /// append match to StringBuilder
    /// </summary>
    /// <param name="sb">StringBulder need to be appended</param>
    /// <param name="match">Match need to be appended to StringBuilder</param>
    protected override void AddMatch(StringBuilder sb, Match match)
    {
        String attributes = match.Groups["attributes"].Value;
        String modifiers = match.Groups["modifiers"].Value;
        String name = match.Groups["name"].Value;
        String type = match.Groups["type"].Value;
        // The output has no space around the colon, as in "x:ref int".
        sb.Append(name);
        sb.Append(":");
        this.AppendPart(sb, attributes, false, true);
        this.AppendPart(sb, modifiers, false, true);
        sb.Append(type);
    }
}

/// <summary>
/// base class for some parameter parser with type
/// </summary>
abstract class ValidatingParameterConverterBase : ParameterConverterBase
{
    protected ValidatingParameterConverterBase()
    {
    }

    /// <summary>
    /// validate the input if the value has a null type, 
    /// or all of parameters have no type value
    /// </summary>
    /// <param name="parameters">input parameter string</param>
    /// <returns>true if the value is supported</returns>
    public override bool Validate(String parameters)
    {
        bool returnFlag = false;
        // Typed counting is done only after the base check confirms the matches cover the whole
        // string.
        if (base.Validate(parameters))
        {
            int total = 0;
            int empty = 0;
            // The same regex is run a second time so that each match's type group can be counted.
            for (Match m = this.Pattern.Match(parameters); m.Success; m = m.NextMatch())
            {
                total += 1;
                if (m.Groups["type"].Value.Trim().Length == 0)
                {
                    empty += 1;
                }
            }
            // Accepts a list only when every parameter has a type or none does. For "a As Integer,
            // b" there are 2 matches with 1 empty type, so it is rejected.
            returnFlag = (empty == 0 || empty == total);
        }

        return returnFlag;
    }
}
