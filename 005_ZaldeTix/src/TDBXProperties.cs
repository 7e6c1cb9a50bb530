namespace ZaldeTix
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Vcl;
  using Elrevia.Delphi;
  using Elrevia.Vcl.Units;

  //  A collection of name=value pairs with common handling of connection
  //  strings.  When retrieving values, a string is always returned.
  [TUnitName("ZaldeTix.DBXCommon")]
  public partial class TDBXProperties : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.Classes.IPersistentHelper
  {
    private System.ComponentModel.Component FComponentOwner;
    private TDBXContext FDBXContext;

    #region internal Members

    internal string GetValue([In]String Name)
    {
      // Returns an empty string, never null-specific, when the name is absent; callers test with
      // IsNullOrEmpty, so a missing key and a key set to an empty value read the same.
      string Result = FProperties.get_Values(Name);
      return Result;
    }

    internal void SetValue([In]String Name,[In]String Value)
    {
      // Setting a value routes through the list, so it fires the list's OnChange and from there
      // this object's OnChange.
      FProperties.set_Values(Name, Value);
    }

    internal Int32 GetCount()
    {
      int Result = Properties.Count;
      return Result;
    }

    #endregion internal

    #region protected Members

    /// <summary>
    /// Wired as the list's change handler. It passes this object rather than the list as the
    /// sender, so subscribers see the TDBXProperties and not its inner TStringList.
    /// </summary>
    protected internal virtual void DoOnChange(System.Object Sender)
    {
      if (this.FOnChange != null)
      {
        this.FOnChange(this);
      }
    }

    #endregion protected

    #region Public Members

    /// <summary>
    /// The list is created before its OnChange is hooked, so building it raises no change
    /// notification.
    /// </summary>
    public TDBXProperties(TDBXContext DBXContext)
      : base()
    {
      // Runs the persistent helper set-up first, before any field is touched.
      Elrevia.Vcl.Classes.TPersistentHelper.Create(this);
      FDBXContext = DBXContext;
      FProperties = new TStringList();
      FOnChange = null;
      ((TStringList )(FProperties  as TStringList)).OnChange = DoOnChange;
    }

    // <summary> <p> Constructor for TDBXProperties <p/></summary>
    // <remarks> Used to create an instance of TDBXProperties when you don't
    //   have a DBX context.</remarks>

    public TDBXProperties()
      : base()
    {
      // FDBXContext stays null here, so GetRequiredValue throws TDBXError itself instead of
      // reporting through a context.
      Elrevia.Vcl.Classes.TPersistentHelper.Create(this);
      FProperties = new TStringList();
      FOnChange = null;
      ((TStringList )(FProperties  as TStringList)).OnChange = DoOnChange;
    }

    // <summary> <p> Return a boolean value from the property list, false if not
    //   found.  <p/></summary>

    // <returns>  A Boolean </returns>
    // <param name="Name"> The name of the property to retrieve </param>

    public bool GetBoolean([In]String Name)
    {
      // Only the first character counts. "True", "t" and "tx" give true; "1", "yes", an empty
      // value or a missing key give false.
      bool Result = false;
      string Value = this[Name];
      if (!string.IsNullOrEmpty(Value))
      {
        if (Value[0]=='t' || Value[0]=='T')
        {
          Result = true;
        }
      }
      return Result;
    }

    // <summary> <p> Return an integer value from the property list, -1 if not
    //   found.  <p/></summary>

    // <returns>  An Int32 </returns>
    // <param name="Name"> Name of property </param>

    public int GetInteger([In]String Name)
    {
      // -1 is returned both for a missing key and for an explicit "-1", so a caller cannot tell
      // the two apart.
      int Result = -1;
      string Value = this[Name];
      if (!string.IsNullOrEmpty(Value))
      {
        // A non-numeric value is not defaulted; whatever StrToInt does on bad input reaches the
        // caller.
        Result = SysUtils.StrToInt(Value);
      }
      return Result;
    }

    // <summary> <p> Return required property value, raise an exception  if
    //   needed property not found.  <p/></summary>
    //
    // <returns>  A String </returns>
    // <param name="Name"> Name of property you wish to retrieve </param>

    public string GetRequiredValue([In]String Name)
    {
      string Result = this[Name];
      // An empty value counts as missing, the same as an absent key.
      if (string.IsNullOrEmpty(Result))
      {
        string SRequiredProperty = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SRequiredProperty");
        string Msg;
        Object[] TempArray = new Object[] {Name};
        Msg = SysUtils.Format(SRequiredProperty, TempArray);
        // With a context, the failure is handed to the context's Error with code 29. Without one,
        // TDBXError is thrown directly with the same code and message.
        if (FDBXContext != null)
        {
          FDBXContext.Error(29, Msg);
        }
        else
        {
          throw new TDBXError(29, Msg);
        }
      }
      return Result;
    }

    // <summary> <p> One can manually remove or clean up the object by the dispose
    //    </p></summary>
    // <remarks>  Destructor of component class </remarks>

    [TIdentifierAttribute("Destroy")]
    public virtual void Dispose()
    {
      // Disposed_ makes a second call do nothing.
      if (!Disposed_)
      {
        ((TStringList )(FProperties  as TStringList)).OnChange = null;
        int J = 0;
        // Frees every object attached to a list entry before the list itself, because the list
        // here does not free them.
        int HighJ = FProperties.Count - 1;
        if (HighJ >= J)
        {
          HighJ++;
          do
          {
            Elrevia.Delphi.TObjectHelper.Free(FProperties.get_Objects(J));
            J++;
          }
          while (!(J==HighJ));
        }
        // FreeAndNil needs a ref object, so the field goes through a temporary. FProperties ends
        // up as whatever the temporary holds afterwards.
        object XFProperties = FProperties;
        SysUtils.FreeAndNil(ref XFProperties);
        FProperties = XFProperties as TStrings;
        Disposed_ = true;
      }
    }

    // <summary> <p> Clone an existing TDBXProperties object, preserving the
    //   property values  <p/></summary>

    // <returns>  A TDBXProperties </returns>

    public TDBXProperties Clone()
    {
      // Built through the class reference, so a subclass clone comes out as the subclass and runs
      // that subclass's context constructor. For the trace and pool sets this applies their
      // defaults first, and the merge then overwrites them.
      TDBXProperties Result = (ClassType() as TDBXPropertiesMeta).__n44d8890f883820620ec58307(FDBXContext) as TDBXProperties;
      // The merge overwrites same-named entries and appends the rest, so every source value wins
      // over a constructor default.
      Result.MergeProperties(Properties);
      return Result;
    }

    // <summary> <p> Set the owner of the TDBXProperties instance <p/></summary>

    // <param name="AOwner"> the owning component </param>

    public void SetComponentOwner(System.ComponentModel.Component AOwner)
    {
      FComponentOwner = AOwner;
    }

    public virtual System.MarshalByRefObject GetOwner()
    {
      // May be null when no component owner has been set.
      System.MarshalByRefObject Result = FComponentOwner;
      return Result;
    }

    // <summary> <p> Add a list of properties, allowing duplicate keys <p/></summary>

    // <param name="List"> A list of properties to add, in name=value form </param>

    public void AddProperties(Elrevia.Vcl.Classes.TStrings List)
    {
      // BeginUpdate and EndUpdate batch the notifications from the adds. The finally block makes
      // sure EndUpdate still runs if an add throws.
      FProperties.BeginUpdate();
      try
      {
        int I = 0;
        int HighI = List.Count - 1;
        if (HighI >= I)
        {
          HighI++;
          do
          {
            // The value is trimmed but the name is not. An existing entry with the same name is
            // kept, so lookups by name find whichever entry comes first.
            FProperties.Add(List.get_Names(I)+"="+SysUtils.Trim(List.get_ValueFromIndex(I)));
            I++;
          }
          while (!(I==HighI));
        }
      }
      finally
      {
        FProperties.EndUpdate();
      }
    }

    // <summary> <p> Add a list of properties, removing duplicate key's <p/></summary>
    // <remarks> If the key is already defined, its ignored.  This allows
    //   property defaults to be set before higher  levels of properties are
    //    added.  </remarks>

    // <param name="List"> the property with the default </param>

    public void AddUniqueProperties(Elrevia.Vcl.Classes.TStrings List)
    {
      // This method does not call BeginUpdate, so each add raises its own change notification.
      int I = 0;
      int HighI = List.Count - 1;
      if (HighI >= I)
      {
        HighI++;
        do
        {
          // Only names that are not yet present are added, so values already set, such as
          // defaults, take priority. Duplicates inside List itself are also dropped after their
          // first occurrence.
          if (FProperties.IndexOfName(List.get_Names(I))<0)
          {
            FProperties.Add(List.get_Names(I)+"="+SysUtils.Trim(List.get_ValueFromIndex(I)));
          }
          I++;
        }
        while (!(I==HighI));
      }
    }

    // <summary> Similar to AddProperties, replace duplicate values with values
    //   of source list </summary>

    // <param name="List"> provides the subvalues </param>

    public void MergeProperties(Elrevia.Vcl.Classes.TStrings List)
    {
      FProperties.BeginUpdate();
      try
      {
        int I = 0;
        int J;
        int HighI = List.Count - 1;
        if (HighI >= I)
        {
          HighI++;
          do
          {
            string S = List.get_Names(I);
            J = FProperties.IndexOfName(S);
            if (J<0)
            {
              // A new entry gets a trimmed value, but an overwrite on the next branch stores the
              // value untrimmed.
              FProperties.Add(S+"="+SysUtils.Trim(List.get_ValueFromIndex(I)));
            }
            else
            {
              FProperties.set_ValueFromIndex(J, List.get_ValueFromIndex(I));
            }
            I++;
          }
          while (!(I==HighI));
        }
      }
      finally
      {
        FProperties.EndUpdate();
      }
    }

    // <summary> Set a list of properties to be a connection string </summary>

    // <param name="ConnectionString"> Connection String delimited by ; and
    //   containing name=value  </param>

    public void SetProperties([In]String ConnectionString)
    {
      // StrictDelimiter makes ';' the only separator, so spaces stay inside a value. Setting
      // DelimitedText replaces the whole list; it does not add to it. For example "a=1;b=x y"
      // gives two entries, a=1 and b=x y.
      FProperties.Delimiter = ';';
      FProperties.StrictDelimiter = true;
      FProperties.DelimitedText = ConnectionString;
    }

    // <summary> <p> Add a new property to the list <p/></summary>

    // <param name="Name"> Name of property </param>
    // <param name="Value"> Property value </param>

    public void Add([In]String Name,[In]String Value)
    {
      // No check for an existing name and no trimming is done.
      FProperties.Add(Name+"="+Value);
    }

    // <summary> <p> Convert the internal list into separate name and value
    //   lists <p/></summary>
    // <remarks> Both arrays are resized to the number of properties. </remarks>
    //
    // <param name="Names"> Names list </param>
    // <param name="Values"> Values list </param>

    public void GetLists(ref string[] Names, ref string[] Values)
    {
      int I;
      int HighI;
      int Num = FProperties.Count;
      // Each array is rebuilt at Count length, keeping any old leading elements; every slot is
      // then overwritten below. An empty list yields two empty arrays, never null.
      string[] TempVar = new string[Num < 0 ? 0 : Num];
      if ((Num > 0) && (Names != null))
      {
        // The copy is truncated to the new length, so a longer old array loses its tail.
        Array.Copy(Names, TempVar, Math.Min(Names.Length, Num));
      }
      Names = TempVar;
      TempVar = new string[Num < 0 ? 0 : Num];
      if ((Num > 0) && (Values != null))
      {
        Array.Copy(Values, TempVar, Math.Min(Values.Length, Num));
      }
      Values = TempVar;
      I = 0;
      HighI = Num - 1;
      if (HighI >= I)
      {
        HighI++;
        do
        {
          Names[I] = FProperties.get_Names(I);
          Values[I] = FProperties.get_ValueFromIndex(I);
          I++;
        }
        while (!(I==HighI));
      }
    }

    // <summary> <p> Clear the current property list <p/></summary>

    public void Clear()
    {
      FProperties.Clear();
    }

    /// <summary>
    /// The indexer's name is Values, so other .NET languages see it as Values.
    /// </summary>
    [IndexerName("Values")]
    [Browsable(false)]
    public string this[[In]String Name]
    {
      get
      {
        string Result = GetValue(Name);
        return Result;
      }
      [param: In] set
      {
        SetValue(Name,value);
      }
    }

    // <summary> <p> The current list of properties, stored in an internal list
    //   <p/></summary>

    [Browsable(false)]
    public Elrevia.Vcl.Classes.TStrings Properties
    {
      get
      {
        Elrevia.Vcl.Classes.TStrings Result = FProperties;
        return Result;
      }
    }

    [Browsable(false)]
    public int Count
    {
      get
      {
        int Result = GetCount();
        return Result;
      }
    }

#region "event OnChange"

    /// <summary>
    /// Only one handler is held. Adding a handler replaces the previous one instead of chaining it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange()
    {
      Elrevia.Vcl.Classes.TNotifyEvent Result = FOnChange;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
    {
      FOnChange = Value;
    }

    // <param name="value"> <p> When the list is modified, this event is called
    //   <p/></p> </param>
    [Browsable(false)]
    public event Elrevia.Vcl.Classes.TNotifyEvent OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        // Removing clears the handler only when the given delegate is the one currently stored;
        // any other value is ignored.
        if (FOnChange == value)
        {
          this.set_OnChange(null);
        }
      }
    }

