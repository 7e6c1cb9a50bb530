/*
 * Holds a type name string unchanged; Empty returns a new instance with an empty name on each
 * call.
 */
using Elrevia.SCI;
using EnvDTE;
using Elrevia.SCI.VS;
using VSLangProj;
using Elrevia.CSharp;

class TypeName
{
    private string name;
    internal TypeName (string fname)
    {
        this.name = fname;
    }
    
    internal static TypeName Empty ()
    {
        return new TypeName("");
    }
    
    internal string GetName ()
    {
        return this.name;
    }
}
