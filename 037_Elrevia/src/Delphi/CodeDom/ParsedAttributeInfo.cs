/*
 * Keeps an attribute declaration's name and a new list of arguments, so adding or removing entries
 * in Arguments leaves the declaration's own collection unchanged.
 */
namespace Elrevia.Delphi.CodeDom
{
    using System;
    using System.CodeDom;
    using System.Collections;

    internal class ParsedAttributeInfo
    {
        internal CodeAttributeDeclaration AttrDecl;
        internal ArrayList Arguments;
        internal string Name;

        internal ParsedAttributeInfo(CodeAttributeDeclaration attrDecl)
        {
            this.AttrDecl = attrDecl;
            this.Arguments = new ArrayList(attrDecl.Arguments.Count);
            foreach (CodeAttributeArgument argument in attrDecl.Arguments)
            {
                // Each argument object is rebuilt from name and value, but the Value expression
                // itself is shared with the original declaration.
                this.Arguments.Add(new CodeAttributeArgument(argument.Name, argument.Value));
            }
            this.Name = attrDecl.Name;
        }
    }
}
