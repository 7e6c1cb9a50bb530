using System;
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
/// A package of files and classes. canSetName is checked before setName.
/// </summary>
[JavaInterface]
[JavaInterfaces("2;com/elrevia/tg/sci/SciObject;com/elrevia/tg/sci/SciContainer;")]
public interface SciPackage : SciObject, SciContainer {
    string getName();
    void setName(string name);
    bool canSetName(string name);
    string getQualifiedName();
    SciPackage getParentPackage();
    SciFileEnumeration files();
    SciClassEnumeration classes();
    SciPackageEnumeration subpackages();
    // Is not to be used.
    [Obsolete(null, false)]
    string getModelPart();
    /// <summary>
    /// A name that stays unique where getQualifiedName may not.
    /// </summary>
    string getUniqueName();
}
}
