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
/// Builds model objects from source text: each method takes a string and returns an object of the
/// named kind, so a caller can create a file, class, member, statement, expression or type from its
/// written form rather than building it piece by piece.
/// </summary>
[JavaInterface]
public interface SciGenericFactory {
    /// <summary>
    /// JavaThrownExceptions records that SciGenericFactoryException may be thrown; C# has no
    /// checked exceptions, so the compiler does not force callers to catch it, and the throws
    /// clause remains only as a comment.
    /// </summary>
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciFile newFile(string text)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciClass newClass(string text)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciClassEnumeration newClasses(string text)/* throws SciGenericFactoryException*/;
    /// <summary>
    /// newMember and newMembers are the only methods here that take a SciClass context as well as
    /// the text; newClasses and newMembers return enumerations rather than a single object.
    /// </summary>
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciMember newMember(string text, SciClass context)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciParameter newParameter(string text)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciCodeBlock newCodeBlock(string text)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciStatement newStatement(string text)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciExpression newExpression(string text)/* throws SciGenericFactoryException*/;
    /// <summary>
    /// newMemberDefinition is the only method in this interface without the JavaThrownExceptions
    /// attribute.
    /// </summary>
    SciMemberDefinition newMemberDefinition(string text);
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciMemberEnumeration newMembers(string text, SciClass context)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciComment newComment(string text)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciInitializer newInitializer(string text)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciType newType(string text)/* throws SciGenericFactoryException*/;
}
}
