/*
 * Extends the .NET helper with Delphi queries and edits. It covers unit names and a project's main
 * source file, project flags, mapping an accessor to its member, resolving a type name within a
 * scope, adding forward declarations, paste positions for var sections, and qualified type text in
 * which one element can be replaced.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciNetHelper;")]
    public interface SciDelphiHelper : SciNetHelper {
        System.String getUnitName(SciFile file);
        bool isFromInterface(SciElement el);
        SciFile getMainSourceFile(SciProject proj);
        SciMember getAccessorMember(SciAccessor acc);
        bool isOfObject(SciDelegate deleg);
        bool isDelphiDotNet(SciProject proj);
        System.String getNewUnitPostfix(SciProject proj);
        int getVarPastePosition(SciCodeBlock blk);
        System.String getQualifiedTypeText(SciType type, System.String replace_element);
        void setAccessorsPastePolicy(SciCompoundMember property, bool copy_accessors);
        SciElement resolveType(System.String name, SciScope scope);
        /// <summary>
        /// Takes an array of local variables and returns an array of text positions for deletion.
        /// The flag chooses whether the first var section is kept.
        /// </summary>
        SciTextPositions[] getDeletePositionsForLocalVars(SciVariable[] localvars, bool keep_first_varsect);
        void ensureForward(SciObject anchor, SciClass needed);
        bool isInlineType(SciReference @ref);
        SciExpression getExpressionFromType(SciType type);
    }
}
