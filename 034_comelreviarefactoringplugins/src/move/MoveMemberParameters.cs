/*
 * Holds the settings for moving members out of one class. The source is the containing class of
 * the first member, and the destination starts as that class's qualified name until setDestination
 * changes it. Members are resolved through MSInfo against the source, and getShowAbstract always
 * reports false.
 */
using com.elrevia.tg.sci;
using com.elrevia.refactoring.plugins.movemem;
using java.lang;
using com.elrevia.refactoring.plugins.util.sci;
namespace com.elrevia.refactoring.plugins.move
{
 	public  class MoveMemberParameters : MoveMemParametersBase
{
	//<constructor>
	public MoveMemberParameters(SciMember[] members)
		: base(members, true)
	{
	
		// Reads members[0], so an empty array throws; both fields are set only after the base
		// constructor has run.
		destination = members[0].getContainingClass().getQualifiedName();
		this.source = members[0].getContainingClass();
		
	}
	//</constructor>
	
	//<method>
	public override string getPresentableSignature(MSInfo info)
	{
		return SciTools.getPresentableSignature(info.getMember(source));
	}
	
	//</method>
	
	//<method>
	public virtual SciMember getMember(int index)
	{
		// The member at the given index is resolved against the source class.
		return getMemberInfo(index).getMember(source);
	}
	
	//</method>
	
	//<method>
	public virtual SciMember getMember(MSInfo info)
	{
		return info.getMember(source);
	}
	
	//</method>
	
	//<method>
	public override SciProject getProject()
	{
		return getSource().getProject();
	}
	
	//</method>
	
	//<method>
	public virtual SciClass getSource()
	{
		return source;
	}
	
	//</method>
	
	//<method>
	public virtual string getDestination()
	{
		return destination;
	}
	
	//</method>
	
	//<method>
	public virtual void setDestination(string destination)
	{
		this.destination = destination;
	}
	
	//</method>
	
	//<method>
	public override bool getShowAbstract()
	{
		return false;
	}
	
	//</method>
	
	//<field>
	private SciClass source;
	private string destination;
	//</field>
}
}
