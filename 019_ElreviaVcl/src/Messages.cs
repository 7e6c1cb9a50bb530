/*
 * Typed message wrappers, each giving named properties over the WParam or LParam of a TMessage.
 * Every property getter and setter delegates to a matching pair of accessors in the base class: Lo
 * or Hi for ushort halves, Bool for LongBool flags and LPSTR for strings. Each class has a
 * parameterless constructor and one that passes an existing TMessage to its base. A static
 * constructor in each class makes sure the Messages unit is initialised before the wrapper is
 * used.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public partial class TWMAskCBFormatName : TWMNoParams
	{
		/// <summary>
		/// Reads and writes through the same WParam-low accessor pair, so the value it returns is
		/// whatever that half holds, as a ushort from 0 to 65535.
		/// </summary>
		[Browsable(false)]
		public ushort NameLen
		{
			get
			{
				ushort Result;

				Result = GetWParamLo();
				return Result;
			}
			[param: In]
			set
			{
				SetWParamLo(value);
			}
		}

		/// <summary>
		/// Handles LParam as a string through the base LPSTR accessors, with no conversion or
		/// length check against NameLen at this level.
		/// </summary>
		[Browsable(false)]
		public string FormatName
		{
			get
			{
				string Result;

				Result = GetLParamLPSTR();
				return Result;
			}
			[param: In]
			set
			{
				SetLParamLPSTR(value);
			}
		}

		static TWMAskCBFormatName()
		{
			// Forces the Elrevia.Vcl.Units.Messages class constructor to run before any member of
			// this type is used, so unit-level state is initialised first. Every wrapper below
			// repeats this for the same reason.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMAskCBFormatName()
		{
		}

		/// <summary>
		/// Passing the message to the base class lets NameLen and FormatName read that message's
		/// parameters.
		/// </summary>
		public TWMAskCBFormatName(TMessage Message) : base(Message)
		{
		}
	}
}

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public class TWMDDE_Initiate : TWMDDEMessage
	{
		/// <summary>
		/// App uses the LParam Lo accessors and Topic uses the Hi accessors, so the two properties
		/// share one LParam but use separate accessor pairs.
		/// </summary>
		[Browsable(false)]
		public ushort App
		{
			get
			{
				ushort Result;

				Result = GetLParamLo();
				return Result;
			}
			[param: In]
			set
			{
				SetLParamLo(value);
			}
		}

		[Browsable(false)]
		public ushort Topic
		{
			get
			{
				ushort Result;

				Result = GetLParamHi();
				return Result;
			}
			[param: In]
			set
			{
				SetLParamHi(value);
			}
		}

		static TWMDDE_Initiate()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMDDE_Initiate()
		{
		}

		public TWMDDE_Initiate(TMessage Message) : base(Message)
		{
		}
	}
}

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public class TWMDDEDataRequest : TWMDDEMessage
	{
		/// <summary>
		/// Format and Item split LParam the same way as App and Topic: Format through the Lo
		/// accessors, Item through the Hi accessors.
		/// </summary>
		[Browsable(false)]
		public ushort Format
		{
			get
			{
				ushort Result;

				Result = GetLParamLo();
				return Result;
			}
			[param: In]
			set
			{
				SetLParamLo(value);
			}
		}

		[Browsable(false)]
		public ushort Item
		{
			get
			{
				ushort Result;

				Result = GetLParamHi();
				return Result;
			}
			[param: In]
			set
			{
				SetLParamHi(value);
			}
		}

		static TWMDDEDataRequest()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMDDEDataRequest()
		{
		}

		public TWMDDEDataRequest(TMessage Message) : base(Message)
		{
		}
	}
}

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public class TWMDevModeChange : TWMNoParams
	{
		/// <summary>
		/// Reads and writes the same LPSTR path as FormatName, on LParam.
		/// </summary>
		[Browsable(false)]
		public string Device
		{
			get
			{
				string Result;

				Result = GetLParamLPSTR();
				return Result;
			}
			[param: In]
			set
			{
				SetLParamLPSTR(value);
			}
		}

		static TWMDevModeChange()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMDevModeChange()
		{
		}

		public TWMDevModeChange(TMessage Message) : base(Message)
		{
		}
	}
}

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public class TWMMenuLoop : TWMNoParams
	{
		/// <summary>
		/// Maps WParam to a LongBool through the base Bool accessors.
		/// </summary>
		[Browsable(false)]
		public LongBool IsTrackPopup
		{
			get
			{
				LongBool Result;

				Result = GetWParamBool();
				return Result;
			}
			[param: In]
			set
			{
				SetWParamBool(value);
			}
		}

		static TWMMenuLoop()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMMenuLoop()
		{
		}

		public TWMMenuLoop(TMessage Message) : base(Message)
		{
		}
	}
}

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public class TWMGetIcon : TWMNoParams
	{
		/// <summary>
		/// Uses the same WParam Bool accessors as IsTrackPopup.
		/// </summary>
		[Browsable(false)]
		public LongBool BigIcon
		{
			get
			{
				LongBool Result;

				Result = GetWParamBool();
				return Result;
			}
			[param: In]
			set
			{
				SetWParamBool(value);
			}
		}

		static TWMGetIcon()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMGetIcon()
		{
		}

		public TWMGetIcon(TMessage Message) : base(Message)
		{
		}
	}
}
