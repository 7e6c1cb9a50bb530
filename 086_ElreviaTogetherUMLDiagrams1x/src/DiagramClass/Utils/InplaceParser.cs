/*
 * Parses the text a user types in place for an operation's parameter list or for a class attribute
 * into read-only parameter and attribute objects. It also translates parameter direction words
 * between their localized display form and the internal "in", "out" and "inout" values.
 * ParseParameterString splits the list on commas and peels each piece from the right: default
 * value, then bracketed multiplicity, then type, leaving an optional direction word and a name.
 * NormalizeParameters reuses it to build a comma-separated type signature, and
 * ParseAttributeInplaceString follows the same order after first removing a braced constraint
 * list. Names go through ValidateName, non-empty types through ValidateType, and every syntax
 * problem is thrown as a ParseException with a localized message.
 */
using System.Collections;
using System.Text;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Utils
{
    public sealed class InplaceParser
    {
        /// <summary>
        /// Maps each localized direction word (the IN, OUT and INOUT values) to its internal form;
        /// filled once by the static constructor and read by DisplayToInternalDirection.
        /// </summary>
        public static Hashtable ourDisplay2InternalDirectionMap = new Hashtable();
        /// <summary>
        /// Reverse of the map above, keyed by the internal words and read by
        /// InternalToDisplayDirection.
        /// </summary>
        public static Hashtable ourInternal2DisplayDirectionMap = new Hashtable();

        /// <summary>
        /// Display words and constraint keywords come from the caller's resource provider, so what
        /// a user must type depends on the active resources.
        /// </summary>
        public static readonly string IN =
            ResManager.CallerResourceProvider().GetString("inplace.parameter.direction.in");
        public static readonly string OUT =
            ResManager.CallerResourceProvider().GetString("inplace.parameter.direction.out");
        public static readonly string INOUT =
            ResManager.CallerResourceProvider().GetString("inplace.parameter.direction.inout");
        /// <summary>
        /// REDEFINES and SUBSETS carry a trailing space because they are matched as a prefix
        /// followed by a property name; the other keywords must match a whole constraint.
        /// </summary>
        public static readonly string REDEFINES =
            ResManager.CallerResourceProvider().GetString("inplace.redefines") + " ";
        public static readonly string SUBSETS =
            ResManager.CallerResourceProvider().GetString("inplace.subsets") + " ";
        public static readonly string UNIQUE =
            ResManager.CallerResourceProvider().GetString("inplace.unique");
        public static readonly string READONLY =
            ResManager.CallerResourceProvider().GetString("inplace.readOnly");
        public static readonly string ORDERED =
            ResManager.CallerResourceProvider().GetString("inplace.ordered");
        public static readonly string UNION =
            ResManager.CallerResourceProvider().GetString("inplace.union");


        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private InplaceParser()
        {
        }


        /// <summary>
        /// Static field initializers run before this body, so IN, OUT and INOUT are already loaded
        /// when they are used as keys here.
        /// </summary>
        static InplaceParser()
        {
            ourDisplay2InternalDirectionMap[IN] = "in";
            ourDisplay2InternalDirectionMap[OUT] = "out";
            ourDisplay2InternalDirectionMap[INOUT] = "inout";

            ourInternal2DisplayDirectionMap["in"] = IN;
            ourInternal2DisplayDirectionMap["out"] = OUT;
            ourInternal2DisplayDirectionMap["inout"] = INOUT;
        }

        /// <summary>
        /// Returns the localized word for a known internal direction and passes any other string
        /// through unchanged.
        /// </summary>
        internal static string InternalToDisplayDirection(string internalDirectionKind)
        {
            if (ourInternal2DisplayDirectionMap.ContainsKey(internalDirectionKind))
            {
                return ourInternal2DisplayDirectionMap[internalDirectionKind] as string;
            }

            return internalDirectionKind;
        }

        /// <summary>
        /// Inverse lookup; ParseParameterString calls it only after checking that the token equals
        /// one of the three display words, so there it always finds a match.
        /// </summary>
        internal static string DisplayToInternalDirection(string displayDirectionKind)
        {
            if (ourDisplay2InternalDirectionMap.ContainsKey(displayDirectionKind))
            {
                return ourDisplay2InternalDirectionMap[displayDirectionKind] as string;
            }

            return displayDirectionKind;
        }

        /// <summary>
        /// Reduces a parameter list to its types joined by commas, e.g. "count : int [0..1] = 5,
        /// name : String" gives "int,String". A parameter without a type adds nothing but still
        /// adds its comma, and input that parses to no parameters gives an empty string. Parse
        /// errors propagate as ParseException.
        /// </summary>
        public static string NormalizeParameters(string paramString)
        {
            StringBuilder buf = new StringBuilder();
            IParameter[] ppList = ParseParameterString(paramString);
            for (int i = 0; i < ppList.Length; i++)
            {
                buf.Append(ppList[i].ParamType);
                buf.Append(",");
            }
            // Drops the comma appended after the last type; the check keeps Remove from running on
            // an empty buffer.
            if (buf.Length > 0)
            {
                buf.Remove(buf.Length - 1, 1);
            }
            return buf.ToString();
        }

        /// <summary>
        /// Returns an empty array for null or blank input. Each comma-separated piece has the form
        /// [direction] name : type [multiplicity] = default, and parts are stripped from the right
        /// in that order, so a comma inside a default value or multiplicity starts a new parameter.
        /// Trace: "count : int [0..1] = 5" yields default "5", then multiplicity "0..1", then type
        /// "int", leaving name "count" with no direction. Error messages carry the zero-based index
        /// of the failing piece.
        /// </summary>
        public static IParameter[] ParseParameterString(string paramString)
        {
            ArrayList parsedParams = new ArrayList();
            if (paramString != null && paramString.Trim().Length > 0)
            {
                string[] ppList = paramString.Split(",".ToCharArray());
                for (int i = 0; i < ppList.Length; i++)
                {
                    string type = null;
                    string multiplicity = null;
                    string defaultValue = null;
                    string name = null;
                    string directionKind = null;

                    //extract DEFAULT if any
                    int defaultStart = ppList[i].IndexOf("=");
                    // Only an '=' after the first character starts a default; the piece is cut
                    // before it whether or not any text follows it.
                    if (defaultStart > 0)
                    {
                        // An '=' as the last character leaves the default null rather than empty.
                        if (defaultStart < ppList[i].Length - 1)
                        {
                            defaultValue = ppList[i].Substring(defaultStart + 1).Trim();
                        }
                        ppList[i] = ppList[i].Substring(0, defaultStart);
                    }
                    //extract MULTIPLICITY if any
                    int multiplicityStart = ppList[i].IndexOf("[") + 1;
                    // multiplicityStart is the index just past the first '[', or 0 when there is
                    // none; the closing ']' is searched only when '[' is not the first character,
                    // and -1 stands for not searched.
                    int multiplicityEnd = multiplicityStart > 1 ? ppList[i].IndexOf("]", multiplicityStart) : -1;
                    // Any '[' without a later ']' is rejected, and so is a '[' in the first
                    // position, since its end stays -1.
                    if (multiplicityStart > 0 && multiplicityEnd < multiplicityStart)
                    {
                        throw new ParseException(ResManager.CallerResourceProvider().GetString("operation_parser.no_closing_bracket"));
                    }
                    // No '[' at all but some ']' is also rejected.
                    if (multiplicityStart == 0 && ppList[i].IndexOf("]", multiplicityStart) > -1)
                    {
                        throw new ParseException(ResManager.CallerResourceProvider().GetString("operation_parser.no_starting_bracket"));
                    }
                    // E.g. "x[0..*]" gives start 2 and end 6, so the multiplicity is "0..*" and
                    // the piece becomes "x"; any text after ']' is dropped along with it.
                    if (multiplicityStart > 1 && multiplicityEnd > 0)
                    {
                        multiplicity = ppList[i].Substring(multiplicityStart, multiplicityEnd - multiplicityStart).Trim();
                        ppList[i] = ppList[i].Substring(0, multiplicityStart - 1);
                    }
                    //extract TYPE if any
                    defaultStart = ppList[i].IndexOf(":");
                    // defaultStart is reused to hold the ':' position; as with the default, a
                    // leading ':' is ignored and a trailing one leaves the type null.
                    if (defaultStart > 0)
                    {
                        if (defaultStart < ppList[i].Length - 1)
                        {
                            type = ppList[i].Substring(defaultStart + 1).Trim();
                        }
                        ppList[i] = ppList[i].Substring(0, defaultStart);
                    }

                    //extract MODIFIER and NAME - no full-qualified names are allowed

                    ppList[i] = ppList[i].Trim();
                    // Splitting on every single space means the trimmed rest must be one token (a
                    // name) or exactly two (direction and name); more tokens, including the empty
                    // ones produced by doubled spaces, raise the extra-modifier error.
                    string[] modNames = ppList[i].Split(" ".ToCharArray());

                    string message;

                    if (modNames.Length == 0)
                    {
                        throw new ParseException(FormatResource("parameter.parse.error.format.empty_name", i));
                    }
                    else if (modNames.Length == 1)
                    {
                        name = modNames[0].Trim();
                    }
                    else if (modNames.Length == 2)
                    {
                        name = modNames[1].Trim();
                        // The token is lowercased and compared with the display words as they
                        // stand, then mapped to the internal word; a lone name leaves the
                        // direction null.
                        modNames[0] = modNames[0].Trim().ToLower();
                        if (modNames[0] != IN && modNames[0] != OUT && modNames[0] != INOUT)
                        {
                            throw new ParseException(FormatResource("parameter.parse.error.format.invalid_direction_kind", modNames[0], i));
                        }
                        directionKind = DisplayToInternalDirection(modNames[0]);
                    }
                    else
                    {
                        throw new ParseException(FormatResource("parameter.parse.error.format.extra_modifier_was_found", i));
                    }
                    // Name checks run before type checks, so a piece with both problems reports
                    // only the name.
                    if (!ValidateName(name, out message))
                    {
                        throw new ParseException(FormatResourceWithMessage("parameter.parse.error.format.invalid_name", message, i));
                    }
                    // An absent or blank type is allowed; only a non-blank type is validated.
                    if (type != null && type.Trim().Length > 0 && !ValidateType(type, out message))
                    {
                        throw new ParseException(FormatResourceWithMessage("parameter.parse.error.format.invalid_type", message, i, type));
                    }
                    //create a new Param object and add it to the methods parameter list
                    parsedParams.Add(new Parameter(name, type, defaultValue, multiplicity, directionKind));
                }
            }
            // The result keeps the order of the pieces in the input.
            return (IParameter[])parsedParams.ToArray(typeof(IParameter));
        }

        /// <summary>
        /// Parses [/]name : type [multiplicity] = default {constraints}. The braced constraints are
        /// removed first, then default, multiplicity and type are stripped from the right as for
        /// parameters, and a leading '/' marks the attribute derived. Name errors are thrown with
        /// the bare validation message, type errors inside a localized sentence.
        /// </summary>
        public static IAttribute ParseAttributeInplaceString(string inplaceString)
        {
            Attribute res = new Attribute();

            //Handle constraints
            int constraintStart = inplaceString.IndexOf("{") + 1;
            // As with brackets, '{' must not be the first character, and '}' is searched only
            // after it.
            int constraintEnd = constraintStart > 1 ? inplaceString.IndexOf("}", constraintStart) : -1;

            // A constraint block that lacks '}' or starts the string is not an error: it stays in
            // place as part of the remaining text. When found, everything from '{' on, including
            // any text after '}', is cut off.
            if (constraintStart > 1 && constraintEnd > 0)
            {
                string constraintString = inplaceString.Substring(constraintStart, constraintEnd - constraintStart).Trim();

                inplaceString = inplaceString.Substring(0, constraintStart - 1);

                // The lowercased copy is used to match keywords and the raw copy supplies the
                // redefined or subsetted property name in its original case; both splits produce
                // pieces at the same indexes.
                string[] constraints = constraintString.ToLower().Split(",".ToCharArray());
                string[] rawConstraints = constraintString.Split(",".ToCharArray());

                for (int i = 0; i < constraints.Length; i++)
                {
                    constraints[i] = constraints[i].Trim();

                    // Each redefines entry is added to the list, so several can be given; a later
                    // subsets entry replaces an earlier one, and constraints matching no keyword
                    // are ignored.
                    if (constraints[i].StartsWith(REDEFINES))
                    {
                        res.AddRedefines(rawConstraints[i].Substring(REDEFINES.Length).Trim());
                    }
                    else if (constraints[i].StartsWith(SUBSETS))
                    {
                        res.Subsets = rawConstraints[i].Substring(SUBSETS.Length).Trim();
                    }
                    else if (constraints[i] == UNIQUE.ToLower())
                    {
                        res.Unique = true;
                    }
                    else if (constraints[i] == READONLY.ToLower())
                    {
                        res.ReadOnly = true;
                    }
                    else if (constraints[i] == ORDERED.ToLower())
                    {
                        res.Ordered = true;
                    }
                    else if (constraints[i] == UNION.ToLower())
                    {
                        res.Union = true;
                    }
                }
            }

            //extract DEFAULT if any
            int defaultStart = inplaceString.IndexOf("=");
            // Default, multiplicity and type follow the same rules as in ParseParameterString,
            // with attribute-specific error messages.
            if (defaultStart > 0)
            {
                if (defaultStart < inplaceString.Length - 1)
                {
                    res.DefaultValue = inplaceString.Substring(defaultStart + 1).Trim();
                }
                inplaceString = inplaceString.Substring(0, defaultStart);
            }
            //extract MULTIPLICITY if any
            int multiplicityStart = inplaceString.IndexOf("[") + 1;
            int multiplicityEnd = multiplicityStart > 1 ? inplaceString.IndexOf("]", multiplicityStart) : -1;
            if (multiplicityStart > 0 && multiplicityEnd < multiplicityStart)
            {
                throw new ParseException(ResManager.CallerResourceProvider().GetString("attribute_parser.no_closing_bracket"));
            }
            if (multiplicityStart == 0 && inplaceString.IndexOf("]", multiplicityStart) > -1)
            {
                throw new ParseException(ResManager.CallerResourceProvider().GetString("attribute_parser.no_starting_bracket"));
            }
            if (multiplicityStart > 1 && multiplicityEnd > 0)
            {
                res.Multiplicity = inplaceString.Substring(multiplicityStart, multiplicityEnd - multiplicityStart).Trim();
                inplaceString = inplaceString.Substring(0, multiplicityStart - 1);
            }
            //extract TYPE if any
            defaultStart = inplaceString.IndexOf(":");
            if (defaultStart > 0)
            {
                if (defaultStart < inplaceString.Length - 1)
                {
                    res.Type = inplaceString.Substring(defaultStart + 1).Trim();
                }
                else if (defaultStart == inplaceString.Length - 1)
                {
                    // Unlike parameters, a trailing ':' records an empty type instead of leaving
                    // it null, so callers can tell "name:" from a missing type.
                    res.Type = "";
                }
                inplaceString = inplaceString.Substring(0, defaultStart);
            }
            //extract MODIFIER and NAME - no full-qualified names are allowed
            inplaceString = inplaceString.Trim();

            // Only one leading '/' is consumed; the name is trimmed again, so "/ size" gives the
            // name "size".
            if (inplaceString.StartsWith("/"))
            {
                res.Derived = true;
                inplaceString = inplaceString.Substring(1);
            }

            res.Name = inplaceString.Trim();

            string message;

            if (!ValidateName(res.Name, out message))
            {
                throw new ParseException(message);
            }
            if (res.Type != null && res.Type.Trim().Length > 0 && !ValidateType(res.Type, out message))
            {
                throw new ParseException(FormatResource("attribute.parse.error.format.invalid_type", message));
            }

            return res;
        }

        /// <summary>
        /// Loads a resource template and fills its placeholders with the given arguments in order.
        /// </summary>
        private static string FormatResource(string resentry, params object[] paramsEntries)
        {
            return string.Format(ResManager.CallerResourceProvider().GetString(resentry), paramsEntries);
        }

        /// <summary>
        /// Formats like FormatResource and then appends a space and the validation message, so the
        /// detail from ValidateName or ValidateType follows the localized sentence.
        /// </summary>
        private static string FormatResourceWithMessage(string stingWithMessage, string message, params object[] paramsEntries)
        {
            return string.Format(ResManager.CallerResourceProvider().GetString(stingWithMessage), paramsEntries) + " " + message;
        }

        /// <summary>
        /// The result and the message both come from PerformerUtils.IsValidClassName.
        /// </summary>
        public static bool ValidateType(string type, out string message)
        {
            message = null;

            return PerformerUtils.IsValidClassName(type, out message);
        }

        /// <summary>
        /// Returns false with a message for the first problem found: a null or empty name, any '.',
        /// or the first of ',', ':', '&lt;', '&gt;' in that order of checking. Other characters,
        /// spaces included, pass.
        /// </summary>
        public static bool ValidateName(string name, out string message)
        {
            bool result = true;
            message = null;
            if (name == null || name.Length == 0)
            {
                message = ResManager.CallerResourceProvider().GetString("parse.error.empty_name");
                result = false;
            }
            else if (name.IndexOf(".") > -1)
            {
                message = ResManager.CallerResourceProvider().GetString("parse.error.full_qualified_names_are_not_allowed");
                result = false;
            }
            else
            {
                char[] wrongSymbols = new char[] { ',', ':', '<', '>' };
                foreach(char wrongChar in wrongSymbols)
                {
                    if (name.IndexOf(wrongChar) > -1)
                    {
                        message = string.Format(ResManager.CallerResourceProvider().GetString("parse.error.format.wrong_symbol_found"), name, wrongChar);
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        public class Parameter : IParameter
        {
            private string parName;
            private string parType;
            private string parDefault;
            private string parDirectionKind;
            private string parMultiplicity;

            #region properties
            public string ParamName
            {
                get
                {
                    return parName;
                }
            }

            public string ParamType
            {
                get
                {
                    return parType;
                }
            }

            public string Default
            {
                get
                {
                    return parDefault;
                }
            }

            public string Multiplicity
            {
                get
                {
                    return parMultiplicity;
                }
            }

            public string Direction
            {
                get
                {
                    return parDirectionKind;
                }
            }
            #endregion properties

            public Parameter(string name, string type, string defaultValue, string multiplicity, string directionKind)
            {
                this.parName = name;
                this.parType = type;
                this.parDefault = defaultValue;
                this.parMultiplicity = multiplicity;
                this.parDirectionKind = directionKind;
            }
        }


        /// <summary>
        /// Mutable holder filled by ParseAttributeInplaceString and handed out only through the
        /// read-only IAttribute view.
        /// </summary>
        private class Attribute : IAttribute
        {
            private string name;
            private string type;
            private string defaultValue;
            private string multiplicity;
            private string subsets;
            private bool derived;
            private bool readOnly;
            private bool union;
            private bool ordered;
            private bool unique;
            private ArrayList redefines = new ArrayList();

            #region properties
            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }

            public string Type
            {
                get
                {
                    return type;
                }
                set
                {
                    type = value;
                }
            }

            public string DefaultValue
            {
                get
                {
                    return defaultValue;
                }
                set
                {
                    defaultValue = value;
                }
            }

            public string Multiplicity
            {
                get
                {
                    return multiplicity;
                }
                set
                {
                    multiplicity = value;
                }
            }

            public bool Derived
            {
                get
                {
                    return derived;
                }
                set
                {
                    derived = value;
                }
            }

            public bool ReadOnly
            {
                get
                {
                    return readOnly;
                }
                set
                {
                    readOnly = value;
                }
            }

            public bool Union
            {
                get
                {
                    return union;
                }
                set
                {
                    union = value;
                }
            }

            public bool Ordered
            {
                get
                {
                    return ordered;
                }
                set
                {
                    ordered = value;
                }
            }

            public bool Unique
            {
                get
                {
                    return unique;
                }
                set
                {
                    unique = value;
                }
            }

            public string Subsets
            {
                get
                {
                    return subsets;
                }
                set
                {
                    subsets = value;
                }
            }

            /// <summary>
            /// Builds a new array on every read, so changing the returned array does not change the
            /// stored list.
            /// </summary>
            public string[] Redefines
            {
                get
                {
                    return (string[])redefines.ToArray(typeof(string));
                }
            }

            public void AddRedefines(string redefines)
            {
                this.redefines.Add(redefines);
            }
            #endregion
        }

        /// <summary>
        /// Read-only view returned by ParseAttributeInplaceString; the boolean flags come from the
        /// braced constraints and the leading '/'.
        /// </summary>
        public interface IAttribute
        {
            string Name
            {
                get;
            }

            string Type
            {
                get;
            }

            string DefaultValue
            {
                get;
            }

            string Multiplicity
            {
                get;
            }

            bool Derived
            {
                get;
            }

            bool ReadOnly
            {
                get;
            }

            bool Union
            {
                get;
            }

            bool Ordered
            {
                get;
            }

            bool Unique
            {
                get;
            }

            string Subsets
            {
                get;
            }

            string[] Redefines
            {
                get;
            }
        }

        /// <summary>
        /// Read-only view of one parsed parameter.
        /// </summary>
        public interface IParameter
        {
            string ParamName
            {
                get;
            }

            string ParamType
            {
                get;
            }

            string Default
            {
                get;
            }

            string Multiplicity
            {
                get;
            }

            string Direction
            {
                get;
            }
        }
    }

    /// <summary>
    /// Thrown by the parsers for any syntax or validation error, carrying an already localized
    /// message.
    /// </summary>
    public class ParseException : System.Exception
    {
        public ParseException(string message) : base(message)
        {
        }
    }
}
