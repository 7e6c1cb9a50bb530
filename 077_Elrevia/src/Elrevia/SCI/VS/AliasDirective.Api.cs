using Elrevia.SCI;

// The members of 076's SciAliasDirective that AliasDirective, written against another version of
// the API, did not hold: the aliased namespace or type is its reference text.
internal partial class AliasDirective
{
    string SciAliasDirective.NamespaceOrTypeName {
        get {
            return _aliasType;
        }
        set {
            _aliasType = value;
        }
    }

    bool SciAliasDirective.CanSetNamespaceOrTypeName( string newNamespaceOrTypeName ) {
        return true;
    }

    SciReference SciAliasDirective.GetReference() {
        return this;
    }
}
