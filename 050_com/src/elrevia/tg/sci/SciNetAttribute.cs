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
    /// A single .NET attribute: its target specifier, with a check to call before setting it, the
    /// referenced attribute class, its argument expressions and its owner object.
    /// </summary>
    [JavaInterface]
    [JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
    public interface SciNetAttribute : SciObject {
        string getTargetSpecifier();
        bool canSetTargetSpecifier(string specifier);
        void setTargetSpecifier(string specifier);
        SciReference getAttributeClassRef();
        SciExpressionList getArgumentList();
        SciObject getOwner();
    }
}
