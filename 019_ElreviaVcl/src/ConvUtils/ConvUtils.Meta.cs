/*
 * Each MetaClass pairs one ConvUtils type with a single shared ClassReference. Its constructor
 * stores that type's runtime type handle in FInstanceTypeHandle, and the static Instance field
 * holds the object built when the nested class first initializes.
 */
namespace Elrevia.Vcl.ConvUtils
{
	// The class references the ConvUtils unit names its classes by.
	public partial class EConversionError
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaClass : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// This is created once during type initialization, but the constructor is public, so
			/// further objects with the same handle can still be made.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(EConversionError).TypeHandle; }
		}
	}
	public abstract partial class TConvTypeInfo
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaClass : Elrevia.Delphi.ClassReference
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(TConvTypeInfo).TypeHandle; }
		}
	}
	internal partial class TConvFamilyInfo
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaClass : Elrevia.Delphi.ClassReference
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(TConvFamilyInfo).TypeHandle; }
		}
	}
}
