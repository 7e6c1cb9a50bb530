namespace Elrevia.CSharp {
using System;
using System.Resources;

#if !IL_ASSEMBLER

internal class ParserUtils {
    static System.Collections.Hashtable tokenTypes = new System.Collections.Hashtable();

    internal static Node GetTokenType(char token) {
        Symbol sym = (Symbol)tokenTypes[token];
        if (sym == null) {
            string s = "";
            switch (token) {
                case '»' : s = "System.String";   break;
                case 'µ' : s = "System.SByte";    break;
                case '·' : s = "System.Int16";    break;
                case '¡' : s = "System.Int32";    break;
                case '¦' : s = "System.Int64";    break;
                case 'Ç' : s = "System.UInt16";   break;
                case 'Ã' : s = "System.UInt32";   break;
                case 'Ä' : s = "System.UInt64";   break;
                case '\u0085' : s = "System.Byte";     break;
                case 'ª' : s = "System.Object";   break;
                case '\u0083' : s = "System.Boolean";  break;
                case '\u0088' : s = "System.Char";     break;
                case '\u009A' : s = "System.Single";   break;
                case '\u0091' : s = "System.Double";   break;
                case '\u008D' : s = "System.Decimal";  break;
                case 'Ê' : s = "System.Void";     break;
                case '\u0084' :
                case '¶' :
                case 'Å' :
                case 'Æ' :
                default  : Messages.InternalError();
                           break;
            }
            sym = Resolvers.Find(s);
            if (sym == null) {
                Messages.InternalError();
                sym = Symbol.ErrorSymbol;
            }
            tokenTypes[token] = sym;
        }
        return new TypeRef(sym.type);
    }

    internal static Node MakeArrayType(Node type,Node rank) {
        if (type.kind == Node.Kind.Index) {
            BinaryOp divide = (BinaryOp)type;
            return new BinaryOp(Node.Kind.Index,MakeArrayType(divide.left,rank),divide.right);
        }
        return new BinaryOp(Node.Kind.Index,type,rank);
    }

    internal static Node GetLiteral() {

        // Invariant::Must be  a literal.


        if (Tokens.token != 2)
            Messages.InternalError();


        //=======================================================
        // Get the literal kind.
        //=======================================================

        char kind = ' ';
        object value = null;

        switch (Tokens.litKind) {

            case Tokens.LitKind.STRING :
                kind = '»';          // Type::String
                value = Tokens.identStr;
            break;

            case Tokens.LitKind.CHAR :
                string charStr = Tokens.identStr;
                kind = '\u0088';
                if (charStr.Length != 1) {
                    if (charStr.Length > 1)
                        Messages.Error(GlobalResources.GetString("strTooManyCharsInLiteral"),new object[0]);
                    else
                        Messages.Error(GlobalResources.GetString("strInvalidCharLiteral"),new object[0]);
                    value = ' ';
                } else {
                    value = charStr[0];
                }
            break;

            case Tokens.LitKind.NUMBER :

                switch (Tokens.valueKind) {
                    case Tokens.NumberKind.Normal :
                        value = Tokens.value;
                        kind = '¡';      // Type::Int32
                    break;

                    case Tokens.NumberKind.Long :
                        value = Tokens.value;
                        kind = '¦';      // Type::Int64
                    break;

                    case Tokens.NumberKind.Unsigned :
                        value = Tokens.value;
                        kind = 'Ã';      // Type::UInt32
                    break;

                    case Tokens.NumberKind.Long | Tokens.NumberKind.Unsigned :
                        value = Tokens.value;
                        kind = 'Ä';      // Type::UInt64
                    break;

                    default :
                        Messages.InternalError();
                    break;
                }
            break;

            case Tokens.LitKind.FLOAT :
                try {
                    switch (Tokens.floatKind) {

                        case Tokens.FloatKind.Float:
                            kind = '\u009A';               // Type::Single
                            value = Tokens.asFloat;
                        break;

                        case Tokens.FloatKind.Double :
                            kind = '\u0091';               // Type::Double
                            value = Tokens.asDouble;
                        break;

                        case Tokens.FloatKind.Decimal :
                            kind = '\u008D';               // Type::Decimal
                            try {
                                value = Tokens.asDecimal;
                            } catch {
                                value = Convert.ToDecimal(Tokens.asDouble);
                            }
                        break;

                        default :
                            Messages.InternalError();
                        break;
                    }
                } catch {
                    Messages.Error(GlobalResources.GetString("strInvalidFloatingPoint"),new object[0]);
                }
            break;

            default :
                Messages.InternalError();
            break;
        }


        //=======================================================
        // Generate the constant from the token type.
        //=======================================================

        Literal literal = new Literal(value);
        literal.type = GetTokenType(kind).type;
        return literal;
    }

    internal static Node GetTrue() {
        Literal literal = new Literal(true);
        literal.type = GetTokenType('\u0083').type;
        return literal;
    }

    internal static Node GetFalse() {
        Literal literal = new Literal(false);
        literal.type = GetTokenType('\u0083').type;
        return literal;
    }
    internal static Node GetNull() {
        Literal literal = new Literal(null);
        literal.type = GetTokenType('Ê').type;
        return literal;
    }
}
#endif
} // namespace Elrevia.CSharp
