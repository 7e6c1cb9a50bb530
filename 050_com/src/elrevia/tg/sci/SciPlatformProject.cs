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
/// Groups per-language projects under one project id, fetched by language string, and exposes a
/// package tree from getRootPackage, with findPackage by qualified name and listeners that can be
/// added and removed.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciPackageFactory;")]
public interface SciPlatformProject : SciPackageFactory {
    object getProjectId();
    SciProjectEnumeration projects();
    SciProject getProject(string language);
    SciPackage getRootPackage();
    SciPackage findPackage(string qname);
    SciPackage getContainingPackage(SciFile file);
    void addPlatformProjectListener(com.elrevia.tg.sci.delta.SciPlatformProjectListener listener);
    void removePlatformProjectListener(com.elrevia.tg.sci.delta.SciPlatformProjectListener listener);
}
}
