/*
 * Keeps tracing settings as text in the inherited name=value list: a trace file name, a set of
 * trace flags and a driver switch. Each public property goes through a private getter or setter
 * that converts between the typed value and the stored string, so nothing is cached and every read
 * consults the list. The context constructor sets twelve flags, sets DriverUnit to DBXTrace and
 * sets DelegateDriver to true. The parameterless constructor writes nothing. The nested meta class
 * builds this type, so the base Clone returns a TDBXTraceProperties.
 */
namespace ZaldeTix
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl.Units;
	using Elrevia.Delphi;
	
	/// <summary>
	/// <p> TDBXTraceProperties specializes TDBXProperties for tracing </p>
	/// </summary>
	/// <seealso cref="ZaldeTix.TDBXProperties" />
	[TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceProperties : TDBXProperties
	{
		#region Private Methods

    /// <summary>
    /// Builds a ';'-separated list of flag names. It walks the TTraceFlag values from PARAMETER
    /// upward, tests each value's bit in Flags and appends the enum name when the bit is set. If
    /// two flags are set, the result is their two names joined by ';' in ascending bit order. An
    /// empty set gives an empty string.
    /// </summary>
    private String TraceFlagsToStr(TTraceFlags Flags)
    {
      TTraceFlag I;
      Type TypInfo_TTraceFlag = typeof(TTraceFlag);
      String Result = "";
      I = TTraceFlag.PARAMETER;
      do
      {
        if ((byte)I < 16 && ((ushort)Flags & (1 << (byte)I)) != 0)
          {
            if (Result != SysUtils.EmptyStr)
              {
                Result += ";";
              }
            Result += Elrevia.Vcl.TypInfo.Unit.GetEnumName(TypInfo_TTraceFlag, (byte)I);
          }
        I++;
      }
      while ((byte)I != 16);
      return Result;
    }

    private string GetTraceFile()
    {
      String Result = this[TDBXTraceProperties.StrTraceFile];
      return Result;
    }

    private TTraceFlags GetTraceFlags()
    {
      TTraceFlags Result = StrtoTraceFlags(this[TDBXTraceProperties.StrTraceFlags]);
      return Result;
    }

    private bool GetTraceDriver()
    {
      // A missing or unparsable value reads as false.
      bool Result = SysUtils.StrToBoolDef(this[TDBXTraceProperties.StrTraceDriver], false);
      return Result;
    }

    private void SetTraceFile([In]String Value)
    {
      this[TDBXTraceProperties.StrTraceFile] = Value;
    }

    private void SetTraceFlags([In]TTraceFlags Value)
    {
      this[TDBXTraceProperties.StrTraceFlags] = TraceFlagsToStr(Value);
    }

    private void SetTraceDriver([In]bool Value)
    {
      this[TDBXTraceProperties.StrTraceDriver] = SysUtils.BoolToStr(Value, true);
    }

		#endregion "Private"

		#region Public Methods

    public TDBXTraceProperties(TDBXContext DBXContext)
      : base(DBXContext)
    {
      // Goes through SetTraceFlags, so the list stores the flag names. FOnChange is still null at
      // this point, so no handler sees these defaults.
      this.TraceFlags = TTraceFlags.PARAMETER | TTraceFlags.ERROR | TTraceFlags.EXECUTE | TTraceFlags.COMMAND | TTraceFlags.CONNECT | TTraceFlags.TRANSACT | TTraceFlags.BLOB | TTraceFlags.MISC | TTraceFlags.VENDOR | TTraceFlags.READER | TTraceFlags.DRIVER_LOAD | TTraceFlags.METADATA;
      this["DriverUnit"] = "DBXTrace";
      this["DelegateDriver"] = SysUtils.BoolToStr(true, true);
    }

    public TDBXTraceProperties()
    {
    }

    static TDBXTraceProperties()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
    }

		#endregion "Public"

		#region Public Properties

		/// <summary>
		/// <p> Property to set the name of the trace file to be logged into
		/// </p>
		/// </summary>
		[Browsable(true)]
		public String TraceFile
		{
			get
			{
				String Result = GetTraceFile();
				return Result;
			}
			[param: In] set
			{
				SetTraceFile(value);
			}
		}

		/// <summary>
		/// <p> Property to turn on or off SQL tracing flags </p>
		/// </summary>
		[Browsable(true)]
		public TTraceFlags TraceFlags
		{
			get
			{
				TTraceFlags Result = GetTraceFlags();
				return Result;
			}
			[param: In] set
			{
				SetTraceFlags(value);
			}
		}

		/// <summary>
		/// <p> TraceDriver property to enable or disable the DBXTrace driver </p>
		/// </summary>
		[Browsable(true)]
		public bool TraceDriver
		{
			get
			{
				bool Result = GetTraceDriver();
				return Result;
			}
			[param: In] set
			{
				SetTraceDriver(value);
			}
		}

		#endregion "Public Properties"

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDBXTracePropertiesMeta : TDBXProperties.TDBXPropertiesMeta
    {
      public TDBXTracePropertiesMeta()
        :base()
      {
        FInstanceTypeHandle = typeof(TDBXTraceProperties).TypeHandle;
        FClassParent = TDBXProperties.TDBXPropertiesMeta.rx;
      }

      static TDBXTracePropertiesMeta()
      {
        xd = new TDBXTraceProperties.TDBXTracePropertiesMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTraceProperties).TypeHandle);
      }

      /// <summary>
      /// The base Clone creates its copy through this constructor. The clone therefore starts with
      /// the default flags and DriverUnit, and MergeProperties then copies the source values over
      /// them.
      /// </summary>
      public override object __n44d8890f883820620ec58307(TDBXContext DBXContext)
      {
        object Result = new TDBXTraceProperties(DBXContext);
        return Result;
      }

      public override object __n44d8890f883820620ec58307()
      {
        object Result = new TDBXTraceProperties();
        return Result;
      }
    }
	}
}
