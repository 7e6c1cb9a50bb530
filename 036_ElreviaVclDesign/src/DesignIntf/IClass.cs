/*
 * Describes a class by name and parent. ClassParent returns another IClass, so the chain of
 * parents can be followed, and names can be tested with ClassNameIs.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IClass
	{
		bool ClassNameIs([global::System.Runtime.InteropServices.InAttribute()] string AClassName);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		string ClassName { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.DesignIntf.IClass ClassParent { get; }
	}
}
