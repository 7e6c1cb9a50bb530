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
/// Root of every model object: position, text, copy, cut, delete and replace, plus user properties.
/// </summary>
[JavaInterface]
public interface SciObject {
    /// the identifier string of the used language. Must be a constant [string] whose value is equal to one of constant strings in SciLanguage interface
    string getLanguage();
    /// file, where this object is located
    SciFile getContainingFile();
    /// scope, where this object is located
    SciScope getContainingScope();
    /// system specific positions (starting postion and follow position) where this object is situated in its file
    SciTextPositions getPositions();
    /// text representation of this object; 
    /// it must be of the form accepted by corresponding set method
    string getText();
    /// returns <code>true</code> in the case the object is read only, i.e. if it cannot be modified
    bool isReadOnly();
    // copy<br>
    // copies the object and all its sub-objects, relations and user properties
    SciObject copy();
    // cut<br>
    // cuts the object and all its sub-objects, relations and user properties
    SciObject cut();
    // canCut(system options)<br>
    // returns <code>true</code> if and only if cutting the object is possible. If cutting is not possible it means, that the object is "read only" or under current system options (project options)  it can't be cutted
    bool canCut();
    // delete<br>
    // deletes the object and all its sub-objects
    void delete();
    // canDelete(system options)<br>
    // returns <code>true</code> if and only if deleting the object is possible. If deleting not possible it means, that the object is "read only" or under current system options (project options) it can't be deleted
    bool canDelete();
    // replace<br>
    // replaces current object for a new object
    SciObject replace(SciObject newObject);
    // canPaste(object)
    // returns <code>true</code> if and only if replacing the object for the given new object - that is actually to put new object onto postion of this object
    // if return false it means, that the object is "read only" or under current system options (project options) it is not possible
    // pasting an object onto a position of another object will ensure fact, that the corresponding scopes are the same in both cases ,current and destination one, else false is returned
    bool canReplace(SciObject newObject);
    // setUserProperty
    // sets user defined property for this object
    void setUserProperty(object key, object value);
    // getUserProperty
    // gets user defined property for this object
    object getUserProperty(object key);
    /// <summary>
    /// The project that owns this object.
    /// </summary>
    SciProject getProject();
}
}
