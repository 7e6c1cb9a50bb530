/*
 * Declares an alias type whose GetOriginalType returns typeof(TCollectionEditor.w).
 */
namespace Elrevia.Vcl.Design.ColnEdit
{
    public class TCollectionEditorClass : Elrevia.Delphi.TAliasTypeBase
    {
        public System.Type GetOriginalType()
        {
            return typeof(TCollectionEditor.w);
        }
    }
}
