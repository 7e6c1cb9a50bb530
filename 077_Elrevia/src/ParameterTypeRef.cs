/*
 * A type holder for parameters that writes new type text through the language's text editor on a
 * snapshot of the parameter's code element, then reloads the containing file's elements. Its
 * writer returns null, so SetText leaves the cached CodeTypeRef null afterwards.
 */
using EnvDTE;
using Elrevia.SCI.VS;
using Elrevia.SCI;


internal class ParameterTypeRef : CodeTypeRefHolder
{
    
    internal ParameterTypeRef( IDependencyProject clsElementSite, CodeTypeRef codeTypeRef, ClsObject owner, CodeTypeRefSetter setCodeTypeRef, SciTypeTextFactory setCodeSciTypeText, 
        CanonicalTextGetter getCodeSciTypeText ) : base( clsElementSite, codeTypeRef, owner, setCodeTypeRef, null, getCodeSciTypeText )
    {
        parameter = new ParameterSnapshot( owner.GetCodeElement() );
        // The snapshot and file are taken before the writer is installed, because
        // SetParameterTypeText needs both.
        file = ( ClsFile )owner.AsObject().ContainingFile;
        this.setCodeSciTypeText = new SciTypeTextFactory( this.SetParameterTypeText );
    }

    private CodeTypeRef SetParameterTypeText( string a )
    {
        LanguageFactory.CreateTextEditor( owner.AsObject().Language ).SciParameterSetTypeText( parameter, a );
        // Reloading with false refreshes the file's elements after the text edit.
        file.ReloadElements( false );
        return null;
    }

    private CodeParameter parameter;
    private ClsFile file;
}
