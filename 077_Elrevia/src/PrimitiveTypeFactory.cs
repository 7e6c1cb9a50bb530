/*
 * Makes type nodes for built-in types from one-character codes. It keeps one TypeName per code in
 * a static table, so repeated requests share it while each call still gets a new TypeNode. The
 * switch maps each code to a full System type name, and any other code goes to
 * DiagnosticReporter.ThrowInternalError. The literal helpers build true, false and null literal
 * nodes, each copying the resolved type of the type node for its code.
 */
using System;
using Elrevia.SCI;
using EnvDTE;
using Elrevia.SCI.VS;
using VSLangProj;
using System.Collections;
using Elrevia.CSharp;

class PrimitiveTypeFactory
{
    private static Hashtable typeNames = new Hashtable();
    
    internal static SyntaxNode CreateTypeNode (char ch)
    {
        // The Hashtable returns null for a code not seen before, which leads to building and
        // caching its TypeName. The char key is boxed, and later lookups with the same char match
        // by value.
        TypeName file = (TypeName)typeNames[ch];
        if (null == file)
        {
            string name = "";
            switch (ch)
            {
            case '\u00B5':
                name = "System.SByte";
                break;
            case '\u0085':
                name = "System.Byte";
                break;
            case '\u00B7':
                name = "System.Int16";
                break;
            case '\u00A1':
                name = "System.Int32";
                break;
            case '\u00A6':
                name = "System.Int64";
                break;
            case '\u00C7':
                name = "System.UInt16";
                break;
            case '\u00C3':
                name = "System.UInt32";
                break;
            case '\u00C4':
                name = "System.UInt64";
                break;
            case '\u0088':
                name = "System.Char";
                break;
            case '\u0083':
                name = "System.Boolean";
                break;
            case '\u00BB':
                name = "System.String";
                break;
            case '\u00CA':
                name = "System.Void";
                break;
            case '\u009A':
                name = "System.Single";
                break;
            case '\u0091':
                name = "System.Double";
                break;
            case '\u00AA':
                name = "System.Object";
                break;
            case '\u008D':
                name = "System.Decimal";
                break;
            default:
                DiagnosticReporter.ThrowInternalError();
                break;
            }
            
            // Only the first request for each code gets here; later requests reuse the cached
            // TypeName.
            file = new TypeName(name);
            typeNames[ch] = file;
        }
        return new TypeNode(file);
    }
    
    internal static SyntaxNode CreateFalseLiteral ()
    {
        LiteralNode lit = new LiteralNode(false);
        // Both boolean literals take their type from the code that the switch maps to
        // System.Boolean.
        lit.ResolvedType = CreateTypeNode('\u0083').ResolvedType;
        return lit;
    }
    
    internal static SyntaxNode CreateNullLiteral ()
    {
        LiteralNode lit = new LiteralNode(null);
        // The null literal takes its type from the code that the switch maps to System.Void.
        lit.ResolvedType = CreateTypeNode('\u00CA').ResolvedType;
        return lit;
    }
    
    internal static SyntaxNode CreateTrueLiteral ()
    {
        LiteralNode lit = new LiteralNode(true);
        lit.ResolvedType = CreateTypeNode('\u0083').ResolvedType;
        return lit;
    }
}
