/*
 * Three uint-backed values, AclInfoPad 0, AclRevisionInformation 1, AclSizeInformation 2, in
 * declaration order.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public enum TAclInformationClass : uint {
		AclInfoPad,
		AclRevisionInformation,
		AclSizeInformation
	}
}