#endregion event

    #endregion Public

    #region iPersistent Members

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
    }

    void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
    {
      Elrevia.Vcl.Classes.TPersistentHelper.DefineProperties(this, Filer);
    }

    void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
      Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
    }

    public virtual string GetNamePath()
    {
      return Elrevia.Vcl.Classes.TPersistentHelper.GetNamePath(this);
    }

    public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
    {
      return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
    }

    #endregion iPersistent

    #region Delphi compatibility

    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(4u)]
    public static string ClassName(TDBXPropertiesMeta Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName((ClassReference)Self);
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TDBXPropertiesMeta Self, [In]String Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference)Self, Name);
    }

    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(TDBXPropertiesMeta Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference)Self);
    }

    [TMethodAttribute(4u)]
    public static System.Type ClassInfo(TDBXPropertiesMeta Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference)Self);
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TDBXPropertiesMeta Self, ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
    }

    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TDBXPropertiesMeta Self, [In]String AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference)Self, AName);
    }

    [TMethodAttribute(4u)]
    public static string MethodName(TDBXPropertiesMeta Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName((ClassReference)Self, ACode);
    }

    public object FieldAddress([In]String AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    #endregion Delphi compatibility

    static TDBXProperties()
    {
      // Forces the static initialiser of the unit class to run before any instance of this class
      // can be used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class TDBXPropertiesMeta : ClassReference
    {

      #region Constructor

      public TDBXPropertiesMeta()
        : base()
      {
        FInstanceTypeHandle = typeof(TDBXProperties).TypeHandle;
      }

      static TDBXPropertiesMeta()
      {
        // The shared class reference is created here. Subclass metas use rx as their FClassParent,
        // so it must exist before they are built.
        rx = new TDBXProperties.TDBXPropertiesMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXProperties).TypeHandle);
      }

      #endregion "Constructor"

      /// <summary>
      /// This is the virtual constructor used by Clone. Each subclass meta overrides it so that it
      /// returns its own type.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(TDBXContext DBXContext)
      {
        object Result = new TDBXProperties(DBXContext);
        return Result;
      }

      public virtual object __n44d8890f883820620ec58307()
      {
        object Result = new TDBXProperties();
        return Result;
      }
    }
  }
}
