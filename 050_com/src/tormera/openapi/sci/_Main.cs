/*
 * Declares the interface contracts of a source-code model: objects, scopes, files, namespaces,
 * members, statements, expressions and projects, plus int and string constant tables that classify
 * them. No member has a body, so all behaviour lives in the classes that implement these
 * contracts, and this code fixes only the shape of the calls and the values of the constants.
 * Navigation runs from SciModel to SciProject and its factories and helpers, then down through
 * SciNamespace, SciFile and SciScope to members, statements and expressions, most of which reach
 * SciObject through their base interfaces. Many setters come paired with a canSet or can check
 * that takes the same argument, so a caller can test a change before making it. Each type carries
 * JavaInterface, and each type with base interfaces names them again in a JavaInterfaces string
 * whose leading count equals the number of bases.
 */
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Int codes that classify expressions. Values 0 to 78 run in order with one value used twice,
    /// 100 stands alone, and 10000 to 10013 form a second block. The interface holds only
    /// constants, so nothing here rejects an int outside these values; code that stores or switches
    /// on a kind must handle unknown numbers itself.
    /// </summary>
    [JavaInterface] public interface SciExpressionKind
    {
        /// <summary>
        /// Zero is also the default of any int field or array slot in C#, so a kind that was never
        /// assigned reads as N_A rather than as a real expression kind.
        /// </summary>
        public const int N_A = 0;
        /// <summary>
        /// ASSIGN through ASSIGN_BITXOR take the consecutive range 1 to 12, so the test 1 &lt;=
        /// kind &amp;&amp; kind &lt;= 12 picks out the assignments of this first block;
        /// ASSIGN_DIVIDE_INT, ASSIGN_POWER, ASSIGN_CONCAT and ASSIGN_ADDRESS (10007 to 10010) fall
        /// outside that test and need their own checks.
        /// </summary>
        public const int ASSIGN = 1;
        public const int ASSIGN_PLUS = 2;
        public const int ASSIGN_MINUS = 3;
        public const int ASSIGN_MULTIPLY = 4;
        public const int ASSIGN_DIVIDE = 5;
        public const int ASSIGN_REMAINDER = 6;
        /// <summary>
        /// The three shift assignments, 7 to 9, sit exactly 31 below SHIFT_LEFT, SHIFT_RIGHT and
        /// SHIFT_URIGHT (38 to 40), for example 7 + 31 = 38; the arithmetic assignments have no
        /// single offset like this.
        /// </summary>
        public const int ASSIGN_SHIFTL = 7;
        public const int ASSIGN_SHIFTR = 8;
        public const int ASSIGN_SHIFTUR = 9;
        public const int ASSIGN_BITAND = 10;
        public const int ASSIGN_BITOR = 11;
        public const int ASSIGN_BITXOR = 12;
        /// <summary>
        /// FUNCTION_CALL through ARRAY_ACCESS (13 to 22) cover calls, constants, casts, references,
        /// conditionals, creation and indexing; the C++ style casts sit much later at 63 to 66, so
        /// a range test on 13 to 22 does not catch every cast.
        /// </summary>
        public const int FUNCTION_CALL = 13;
        public const int CONSTANT = 14;
        public const int TYPE_CAST = 15;
        public const int REFERENCE = 16;
        public const int INDIRECTION = 17;
        public const int ADDRESSOF = 18;
        public const int CONDITIONAL = 19;
        public const int NEW_INSTANCE = 20;
        public const int NEW_ARRAY = 21;
        public const int ARRAY_ACCESS = 22;
        /// <summary>
        /// The logical group is 23 to 26 and the bitwise group follows at 27 to 30, each in the
        /// order OR, AND, XOR, NOT, so the same operator is always 4 apart: LOGICAL_AND 24 + 4 =
        /// BITWISE_AND 28.
        /// </summary>
        public const int LOGICAL_OR = 23;
        public const int LOGICAL_AND = 24;
        public const int LOGICAL_XOR = 25;
        public const int LOGICAL_NOT = 26;
        public const int BITWISE_OR = 27;
        public const int BITWISE_AND = 28;
        public const int BITWISE_XOR = 29;
        public const int BITWISE_NOT = 30;
        /// <summary>
        /// The relational group spans 31 to 37 with REL_INSTANCEOF last; REL_IN is 10012 in the
        /// second block, so a test of 31 to 37 does not include it.
        /// </summary>
        public const int REL_EQUAL = 31;
        public const int REL_NOTEQUAL = 32;
        public const int REL_GT = 33;
        public const int REL_LT = 34;
        public const int REL_GE = 35;
        public const int REL_LE = 36;
        public const int REL_INSTANCEOF = 37;
        public const int SHIFT_LEFT = 38;
        public const int SHIFT_RIGHT = 39;
        public const int SHIFT_URIGHT = 40;
        /// <summary>
        /// The binary arithmetic kinds run PLUS, MINUS, DIVIDE, MULTIPLY, REMAINDER (41 to 45),
        /// while the assigning forms run MULTIPLY before DIVIDE. Traced: ASSIGN_PLUS 2 to PLUS 41
        /// is +39, ASSIGN_MULTIPLY 4 to MULTIPLY 44 is +40, ASSIGN_DIVIDE 5 to DIVIDE 43 is +38, so
        /// mapping between them needs an explicit table.
        /// </summary>
        public const int PLUS = 41;
        public const int MINUS = 42;
        public const int DIVIDE = 43;
        public const int MULTIPLY = 44;
        public const int REMAINDER = 45;
        /// <summary>
        /// SIGN_PLUS and SIGN_MINUS (46, 47) are the unary forms and differ from PLUS and MINUS
        /// (41, 42), so the kind alone tells a sign from a binary operator.
        /// </summary>
        public const int SIGN_PLUS = 46;
        public const int SIGN_MINUS = 47;
        /// <summary>
        /// The four increment and decrement kinds are 48 to 51, prefix pair first, so kind &lt;= 49
        /// within this range means prefix and kind &gt;= 50 means postfix.
        /// </summary>
        public const int PREINCREMENT = 48;
        public const int PREDECREMENT = 49;
        public const int POSTINCREMENT = 50;
        public const int POSTDECREMENT = 51;
        public const int PARENTHESES = 52;
        public const int TYPE = 53;
        public const int ACCESS = 54;
        public const int POINTER_ACCESS = 55;
        public const int POINTER_ACCESS_REF = 56;
        /// <summary>
        /// The Obsolete attribute makes each use of THROW raise a C# warning, but the value 57
        /// still occupies its slot, so the numbers after it do not shift and 57 cannot be reused
        /// without clashing.
        /// </summary>
        [Obsolete] public const int THROW = 57;
        public const int COMMA_EXPRESSION = 58;
        public const int POINTER_TO_MEMBER = 59;
        public const int SIZEOF = 60;
        public const int DELETE_EXP = 61;
        public const int NEW_EXP = 62;
        public const int DYNAMIC_CAST = 63;
        public const int STATIC_CAST = 64;
        public const int REINTERPRET_CAST = 65;
        public const int CONST_CAST = 66;
        public const int NEW_TYPE_ID = 67;
        public const int CONV_FUNCTION_ID = 68;
        public const int TEMPLATE_ID = 69;
        public const int LT_GT = 70;
        /// <summary>
        /// TYPEID and TYPEOF both equal 71, so comparisons treat them as one kind, a kind read back
        /// as 71 cannot say which name was meant, and a C# switch listing both as case labels fails
        /// to build with a duplicate label.
        /// </summary>
        public const int TYPEID = 71;
        public const int TYPEOF = 71;
        /// <summary>
        /// ARRAY_INITIALIZER continues at 72, right after the shared 71, so the first block keeps
        /// no gap even though one value carries two names.
        /// </summary>
        public const int ARRAY_INITIALIZER = 72;
        public const int DIRECT_INIT_BASE_OR_MEMBER = 73;
        public const int DIRECT_INIT_VARIABLE = 74;
        public const int CHECKED = 75;
        public const int UNCHECKED = 76;
        public const int ARRAYDIMS = 77;
        /// <summary>
        /// EMPTY at 78 is the last value of the contiguous first block; the next free value there
        /// is 79.
        /// </summary>
        public const int EMPTY = 78;
        /// <summary>
        /// Stands alone at 100, between the two blocks, and is Obsolete, so each use raises a
        /// warning.
        /// </summary>
        [Obsolete] public const int DEPRECATED_KIND = 100;
        /// <summary>
        /// Opens the second block at 10000 and is Obsolete; ASSIGN_DIVIDE_INT at 10007 is not
        /// marked and stays in normal use.
        /// </summary>
        [Obsolete] public const int DIVIDE_INTEGER = 10000;
        /// <summary>
        /// POWER through DICTIONARY use 10001 to 10013 with no gaps, far above the first block, so
        /// kind &gt;= 10000 separates this block from every value at 100 or below.
        /// </summary>
        public const int POWER = 10001;
        public const int CONCAT = 10002;
        public const int IS = 10003;
        public const int LIKE = 10004;
        public const int ME = 10005;
        public const int GET_TYPE = 10006;
        public const int ASSIGN_DIVIDE_INT = 10007;
        public const int ASSIGN_POWER = 10008;
        public const int ASSIGN_CONCAT = 10009;
        public const int ASSIGN_ADDRESS = 10010;
        public const int CASE_TO = 10011;
        public const int REL_IN = 10012;
        /// <summary>
        /// DICTIONARY at 10013 is the highest code; the next free value in this block is 10014.
        /// </summary>
        public const int DICTIONARY = 10013;
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A container of expressions readable two ways, as an enumeration of SciExpression objects or
    /// as one text string. The JavaInterfaces string "1;...SciContainer;" has count 1 and names the
    /// single C# base, and the two must change together.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciContainer;")] public interface SciExpressionList : SciContainer
    {
        com.tormera.openapi.sci.@enum.SciExpressionEnumeration expressions();
        /// <summary>
        /// Returns the whole list as text, the textual view of the same expressions that
        /// expressions() enumerates.
        /// </summary>
        string getText();
        void setText(string text);
        /// <summary>
        /// Takes the same string as setText, so a caller can test a replacement text before passing
        /// it to setText.
        /// </summary>
        bool canSetText(string text);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Unlike SciExpressionList, this statement offers only the enumeration, with no text accessors
    /// and no SciContainer base.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciStatement;")] public interface SciExpressionListStatement : SciStatement
    {
        com.tormera.openapi.sci.@enum.SciExpressionEnumeration expressions();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A statement wrapping exactly one SciExpression, reached through getExpression.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciStatement;")] public interface SciExpressionStatement : SciStatement
    {
        SciExpression getExpression();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Creates model objects from no text at all, one method per object type, in contrast to
    /// SciGenericFactory, which parses text. SciProject.getFactory returns it, and
    /// SciModel.getFactory(string) returns it too but is Obsolete.
    /// </summary>
    [JavaInterface] public interface SciFactory
    {
        SciFile newFile();
        /// <summary>
        /// Takes an int kind instead of having one method per kind of class; the other creators
        /// except NewDirective take no arguments.
        /// </summary>
        SciClass newClass(int sciElementKind);
        SciAttribute newAttribute();
        SciOperation newOperation();
        SciParameter newParameter();
        SciInheritance newInheritance();
        SciThrowSpecifier newThrowSpecifier();
        SciTag newTag();
        /// <summary>
        /// The only creator that needs an existing object: it takes the SciMember whose definition
        /// is built, and SciMemberDefinition.getMember gives that member back.
        /// </summary>
        SciMemberDefinition newMemberDefinition(SciMember sciMember);
        SciJavaImport newJavaImport();
        SciCodeBlock newCodeBlock();
        SciNamespace newNamespace();
        /// <summary>
        /// Starts with a capital N unlike every other method here; C# names are case sensitive, so
        /// callers must spell it NewDirective.
        /// </summary>
        SciDirective NewDirective(int kind);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A source file seen as a scope, so it inherits the reference, expression and statement
    /// visitors of SciScope and the copy, cut, delete and replace operations of SciObject.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciScope;")] public interface SciFile : SciScope
    {
        /// <summary>
        /// LEVEL_CLASS (0) and LEVEL_MEMBER (1) are the two named ints declared beside
        /// getObjectAtPosition(int level, int offset).
        /// </summary>
        public const int LEVEL_CLASS = 0;
        public const int LEVEL_MEMBER = 1;
        public const string FORCE_DECORATION = "SciFile.ForceDecoration";
        /// <summary>
        /// getName with setName and canSetName follow the same check-then-set pattern used by lists
        /// and packages in this namespace.
        /// </summary>
        string getName();
        void setName(string name);
        bool canSetName(string name);
        string getQualifiedName();
        com.tormera.openapi.sci.@enum.SciClassEnumeration classes();
        /// <summary>
        /// The one-argument overload takes only a character offset; the next overload adds an int
        /// level in front of the offset.
        /// </summary>
        SciObject getObjectAtPosition(int offset);
        SciObject getObjectAtPosition(int level, int offset);
        /// <summary>
        /// Returns a long rather than an int, so callers comparing stamps should keep the full
        /// 64-bit value.
        /// </summary>
        long getTimeStamp();
        /// <summary>
        /// Takes a plain string sample and returns a bool, letting a caller test the file text
        /// without pulling it out through getText.
        /// </summary>
        bool containsString(string sample);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A statement that transfers control elsewhere; getTargetStatement returns the SciStatement it
    /// points to, typed as a statement rather than a label or expression.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciStatement;")] public interface SciFlowChangeStatement : SciStatement
    {
        SciStatement getTargetStatement();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Splits a foreach loop into three parts: the loop variable as a SciParameter, the iterated
    /// value as a SciExpression, and the body as a SciStatement.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciStatement;")] public interface SciForeachStatement : SciStatement
    {
        SciStatement getBodyStatement();
        SciParameter getParameter();
        SciExpression getExpression();
    }
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Extends SciRoutine, so the body accessors come from there; this interface adds the return
    /// type, the parameter list and the throw list.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciRoutine;")] public interface SciFunction : SciRoutine
    {
        SciType getReturnType();
        /// <summary>
        /// setReturnType pairs with canSetReturnType, which takes the same SciType so the change
        /// can be tested first.
        /// </summary>
        void setReturnType(SciType type);
        bool canSetReturnType(SciType type);
        SciParameterList getParameterList();
        SciThrowList getThrowList();
        /// <summary>
        /// startMultiChange and finishMultiChange are declared as a pair with isMultiChangeStarted
        /// to query between them; the interface enforces no call order, so what an unbalanced or
        /// nested call does is up to the implementation.
        /// </summary>
        void startMultiChange();
        void finishMultiChange();
        bool isMultiChangeStarted();
        /// <summary>
        /// A bool query with no arguments, available beside the multi-change calls so a caller can
        /// check the function after a batch of edits.
        /// </summary>
        bool isStateCorrect();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A call split into the called expression, itself a SciExpression, and its arguments as a
    /// SciExpressionList, the same list type SciNetAttribute.getArgumentList returns.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciExpression;")] public interface SciFunctionCallExpression : SciExpression
    {
        SciExpressionList getParameterList();
        SciExpression getFunction();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Builds model objects by parsing source text given as a string. Every method except
    /// newMemberDefinition carries JavaThrownExceptions naming SciGenericFactoryException; C# has
    /// no checked exceptions, so nothing at compile time makes callers handle it.
    /// </summary>
    [JavaInterface] public interface SciGenericFactory
    {
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciFile newFile(string text);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciClass newClass(string text);
        /// <summary>
        /// Returns an enumeration, so one text may yield several classes, while newClass above
        /// returns a single SciClass.
        /// </summary>
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] com.tormera.openapi.sci.@enum.SciClassEnumeration newClasses(string text);
        /// <summary>
        /// newMember and newMembers are the only methods that take a SciClass context beside the
        /// text; all others parse the text alone.
        /// </summary>
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciMember newMember(string text, SciClass context);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciParameter newParameter(string text);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciCodeBlock newCodeBlock(string text);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciStatement newStatement(string text);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciExpression newExpression(string text);
        /// <summary>
        /// The only method here without the JavaThrownExceptions attribute.
        /// </summary>
        SciMemberDefinition newMemberDefinition(string text);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] com.tormera.openapi.sci.@enum.SciMemberEnumeration newMembers(string text, SciClass context);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciComment newComment(string text);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciInitializer newInitializer(string text);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Splits an if into condition, then branch and else branch, each branch being a single
    /// SciStatement.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciStatement;")] public interface SciIfStatement : SciStatement
    {
        SciStatement getThenStatement();
        SciStatement getElseStatement();
        SciExpression getCondition();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Both an element and a reference, so one inheritance object answers getReferencedElement from
    /// SciReference and element queries from SciElement. The JavaInterfaces count is 2 and lists
    /// both bases in the same order as the C# base list.
    /// </summary>
    [JavaInterface, JavaInterfaces("2;com/tormera/openapi/sci/SciElement;com/tormera/openapi/sci/SciReference;")] public interface SciInheritance : SciElement, SciReference
    {
        /// <summary>
        /// getInheritor returns the SciClass doing the inheriting, while the inherited type comes
        /// through the SciReference side.
        /// </summary>
        SciClass getInheritor();
        /// <summary>
        /// A bool that splits inheritance entries into two sorts; the interface gives no third
        /// state.
        /// </summary>
        bool isImplementation();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Same shape as SciExpressionList and SciParameterList: an enumeration of items plus text get,
    /// set and canSet over the whole list.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciContainer;")] public interface SciInheritanceList : SciContainer
    {
        com.tormera.openapi.sci.@enum.SciInheritanceEnumeration inheritances();
        string getText();
        void setText(string text);
        bool canSetText(string text);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A routine that belongs to a class, reached through getContainingClass; its body comes from
    /// SciRoutine.getBody.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciRoutine;")] public interface SciInitializer : SciRoutine
    {
        SciClass getContainingClass();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A language helper with extra calls for anonymous classes, initializers and package
    /// statements; it extends SciLanguageHelper, so every base helper call is also available.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciLanguageHelper;")] public interface SciJavaHelper : SciLanguageHelper
    {
        com.tormera.openapi.sci.@enum.SciInitializerEnumeration initializers(SciClass sciClass);
        /// <summary>
        /// Maps a SciNewExpression to the anonymous SciClass it creates; anonymousClasses lists
        /// those inside a given class.
        /// </summary>
        SciClass getAnonymousClass(SciNewExpression expression);
        com.tormera.openapi.sci.@enum.SciClassEnumeration anonymousClasses(SciClass sciClass);
        /// <summary>
        /// Takes a class obtained as anonymous, through getAnonymousClass or anonymousClasses, and
        /// returns its name as a string.
        /// </summary>
        string getCompiledName(SciClass anonymousClass);
        bool isSubstatement(SciStatement sciStatement);
        /// <summary>
        /// Takes both the old and the new qualified name together with the file, so the caller
        /// supplies the before value rather than the helper working it out.
        /// </summary>
        void setJavaPackageStatement(SciFile file, string oldQName, string newQName);
        string getJavaPackageStatement(SciFile file);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// One import entry held as text, with the check-then-set pair for replacing that text.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciObject;")] public interface SciJavaImport : SciObject
    {
        string getImportText();
        void setImportText(string text);
        bool canSetImportText(string text);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A container whose only declared accessor enumerates SciJavaImport entries.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciContainer;")] public interface SciJavaImportList : SciContainer
    {
        com.tormera.openapi.sci.@enum.SciJavaImportEnumeration imports();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Lowercase string keys for languages. C# string equality is ordinal and case sensitive, so a
    /// value spelled with different case does not equal any of these keys.
    /// </summary>
    [JavaInterface] public interface SciLanguage
    {
        public const string DESIGN = "design";
        public const string JAVA = "java";
        public const string CPP = "cpp";
        public const string OCOBOL = "ocobol";
        public const string DELPHI = "delphi";
        public const string VBASIC = "vbasic";
        public const string IDL = "idl";
        public const string COMIDL = "comidl";
        public const string CSHARP = "csharp";
        public const string VBNET = "vbnet";
        public const string MSIL = "msil";
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Language-specific services behind one interface; SciModel.getLanguageHelper(string) and
    /// SciProject.getLanguageHelper return it, and SciJavaHelper and SciNetHelper extend it.
    /// </summary>
    [JavaInterface] public interface SciLanguageHelper
    {
        bool isValidIdentifier(string name);
        string getShortClassName(string qualifiedName);
        /// <summary>
        /// Both convert methods return a string for display; the signature form also takes the
        /// containing SciClass.
        /// </summary>
        string convertMemberQualifiedNameToPresentableForm(string qName);
        string convertMemberSignatureToPresentableForm(string signature, SciClass containingClass);
        /// <summary>
        /// getProperty and setProperty address a value by element and string key; setProperty
        /// returns a string rather than void.
        /// </summary>
        string getProperty(SciElement element, string key);
        string setProperty(SciElement element, string key, string value);
        string getPresentableLanguageName();
        /// <summary>
        /// isPrimitiveType is overloaded for a SciType and for a type name string, so either form
        /// can be tested without converting.
        /// </summary>
        bool isPrimitiveType(SciType type);
        bool isPrimitiveType(string type);
        string getDefaultConstantOfType(string type);
        string inquirePasteName(SciClass sciClass, SciMember sciMember);
        /// <summary>
        /// makePointerType and makeReferenceType each take a SciType and return a new SciType
        /// wrapping it.
        /// </summary>
        SciType makePointerType(SciType type);
        SciType makeReferenceType(SciType type);
        /// <summary>
        /// allFiles has one overload for a class and one for a member, each returning a file
        /// enumeration.
        /// </summary>
        com.tormera.openapi.sci.@enum.SciFileEnumeration allFiles(SciClass sciClass);
        com.tormera.openapi.sci.@enum.SciFileEnumeration allFiles(SciMember sciMember);
        string getDefaultObjectText(string key);
        /**
         * returns comment which is directed at the object or null if there's no such comment
         * if befor is true then the comment should be before the object else it should be after the object
         */
        SciComment getComment(SciObject @object, bool before);
        /// <summary>
        /// Tests a type name given as a string, matching the string overload of isPrimitiveType.
        /// </summary>
        bool isVoidType(string type);
        /** constructor->base() ,this() */
        SciExpressionList getConstructorInitializerList(SciOperation constructor);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Describes any loop by five optional-looking parts; having both a repeat condition and an
    /// exit condition lets one interface cover loops that test either way, plus initialization and
    /// iteration statements.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciStatement;")] public interface SciLoopStatement : SciStatement
    {
        SciStatement getBodyStatement();
        SciExpression getRepeatCondition();
        SciExpression getExitCondition();
        SciStatement getInitialization();
        SciStatement getIteration();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A member of a class: getContainingClass links back to its owner and getDefinition to the
    /// SciMemberDefinition holding its body and tags.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciElement;")] public interface SciMember : SciElement
    {
        SciClass getContainingClass();
        /// <summary>
        /// Returns the signature as a string;
        /// SciLanguageHelper.convertMemberSignatureToPresentableForm takes such a string with the
        /// containing class.
        /// </summary>
        string getSignature();
        SciMemberDefinition getDefinition();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Splits a member access into the object expression, the operator as text and the member
    /// expression. setAccessOperation has no canSet partner, unlike most setters in this namespace.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciExpression;")] public interface SciMemberAccessExpression : SciExpression
    {
        SciExpression getObjectExpression();
        string getAccessOperation();
        void setAccessOperation(string operation);
        SciExpression getMemberExpression();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// The definition side of a member: getMember leads back to it, getTagList gives its tags, and
    /// visitReferences walks references found in it.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciObject;")] public interface SciMemberDefinition : SciObject
    {
        SciMember getMember();
        SciTagList getTagList();
        /// <summary>
        /// The three visitReferences overloads take the visitor alone, the visitor with one
        /// referenced SciElement, or the visitor with a bool restricting the walk to declarations.
        /// </summary>
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor);
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, SciElement referencedElement);
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Entry point of the model: gives factories and helpers per language string, projects by id
    /// and language, dependency queries and the delta manager.
    /// </summary>
    [JavaInterface] public interface SciModel
    {
        /// <summary>
        /// getFactory, formatFile and commitChangedFiles are Obsolete, so each use raises a
        /// warning; getGenericFactory and getLanguageHelper stay in normal use.
        /// </summary>
        [Obsolete] SciFactory getFactory(string language);
        SciGenericFactory getGenericFactory(string language);
        SciLanguageHelper getLanguageHelper(string language);
        com.tormera.openapi.util.@enum.StringEnumeration languages();
        bool isLanguageSupported(string language);
        [Obsolete] void formatFile(SciFile sciFile);
        [Obsolete] void commitChangedFiles();
        /// <summary>
        /// Takes the id as a plain object and the language as a string; SciProject.getProjectId and
        /// getLanguage return values of those same types.
        /// </summary>
        SciProject getProject(object id, string language);
        com.tormera.openapi.sci.delta.SciDeltaManager getDeltaManager();
        /// <summary>
        /// dependencies and dependants take the same project and return enumerations in the two
        /// directions of the dependency relation.
        /// </summary>
        com.tormera.openapi.sci.@enum.SciProjectEnumeration dependencies(SciProject project);
        com.tormera.openapi.sci.@enum.SciProjectEnumeration dependants(SciProject project);
        com.tormera.openapi.sci.@enum.SciProjectEnumeration projects();
        /// <summary>
        /// Starts with a capital S unlike the other methods here; C# is case sensitive, so callers
        /// must spell it SynchronizeSource.
        /// </summary>
        void SynchronizeSource();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /**
     *
     * @exterlevel export
     * @deprecated
     */
    [JavaInterface, Obsolete] public interface SciModelPart
    {
        /// <summary>
        /// The interface itself is Obsolete, so any reference to it, including these three string
        /// constants, raises a warning.
        /// </summary>
        public const string MODEL = "model";
        public const string IMPORT = "import";
        public const string COMPONENT = "component";
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Both a container and an element; nesting runs upward through getContainingNamespace and
    /// downward through namespaces(), while declarations() gives the SciNamespaceDeclaration
    /// pieces.
    /// </summary>
    [JavaInterface, JavaInterfaces("2;com/tormera/openapi/sci/SciContainer;com/tormera/openapi/sci/SciElement;")] public interface SciNamespace : SciContainer, SciElement
    {
        string getName();
        SciNamespace getContainingNamespace();
        com.tormera.openapi.sci.@enum.SciClassEnumeration classes();
        com.tormera.openapi.sci.@enum.SciNamespaceEnumeration namespaces();
        com.tormera.openapi.sci.@enum.SciNamespaceDeclarationEnumeration declarations();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A scope-level declaration of a namespace; getNamespace links it to the SciNamespace it
    /// declares, and canSetName pairs with setName for renaming.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciScope;")] public interface SciNamespaceDeclaration : SciScope
    {
        string getName();
        string getQualifiedName();
        bool canSetName(string name);
        void setName(string name);
        SciNamespace getNamespace();
        com.tormera.openapi.sci.@enum.SciClassEnumeration classes();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// One attribute: an optional target specifier as text, a reference to the attribute class, and
    /// its arguments as a SciExpressionList.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciObject;")] public interface SciNetAttribute : SciObject
    {
        string getTargetSpecifier();
        /// <summary>
        /// canSetTargetSpecifier takes the same string as setTargetSpecifier, so the value can be
        /// tested first; the section interface below repeats this trio.
        /// </summary>
        bool canSetTargetSpecifier(string specifier);
        void setTargetSpecifier(string specifier);
        SciReference getAttributeClassRef();
        SciExpressionList getArgumentList();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A group of attributes attached to an owner object; attributes() enumerates them and getOwner
    /// returns the object they decorate.
    /// </summary>
    [JavaInterface, JavaInterfaces("2;com/tormera/openapi/sci/SciObject;com/tormera/openapi/sci/SciContainer;")] public interface SciNetAttributeSection : SciObject, SciContainer
    {
        string getTargetSpecifier();
        bool canSetTargetSpecifier(string specifier);
        void setTargetSpecifier(string specifier);
        com.tormera.openapi.sci.@enum.SciNetAttributeEnumeration attributes();
        SciObject getOwner();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Adds two text parsers for attribute sections and single attributes to SciGenericFactory,
    /// with the same SciGenericFactoryException attribute as the base methods.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciGenericFactory;")] public interface SciNetGenericFactory : SciGenericFactory
    {
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciNetAttributeSection newNetAttributeSection(string text);
        [JavaThrownExceptions("1;com/tormera/openapi/sci/SciGenericFactoryException;")] SciNetAttribute newNetAttribute(string text);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A helper adding attribute-section calls and parameter passing modes to SciLanguageHelper.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciLanguageHelper;")] public interface SciNetHelper : SciLanguageHelper
    {
        /// <summary>
        /// get, add and canAdd each take the same anchor and before flag, so canAddAttributeSection
        /// can be asked with exactly the arguments later passed to addAttributeSection.
        /// </summary>
        SciNetAttributeSection getAttributeSection(SciObject anchor, bool before);
        SciNetAttributeSection addAttributeSection(SciObject anchor, bool before);
        bool canAddAttributeSection(SciObject anchor, bool before);
        /// <summary>
        /// Returns an int, the type of the SciParameterPassingMode constants 0 to 3.
        /// </summary>
        int getParameterPassingMode(SciExpression argument);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A creation expression with one extra query; SciJavaHelper.getAnonymousClass takes this type.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciExpression;")] public interface SciNewExpression : SciExpression
    {
        /// <summary>
        /// A bool that splits new expressions into two sorts, checked without inspecting the
        /// expression text.
        /// </summary>
        bool isArray();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Base of the model: every object can report language, file, scope, positions and text and
    /// offers copy, cut, delete and replace. getProject gives the SciProject the object belongs to.
    /// </summary>
    [JavaInterface] public interface SciObject
    {
        string getLanguage();
        SciFile getContainingFile();
        SciScope getContainingScope();
        SciTextPositions getPositions();
        string getText();
        bool isReadOnly();
        /// <summary>
        /// copy and cut both return a SciObject, while delete returns nothing; cut, delete and
        /// replace each have a can check to call before the change.
        /// </summary>
        SciObject copy();
        SciObject cut();
        bool canCut();
        void delete();
        bool canDelete();
        /// <summary>
        /// Returns a SciObject rather than void, so callers should use the returned object after
        /// the replacement.
        /// </summary>
        SciObject replace(SciObject newObject);
        bool canReplace(SciObject newObject);
        /// <summary>
        /// setUserProperty and getUserProperty form a key-value store keyed by any object; both key
        /// and value are System.Object through the using System directive.
        /// </summary>
        void setUserProperty(Object key, Object value);
        Object getUserProperty(Object key);
        SciProject getProject();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A package holding files, classes and subpackages, with getParentPackage for the way up.
    /// </summary>
    [JavaInterface, JavaInterfaces("2;com/tormera/openapi/sci/SciObject;com/tormera/openapi/sci/SciContainer;")] public interface SciPackage : SciObject, SciContainer
    {
        string getName();
        void setName(string name);
        bool canSetName(string name);
        string getQualifiedName();
        SciPackage getParentPackage();
        com.tormera.openapi.sci.@enum.SciFileEnumeration files();
        com.tormera.openapi.sci.@enum.SciClassEnumeration classes();
        com.tormera.openapi.sci.@enum.SciPackageEnumeration subpackages();
        /// <summary>
        /// Obsolete, so each call raises a warning.
        /// </summary>
        [Obsolete] string getModelPart();
        /// <summary>
        /// A second naming call beside getQualifiedName; both return strings.
        /// </summary>
        string getUniqueName();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A single creator of empty packages; SciPlatformProject extends it.
    /// </summary>
    [JavaInterface] public interface SciPackageFactory
    {
        SciPackage newPackage();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A variable with an owner typed as SciObject rather than as a function, so the owner need not
    /// be a routine.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciVariable;")] public interface SciParameter : SciVariable
    {
        SciObject getOwner();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Parameters as an enumeration plus the whole list as text with the check-then-set pair.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciContainer;")] public interface SciParameterList : SciContainer
    {
        com.tormera.openapi.sci.@enum.SciParameterEnumeration parameters();
        string getText();
        void setText(string text);
        bool canSetText(string text);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Int codes for how an argument is passed, 0 to 3, with N_A at zero so an unset int reads as
    /// not applicable.
    /// </summary>
    [JavaInterface] public interface SciParameterPassingMode
    {
        public const int N_A = 0;
        public const int BY_VALUE = 1;
        public const int BY_REF = 2;
        public const int OUTPUT = 3;
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A compound statement with one extra SciObject parameter, typed broadly as SciObject.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciCompoundStatement;")] public interface SciParametrizedCompoundStatement : SciCompoundStatement
    {
        SciObject getParameterObject();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A single-statement form of the same idea: a SciObject parameter and one body statement.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciStatement;")] public interface SciParametrizedStatement : SciStatement
    {
        SciObject getParameterObject();
        SciStatement getBodyStatement();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A project across languages: getProject(string) picks the per-language SciProject, and the
    /// package calls give the shared package tree from getRootPackage down.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciPackageFactory;")] public interface SciPlatformProject : SciPackageFactory
    {
        Object getProjectId();
        com.tormera.openapi.sci.@enum.SciProjectEnumeration projects();
        SciProject getProject(string language);
        SciPackage getRootPackage();
        SciPackage findPackage(string qname);
        SciPackage getContainingPackage(SciFile file);
        /// <summary>
        /// addPlatformProjectListener and removePlatformProjectListener take the same listener
        /// type, so a listener added here should be removed with the same instance.
        /// </summary>
        void addPlatformProjectListener(com.tormera.openapi.sci.delta.SciPlatformProjectListener listener);
        void removePlatformProjectListener(com.tormera.openapi.sci.delta.SciPlatformProjectListener listener);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A per-language project: its language, id and type, its factories and helper, and lookups by
    /// qualified name returning model objects.
    /// </summary>
    [JavaInterface] public interface SciProject
    {
        string getLanguage();
        Object getProjectId();
        SciProjectType getType();
        SciNamespace getRootNamespace();
        com.tormera.openapi.sci.@enum.SciProjectEnumeration dependencies();
        /// <summary>
        /// getFactory, getGenericFactory and getLanguageHelper here take no language argument,
        /// unlike the SciModel versions, since the project already has a language.
        /// </summary>
        SciFactory getFactory();
        SciGenericFactory getGenericFactory();
        SciLanguageHelper getLanguageHelper();
        SciVariable findGlobalVariable(string qualifiedName);
        SciFunction findGlobalFunction(string qualifiedName);
        SciNamespace findNamespace(string qualifiedName);
        /// <summary>
        /// findClass and findKnownClass share the same signature and differ only in name; callers
        /// choose between them by name.
        /// </summary>
        SciClass findClass(string qualifiedName);
        SciClass findKnownClass(string qualifiedName);
        SciMember findMember(string qualifiedName);
        SciFile findFile(string qualifiedName);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Int codes for modifiers and kinds of declarations. Values are not in declaration order,
    /// kinds of types and accessors use negatives from -1 to -16, and several names share a value,
    /// so a C# switch cannot list both names of a shared value as cases.
    /// </summary>
    [JavaInterface] public interface SciProperty
    {
        /// <summary>
        /// PUBLIC is 0, the default of an int, so an unset modifier field reads as PUBLIC.
        /// </summary>
        public const int PUBLIC = 0;
        public const int PRIVATE = 1;
        public const int PROTECTED = 2;
        public const int PACKAGE_LOCAL = 37;
        public const int STATIC = 8;
        /// <summary>
        /// FINAL and SEALED are both 9, so the two compare equal and cannot be told apart once
        /// stored.
        /// </summary>
        public const int FINAL = 9;
        public const int ABSTRACT = 10;
        public const int INTERFACE = -1;
        public const int CONSTRUCTOR = 40;
        public const int DESTRUCTOR = 41;
        public const int VIRTUAL = 11;
        public const int INLINE = 35;
        public const int PURE = 52;
        public const int NATIVE = 39;
        public const int TRANSIENT = 44;
        public const int VOLATILE = 24;
        public const int SYNCHRONIZED = 38;
        public const int COMPILED = 47;
        public const int CONST = 12;
        public const int TEMPLATE = -2;
        public const int EXCEPTION = -3;
        public const int VALUETYPE = -4;
        public const int ENUM = -5;
        public const int UNION = -6;
        [Obsolete] public const int IDL_READ_ONLY = 15;
        public const int TRUNCATABLE = 45;
        public const int CUSTOM = 50;
        public const int ONEWAY = 46;
        /// <summary>
        /// PROPERTY_GET and INDEXER_GET are both -7, and PROPERTY_SET and INDEXER_SET are both -8.
        /// </summary>
        public const int PROPERTY_GET = -7;
        public const int PROPERTY_SET = -8;
        public const int PROPERTY_LET = -9;
        public const int EVENT = -10;
        public const int DELEGATE = -11;
        /// <summary>
        /// READ_ONLY and the Obsolete IDL_READ_ONLY are both 15, so a stored 15 matches each of
        /// them.
        /// </summary>
        public const int READ_ONLY = 15;
        public const int OVERRIDE = 13;
        public const int EXPLICIT = 26;
        public const int IMPLICIT = 27;
        public const int INTERNAL = 3;
        public const int OPERATOR = 28;
        public const int FRIEND = 6;
        public const int PROCEDURE = -12;
        /// <summary>
        /// PROPERTY and INDEXER are both -13.
        /// </summary>
        public const int PROPERTY = -13;
        public const int NEW = 14;
        public const int EXTERN = 29;
        public const int PROTECTED_INTERNAL = 4;
        public const int INDEXER = -13;
        public const int SEALED = 9;
        public const int SHADOWS = 23;
        public const int MUSTINHERIT = 20;
        public const int NOTINHERITABLE = 18;
        public const int OVERRIDABLE = 21;
        public const int NOTOVERRIDABLE = 17;
        public const int MUSTOVERRIDE = 19;
        public const int OVERRIDES = 22;
        public const int OVERLOADS = 30;
        public const int DEFAULT = 5;
        public const int WRITEONLY = 31;
        /// <summary>
        /// SHARED and DEFAULT_CONSTRUCTOR are both 16.
        /// </summary>
        public const int SHARED = 16;
        public const int STRUCT = -14;
        public const int PROTECTED_FRIEND = 7;
        public const int FORM = 51;
        public const int MODULE = 42;
        public const int TYPEDEF = 36;
        /// <summary>
        /// The parameter modifiers take the consecutive run 53 to 59, PARAMETER_IN through
        /// PARAMETER_PARAMS, so 53 &lt;= value &amp;&amp; value &lt;= 59 selects exactly these
        /// seven.
        /// </summary>
        public const int PARAMETER_IN = 53;
        public const int PARAMETER_OUT = 54;
        public const int PARAMETER_INOUT = 55;
        public const int PARAMETER_BYREF = 56;
        public const int PARAMETER_BYVALUE = 57;
        public const int PARAMETER_OPTIONAL = 58;
        public const int UNNAMED = 48;
        public const int FROM_MACRO = 49;
        public const int PARAMETER_PARAMS = 59;
        public const int EVENT_ADD = -15;
        public const int EVENT_REMOVE = -16;
        public const int INDEXER_SET = -8;
        public const int INDEXER_GET = -7;
        public const int UNSAFE = 25;
        public const int STANDALONE = 43;
        public const int DEFAULT_CONSTRUCTOR = 16;
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A reference from one object to an element: get, set and canSet both by SciElement and by
    /// reference text, plus the owning SciObject.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciObject;")] public interface SciReference : SciObject
    {
        SciElement getReferencedElement();
        void setReferencedElement(SciElement element);
        /// <summary>
        /// Each setter has a can check taking the same argument, one for the element form and one
        /// for the text form.
        /// </summary>
        bool canSetReferencedElement(SciElement element);
        string getReferenceText();
        void setReferenceText(string text);
        bool canSetReferenceText(string text);
        SciObject getOwner();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A return statement exposing its value as a single SciExpression.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciStatement;")] public interface SciReturnStatement : SciStatement
    {
        SciExpression getReturnExpression();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// A piece of code with a body; setBody pairs with canSetBody, which takes the same
    /// SciCodeBlock.
    /// </summary>
    [JavaInterface, JavaInterfaces("1;com/tormera/openapi/sci/SciElement;")] public interface SciRoutine : SciElement
    {
        SciCodeBlock getBody();
        void setBody(SciCodeBlock body);
        bool canSetBody(SciCodeBlock block);
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
namespace com.tormera.openapi.sci
{
    using System;
    //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - BEGINNING
    //-------------------------------------------------
    using com.ms.vjsharp.cor;
    /// <summary>
    /// Any object that declares elements and can be walked. Visiting is by callback: each visit
    /// call takes a visitor, some with a filter, and both SciFile and SciNamespaceDeclaration
    /// inherit this.
    /// </summary>
    [JavaInterface, JavaInterfaces("2;com/tormera/openapi/sci/SciContainer;com/tormera/openapi/sci/SciObject;")] public interface SciScope : SciContainer, SciObject
    {
        com.tormera.openapi.sci.@enum.SciElementEnumeration declaredElements();
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor);
        /// <summary>
        /// Narrows the reference walk to references of one SciElement, the same filter
        /// SciMemberDefinition offers.
        /// </summary>
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, SciElement referencedElement);
        void visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor);
        /// <summary>
        /// Filters by an int kind, the type of the SciExpressionKind codes.
        /// </summary>
        void visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind);
        void visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor);
        /// <summary>
        /// Filters statements by an int kind, mirroring the expression overload.
        /// </summary>
        void visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind);
        /// <summary>
        /// A bool with no arguments, letting a caller check a scope before visiting it or reading
        /// its elements.
        /// </summary>
        bool isDeleted();
    } //-------------------------------------------------
    // JAVA2CS - JAVA INTERFACE - END
    //-------------------------------------------------
}
