/*
 * Entry point to the model: factories and helpers looked up by language string, the list of
 * supported languages, projects and their dependency relations, and the delta manager.
 */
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
[JavaInterface]
public interface SciModel {
    /// <summary>
    /// Marked Obsolete with error set to false, so calls compile with a warning only;
    /// getGenericFactory is the factory lookup that is not obsolete.
    /// </summary>
    [Obsolete(null, false)]
    SciFactory getFactory(string language);
    SciGenericFactory getGenericFactory(string language);
    SciLanguageHelper getLanguageHelper(string language);
    com.elrevia.tg.util.enums.StringEnumeration languages();
    bool isLanguageSupported(string language);
    [Obsolete(null, false)]
    void formatFile(SciFile sciFile);
    [Obsolete(null, false)]
    void commitChangedFiles();
    // additional functions
    SciProject getProject(object id, string language);
    com.elrevia.tg.sci.delta.SciDeltaManager getDeltaManager();
    SciProjectEnumeration dependencies(SciProject project);
    SciProjectEnumeration dependants(SciProject project);
    SciProjectEnumeration projects();
    void SynchronizeSource();
}
}
