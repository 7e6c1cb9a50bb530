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
    /// Creates packages, and is implemented by SciPlatformProject.
    /// </summary>
    [JavaInterface]
	public interface SciPackageFactory {
		SciPackage newPackage();
	}
}
