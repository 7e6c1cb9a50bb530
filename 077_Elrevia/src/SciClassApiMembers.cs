// The members of 076's SciProject and SciClass that the reflected library classes, written against
// another version of the API, did not hold.
internal abstract partial class LibraryProjectBase
{
    Elrevia.SCI.SciClass Elrevia.SCI.SciProject.FindClass(string qualifiedName, bool findInDependencies) {
        return ((Elrevia.SCI.SciProject)this).FindClass(qualifiedName);
    }

    Elrevia.SCI.SciElement Elrevia.SCI.SciProject.FindElement(string qualifiedName) {
        return FindElementByName(qualifiedName);
    }

    // a library is read-only: it makes no files
    void Elrevia.SCI.SciProject.SetSciPolicy(Elrevia.SCI.SciPolicy policy) {
    }
}

internal partial class SciClassElement
{
    // a reflected type is one class, never split in parts
    bool Elrevia.SCI.SciClass.IsSingleParted {
        get { return true; }
    }

    System.Collections.Generic.List<Elrevia.SCI.SciClassPart> Elrevia.SCI.SciClass.Parts {
        get { throw new System.NotSupportedException("Class is single parted"); }
    }
}

internal partial class VsClassAdapter
{
    // a copied class is held as one text
    bool Elrevia.SCI.SciClass.IsSingleParted {
        get { return true; }
    }

    System.Collections.Generic.List<Elrevia.SCI.SciClassPart> Elrevia.SCI.SciClass.Parts {
        get { throw new System.NotSupportedException("Class is single parted"); }
    }
}
