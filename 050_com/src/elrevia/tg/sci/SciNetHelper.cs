/*
 * Adds .NET-specific calls to SciLanguageHelper: finding, adding and checking attribute sections
 * before or after an anchor object, reading and rewriting all attribute sections of an object at
 * once, getting an argument's passing mode as an int, the inheritances of a class part, and a
 * member's interface member list.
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
[JavaInterfaces("1;com/elrevia/tg/sci/SciLanguageHelper;")]
public interface SciNetHelper : SciLanguageHelper {
    SciNetAttributeSection getAttributeSection(SciObject anchor, bool before);
    SciNetAttributeSection addAttributeSection(SciObject anchor, bool before);
    bool canAddAttributeSection(SciObject anchor, bool before);
    SciTextPositions getAllAttributeSectionsPositions(SciObject sciObj);
    void setAllAttributeSectionsText(SciObject sciObj, string newText);
    int getParameterPassingMode(SciExpression argument);
    [Obsolete(null, false)]
    int translateExpressionKind(SciExpression expr);
    SciInheritanceEnumeration getInheritances(SciClassPart cp);
    SciInterfaceMemberList getInterfaceMemberList(SciMember method);
}
}
