/*
 * Packs member and parameter modifiers into one 64-bit flag set. Values from 2^31 upward (Dynamic,
 * ClassOf, Pure, the Parameter_ flags) need the ulong base. Some names share a bit: Const equals
 * Clr_Literal (2048), Shadows equals Clr_NewSlot (8192), and MethOverload equals Overloads
 * (8388608). A set bit therefore cannot show which of the paired names was meant.
 */
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Source {
	/// <summary>
	/// Summary description for SourceFlags.
	/// </summary>
	[System.Flags]
	public enum SciPropertiesAsFlags : ulong {
		None = 0,
		Clr_Public = 1,
		Clr_Private = 2,
		Clr_Family = 4,
		Clr_Assembly = 8,
		Clr_FamilyOrAssembly = 16,
		Clr_Static = 128,
		Clr_Sealed = 256,
		Clr_Abstract = 512,
		Clr_Virtual = 1024,
		Clr_Literal = 2048,
		Clr_Override = 4096,
		Clr_NewSlot = 8192,
		Clr_InitOnly = 16384,

		Pure = 137438953472,
		Volatile = 131072,
		Unsafe = 262144,

		Explicit = 524288,
		Implicit = 1048576,
		Operator = 2097152,
		Extern = 4194304,
		Const = 2048,
		Overloads = 8388608,
		WriteOnly = 16777216,
		Property_Default = 33554432,
		WithEvents = 67108864,
		Procedure = 134217728,
		Shadows = 8192,
		Default = 32,

		EventInMethodForm = 268435456,
		Dynamic = 2147483648,
		DelphiStatic = 4294967296,
		ClassHelper = 8589934592,
		ClassOf = 17179869184,
		MethOverload = 8388608,
		Published = 64,
		ThreadVar = 34359738368,
		ResString = 68719476736,
		Partial = 32768,
		Fixed = 65536,

		Parameter_Out = 1099511627776,
		Parameter_ByRef = 4398046511104,
		Parameter_Optional = 17592186044416,
		Parameter_Params = 35184372088832,
		Parameter_Const = 70368744177664,

		/// <summary>
		/// The groups the Pascal plug-in (060) reads and writes together: every visibility, every
		/// kind of virtual routine.
		/// </summary>
		VISIBILITY_ALL = Clr_Public | Clr_Private | Clr_Family | Clr_Assembly | Clr_FamilyOrAssembly | Published,
		/// <summary>
		/// The group adds 1024, 4096, 512, 256 and 2147483648, giving 2147489536. The visibility
		/// group above adds 1, 2, 4, 8, 16 and 64, giving 95.
		/// </summary>
		OPERATION_KIND_VIRTUAL_ALLFLAGS = Clr_Virtual | Clr_Override | Clr_Abstract | Clr_Sealed | Dynamic
		
	}
}
