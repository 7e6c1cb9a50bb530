using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Exception for invalid variant types.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantInvalidVarTypeError : EVariantError
	{
		/// <summary>
		/// A static constructor runs before the first instance is made and before any static member
		/// is accessed, so throwing this exception ahead of any other use of the library still
		/// leaves the unit initialised.
		/// </summary>
		static EVariantInvalidVarTypeError()
		{
			// RunClassConstructor forces the static constructor of the Variants unit type to run
			// now, so the library's support code is initialised before any instance of this
			// exception is created or its type is touched. The runtime runs a class constructor at
			// most once, so repeating this call in every exception type costs nothing after the
			// first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantInvalidVarTypeError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantInvalidVarTypeError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantInvalidVarTypeError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// Exception for variant type casting.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantTypeCastError : EVariantError
	{
		/// <summary>
		/// A static constructor is needed on every type, since code may construct this cast error
		/// directly without any earlier use of the library.
		/// </summary>
		static EVariantTypeCastError()
		{
			// Forces the Variants unit's static constructor, as in every other exception type in
			// this file. A derived class's static constructor does not run its base class's static
			// constructor, so each class must make this call itself.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeCastError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeCastError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeCastError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// Exception for variant type casting with NULLs.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantTypeNullCastError : EVariantTypeCastError
	{
		/// <summary>
		/// Static constructor for the null-cast case of the cast error.
		/// </summary>
		static EVariantTypeNullCastError()
		{
			// This class derives from EVariantTypeCastError, but creating an instance here does
			// not trigger the base type's static constructor, so the Variants unit is initialised
			// explicitly.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeNullCastError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeNullCastError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeNullCastError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// An exception that is raised when there is overflow during a cross-typecast of variants.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantTypeCastOverflowError : EVariantTypeCastError
	{
		static EVariantTypeCastOverflowError()
		{
			// Initialises the Variants unit for overflow errors. A subtype's static constructor
			// does not run its parent's static constructor, so this call cannot rely on
			// EVariantTypeCastError.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeCastOverflowError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeCastOverflowError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTypeCastOverflowError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// Exception for empty variants.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantIsEmptyError : EVariantError
	{
		static EVariantIsEmptyError()
		{
			// Initialises the Variants unit before an empty-variant error can be thrown.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantIsEmptyError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantIsEmptyError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantIsEmptyError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// Base exception for variant array errors.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantArrayError : EVariantError
	{
		static EVariantArrayError()
		{
			// Initialises the Variants unit for the base array error. Array subtypes repeat the
			// call because this static constructor need not have run when they are created.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// Exception for variants that are not arrays.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantNotAnArrayError : EVariantArrayError
	{
		static EVariantNotAnArrayError()
		{
			// Initialises the Variants unit for the not-an-array case.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantNotAnArrayError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantNotAnArrayError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantNotAnArrayError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// Exception for variants that are arrays.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantIsAnArrayError : EVariantArrayError
	{
		static EVariantIsAnArrayError()
		{
			// Initialises the Variants unit for the is-an-array case.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantIsAnArrayError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantIsAnArrayError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantIsAnArrayError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// An exception that is raised when failure occurs to create a variant array.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantArrayCreateError : EVariantArrayError
	{
		static EVariantArrayCreateError()
		{
			// Initialises the Variants unit when array creation fails.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayCreateError()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayCreateError( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayCreateError( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// An exception that is raised when an attempt is made to access a dimension of a variant array
	/// that does not exist.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantArrayInvalidDim : EVariantArrayError
	{
		static EVariantArrayInvalidDim()
		{
			// Initialises the Variants unit before an invalid-dimension error can surface.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayInvalidDim()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayInvalidDim( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantArrayInvalidDim( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}

	/// <summary>
	/// An exception that is raised when too many variant types are added.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantTooManyCustomTypes : EVariantError
	{
		static EVariantTooManyCustomTypes()
		{
			// Initialises the Variants unit before a too-many-custom-types error can be thrown.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.Variants ).TypeHandle );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTooManyCustomTypes()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTooManyCustomTypes( System.String message ) : base( message )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EVariantTooManyCustomTypes( System.String message, System.Exception innerException ) : base( message, innerException )
		{
		}

	}
}
