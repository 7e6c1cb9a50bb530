/*
 * Declares the enums that describe parsed declarations (parameter passing, member visibility,
 * declaration section kind, modifiers and object flags), plus an interface for import entries that
 * expose a caption, a kind, a help context id and an Invoke action.
 */
using System;
namespace Elrevia.Delphi
{
	public enum ParamModifier
	{
		None      = 0x00,
	    Var       = 0x01,
		Out = 0x02,
		Const      = 0x03,
		Params    = 0x04,
		ConstRef  = 0x05 // [Ref] const, which the Pascal plug-in (060) reads as const
	}
	public enum Visibility
	{
		None = 0,
		Private = 1,
		Protected = 2,
		Public = 3,
		Published = 4,
		Automated = 5,
		StrictPrivate = 6,
		StrictProtected = 7,
		/// <summary>
		/// Count equals the number of levels above it (None through StrictProtected, values 0 to
		/// 7), so it can size a table indexed by Visibility.
		/// </summary>
		Count = 8
	}
    public enum SectionType
    {
         Normal         , // Interface type method, function and variable declarations
         Const          , // typed constant
         ClassVar       , // Class Variable, can be published, shows up in Object Inspector
         Var            , // Static variable
         ThreadVar      , // Thread variable
         ResString      , // ResourceString definitions
    }
    [Flags]
    public enum Modifiers
    {
        /// <summary>
        /// None is zero, and each later member takes the next integer in order, starting with
        /// Absolute at 1.
        /// </summary>
        None = 0,
        Absolute,
        Abstract,
        Add,
        Assembler,
        Automated,
        CDecl,
        Class,
        Contains,
        Default,
        Deprecated,
        DispId,
        Dynamic,
        Experimental,
        Export,
        External,
        Far,
        Final,
        Forward,
        ILCode,
        Implements,
        Index,
        Inline,
        Library,
        Local,
        Managed,
        Message,
        Name,
        Near,
        NoDefault,
        Overload,
        Override,
        ClassOperator,
        Pascal,
        Packed,
        Platform,
        Reintroduce,
        Register,
        Resident,
        SafeCall,
        StdCall,
		MsThisCall,
        Static,
        Sealed,
        Unmanaged,
        Unsafe,
        VarArgs,
        Virtual,
        WinApi,
        Helper
    };
	[FlagsAttribute]
	public enum ObjectFlags
	{
		None        = 0x0,
        /// <summary>
        /// Abstract and Sealed occupy separate bits, so both can be set on one value; None means
        /// neither.
        /// </summary>
        Abstract    = 0x0004,
        Sealed      = 0x0040
	}
}
namespace Elrevia.Studio.Delphi
{
    internal interface IDelphiImport
    {
        string Caption { get; }
        void Invoke();
        string GetKind();
        int HelpContextId { get; }
        void AddUnitSym(string typeName, string fullName, object data);
    }
}
