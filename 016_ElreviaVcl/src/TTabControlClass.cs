using System;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl
{
	namespace ExtActns
	{
		#region Helper class declarations

		/// <summary>
		///   <para><c>TTabControlClass</c> is a plain descendant of <c>TCustomTabControl</c>, which provides a set of named tabs that represent different pages or categories.</para>
		/// </summary>
		internal class TTabControlClass : TCustomTabControl
		{
			/// <summary>
			/// Makes sure the Unit class constructor has run before this type is first used.
			/// </summary>
			static TTabControlClass()
			{
				// Perform class construction for our parent classes
				RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
			}

			public TTabControlClass(Component AOwner) : base(AOwner)
			{
			}

			#region Delegate class for type TTabControlClass

			/// <summary>
			/// Class record for TTabControlClass; its parent link is the TCustomTabControl record.
			/// </summary>
			[CLSCompliant(false)]
			[ComVisible(false)]
			protected internal class ti : TCustomTabControl.ni
			{
				public ti()
				{
					// Initialize the fields inherited from System.Object
					FInstanceTypeHandle = typeof (TTabControlClass).TypeHandle;

					// Initialize the fields inherited from Elrevia.Vcl.ComCtrls.TCustomTabControl
					FClassParent = ni.cse;
				}

			    static ti()
			    {
					// Keeps the one instance in cya, then forces the class constructor of
					// TTabControlClass.
					cya = new TTabControlClass.ti();
					RuntimeHelpers.RunClassConstructor(typeof (TTabControlClass).TypeHandle);
			    }

                /// <summary>
                /// Always returns a new TTabControlClass for the given owner.
                /// </summary>
                public override object __n44d8890f883820620ec58307(Component AOwner)
				{
					return new TTabControlClass(AOwner);
				}
			}

			#endregion Delegate class for type TTabControlClass
		}

		#endregion Helper class declaration for TTabControlClass
	}

}
