using System;
using com.tormera.openapi.sci;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using Elrevia.JSCI;
#endif


namespace Elrevia.SCI.VS {
    /// <summary>
    /// Serves two factory interfaces at once: the SciGenericFactory visible through the using
    /// directives and the com.tormera.openapi.sci one. The lower-case members forward to the
    /// upper-case ones and cast the results back, so an object handed out must implement both
    /// interfaces or the cast fails.
    /// </summary>
    public partial class ClsGenericFactory : SciGenericFactory, com.tormera.openapi.sci.SciGenericFactory {

        /// <summary>
        /// Language key passed to every snippet this factory builds, so all of them are parsed and
        /// printed for the same language.
        /// </summary>
        string _lang;

        internal ClsGenericFactory(string lang) {
            _lang = lang;
        }

        SciFile SciGenericFactory.NewFile(string text) {
            throw new NotImplementedException();
        }

        SciClass SciGenericFactory.NewClass(string text) {
            return new VsClassAdapter(_lang, text, null);
        }

        System.Collections.IEnumerable SciGenericFactory.NewClasses(string text) {
            return null;
        }

        /// <summary>
        /// The context class is ignored, and the kind is left as UNKNOWN for the snippet to work
        /// out from the text.
        /// </summary>
        SciMember SciGenericFactory.NewMember(string text, SciClass context) {
            return new MemberSnippet(_lang, text, null, SciElementKind.Other);
        }

        SciParameter SciGenericFactory.NewParameter(string text) {
            return null;
        }

        SciCodeBlock SciGenericFactory.NewCodeBlock(string text) {
            return new MethodBodyBlock(text, _lang);
        }

        SciStatement SciGenericFactory.NewStatement(string text) {
            return null;
        }

        SciExpression SciGenericFactory.NewExpression(string text) {
            return new TextExpression(text, _lang);
        }

        SciMemberDefinition SciGenericFactory.NewMemberDefinition(string text) {
            return null;
        }

        System.Collections.IEnumerable SciGenericFactory.NewMembers(string text, SciClass context) {
            return null;
        }

        SciComment SciGenericFactory.NewComment(string text) {
            return null;
        }

        SciInitializer SciGenericFactory.NewInitializer(string text) {
            return null;
        }

        SciFile SciGenericFactory.NewFileIgnoreError(string text) {
            return null;
        }

        SciStatement SciGenericFactory.NewStatement(string text, SciScope context) {
            return null;
        }

        SciAttributeSection SciGenericFactory.NewAttributeSection(string text) {
            return null;
        }

        SciClrAttribute SciGenericFactory.NewClrAttribute(string text) {
            return null;
        }

        SciAccessor SciGenericFactory.NewAccessor(string text) {
            return null;
        }

        /// <summary>
        /// Casting to the interface selects the explicit SciGenericFactory implementations, which
        /// cannot be called through "this" directly.
        /// </summary>
        private SciGenericFactory AsGenericFactory() {
            return this;
        }

        /// <summary>
        /// NewFile throws NotImplementedException, so this call always throws rather than returning
        /// null.
        /// </summary>
        com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciGenericFactory.newFile(string text) {
            return (com.tormera.openapi.sci.SciFile)AsGenericFactory().NewFile(text);
        }

        com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciGenericFactory.newClass(string text) {
            return (com.tormera.openapi.sci.SciClass)AsGenericFactory().NewClass(text);
        }

        /// <summary>
        /// Whatever NewClasses returns, including null, is wrapped, so callers always get an
        /// enumeration object, never null.
        /// </summary>
        com.tormera.openapi.sci.@enum.SciClassEnumeration com.tormera.openapi.sci.SciGenericFactory.newClasses(string text) {
            return new SciClassEnumerationAdapter(AsGenericFactory().NewClasses(text));
        }

        com.tormera.openapi.sci.SciMember com.tormera.openapi.sci.SciGenericFactory.newMember(string text, com.tormera.openapi.sci.SciClass context) {
            return (com.tormera.openapi.sci.SciMember)AsGenericFactory().NewMember(text, (SciClass)context);
        }

        com.tormera.openapi.sci.SciParameter com.tormera.openapi.sci.SciGenericFactory.newParameter(string text) {
            return (com.tormera.openapi.sci.SciParameter)AsGenericFactory().NewParameter(text);
        }

        com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciGenericFactory.newCodeBlock(string text) {
            return (com.tormera.openapi.sci.SciCodeBlock)AsGenericFactory().NewCodeBlock(text);
        }

        com.tormera.openapi.sci.SciStatement com.tormera.openapi.sci.SciGenericFactory.newStatement(string text) {
            return (com.tormera.openapi.sci.SciStatement)AsGenericFactory().NewStatement(text);
        }

        com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciGenericFactory.newExpression(string text) {
            return (com.tormera.openapi.sci.SciExpression)AsGenericFactory().NewExpression(text);
        }

        com.tormera.openapi.sci.SciMemberDefinition com.tormera.openapi.sci.SciGenericFactory.newMemberDefinition(string text) {
            return (com.tormera.openapi.sci.SciMemberDefinition)AsGenericFactory().NewMemberDefinition(text);
        }

        /// <summary>
        /// Wrapped the same way as newClasses, so the result is never null even when NewMembers
        /// returns null.
        /// </summary>
        com.tormera.openapi.sci.@enum.SciMemberEnumeration com.tormera.openapi.sci.SciGenericFactory.newMembers(string text, com.tormera.openapi.sci.SciClass context) {
            return new SciMemberEnumerationAdapter(AsGenericFactory().NewMembers(text, (SciClass)context));
        }

        com.tormera.openapi.sci.SciComment com.tormera.openapi.sci.SciGenericFactory.newComment(string text) {
            return (com.tormera.openapi.sci.SciComment)AsGenericFactory().NewComment(text);
        }

        com.tormera.openapi.sci.SciInitializer com.tormera.openapi.sci.SciGenericFactory.newInitializer(string text) {
            return (com.tormera.openapi.sci.SciInitializer)AsGenericFactory().NewInitializer(text);
        }
    }
}
