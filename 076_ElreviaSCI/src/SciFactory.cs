/*
 * Creates blank model objects for one language; both SciModel.GetFactory and SciProject.GetFactory
 * return this type. The methods that take a kind choose among classes, members, compound members,
 * accessors and directives by enum value, and NewType wraps an existing element.
 */
namespace Elrevia.SCI
{
	public interface SciFactory
	{
		SciNamespace NewNamesapce();
		SciFile NewFile();
		SciClass NewClass( SciElementKind kind );
		/// <summary>
		/// NewDelegate and one NewMethod overload both take an isProcedure flag.
		/// </summary>
		SciDelegate NewDelegate( bool isProcedure );
		SciField NewField();
		SciMethod NewMethod();
		SciMethod NewMethod( bool isProcedure );
		SciParameter NewParameter();
		SciInheritance NewInheritance();
		SciCompoundMember NewCompoundMember( SciElementKind kind );
		SciMember NewMember( SciElementKind kind );
		SciTag NewTag();
		SciMemberDefinition NewMemberDefinition(SciMember SciMember);
		SciCodeBlock NewCodeBlock();
		SciAccessor NewAccessor( SciElementKind kind );
		SciDirective NewDirective( SciDirectiveKind kind );
		SciTransferable NewTransferable();
		SciType NewType( SciElement referencedElement );
		SciInterfaceMemberSpecifier NewInterfaceMemberSpecifier( SciMember member );
	}
}
