/*
 * Reads a binary component stream and applies it to live components. Bytes pass through FBuffer,
 * with FBufPos as the next unread index and FBufEnd as the end of valid data: EnsureBuffer and
 * RefillBuffer keep enough unread bytes there, the Read overloads decode little-endian numbers
 * from it, and ReadValue, NextValue and EndOfList read or peek the one-byte marker that opens each
 * value. Typed readers such as ReadInteger, ReadString and ReadFloat build on those markers, and
 * ReadProperty and ReadPropValue write the values into properties found by name. ReadRootComponent
 * and ReadComponents set Root, Owner, Parent, FLookupRoot and the FFixups and FLoaded lists before
 * ReadComponent creates or finds each component and hands this reader to its ReadState. Component
 * and interface references are queued as fixups while reading and resolved afterwards, and the
 * components collected in FLoaded get their Loaded call at the end of ReadComponents or
 * ReadRootComponent.
 */
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using System;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;
using DelphiUnit = Elrevia.Delphi.Units.System;
using TObjectHelper = Elrevia.Delphi.TObjectHelper;
using TMethod = Elrevia.Delphi.TMethod;
using TClassReference = Elrevia.Delphi.ClassReference;

using bs = Elrevia.Vcl.Classes.IPersistentHelper;
using bn = Elrevia.Vcl.Classes.IVclComponent;
namespace Elrevia.Vcl.Classes {
  public partial class TReader : TFiler, IDisposable {
    /// <summary>
    /// Forces the type initializer of Unit to run before any TReader member is used, since the
    /// reader calls Unit's static members throughout.
    /// </summary>
    static TReader() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    /// <summary>
    /// Stream and buffer size are passed on to TFiler unchanged.
    /// </summary>
    public TReader(TStream Stream, int BufSize) : base(Stream, BufSize) {
    }
    /// <summary>
    /// Owner passed to CreateInstance for each new component. ReadDataInner switches it to the
    /// child owner while reading children and restores it afterwards.
    /// </summary>
    internal System.ComponentModel.Component FOwner;
    /// <summary>
    /// Parent handed to SetParentComponent for new components and to SetChildOrder. ReadComponent
    /// and ReadDataInner restore it after each nested read.
    /// </summary>
    internal System.ComponentModel.Component FParent;
    /// <summary>
    /// Pending TPropFixup and TPropIntfFixup entries. It is null outside a reference scope;
    /// ReadData and BeginReferences create it, and FreeFixups frees it together with its entries.
    /// </summary>
    internal TList FFixups = null;
    /// <summary>
    /// Components that get Loaded after reading. ReadComponent appends each component and its
    /// subcomponents; ReadRootComponent may borrow Unit.GlobalLoaded here instead of a list of its
    /// own.
    /// </summary>
    internal TList FLoaded = null;
    internal TFindMethodEvent FOnFindMethod;
    internal TFindMethodInstanceEvent FOnFindMethodInstance;
    internal TSetNameEvent FOnSetName;
    internal TReferenceNameEvent FOnReferenceName;
    internal TReaderError FOnError;
    internal TFindComponentInstanceEvent FOnFindComponentInstance;
    /// <summary>
    /// Name of the property path segment being resolved. DefineProperty and DefineBinaryProperty
    /// clear it when they consume the value, which tells ReadProperty the name was handled.
    /// </summary>
    internal string FPropName;
    /// <summary>
    /// Class lookup scoped to the root's class. It is set only while ReadComponents or
    /// ReadRootComponent runs and is freed in their finally blocks; FindFieldClass uses it when no
    /// field type matches.
    /// </summary>
    internal TClassFinder FClassFinder = null;
    /// <summary>
    /// When true, ReadProperty may hand a failure to Error instead of rethrowing it. ReadProperty
    /// sets it to false while DefineProperties runs.
    /// </summary>
    internal bool FCanHandleExceptions;
    /// <summary>
    /// Set by Dispose so the stream is moved back only once.
    /// </summary>
    protected internal bool Disposed_;
    //property OnAncestorNotFound: TAncestorNotFoundEvent read FOnAncestorNotFound write FOnAncestorNotFound;
    [BrowsableAttribute(false)]
    public event TAncestorNotFoundEvent OnAncestorNotFound {
      // Adding a handler replaces any handler already stored, so the reader holds at most one;
      // remove clears it only when the same delegate is passed. FindAncestorComponent asks this
      // handler after FLookupRoot gives no match.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnAncestorNotFound(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnAncestorNotFound() == (object)value) {
          this.set_OnAncestorNotFound(null);
        }
      }
    }

    /// <summary>
    /// Synchronized makes these accessors lock on this reader, the same lock the add and remove
    /// accessors take.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TAncestorNotFoundEvent get_OnAncestorNotFound() {
      return this.FOnAncestorNotFound;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnAncestorNotFound(TAncestorNotFoundEvent Value) {
      this.FOnAncestorNotFound = Value;
    }
    //property OnCreateComponent: TCreateComponentEvent read FOnCreateComponent write FOnCreateComponent;
    [BrowsableAttribute(false)]
    public event TCreateComponentEvent OnCreateComponent {
      // CreateComponentInstance calls this handler before CreateInstance; a component the handler
      // returns is used as is and CreateInstance is skipped.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnCreateComponent(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnCreateComponent() == (object)value) {
          this.set_OnCreateComponent(null);
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TCreateComponentEvent get_OnCreateComponent() {
      return this.FOnCreateComponent;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnCreateComponent(TCreateComponentEvent Value) {
      this.FOnCreateComponent = Value;
    }
    //property OnError: TReaderError read FOnError write FOnError;
    [BrowsableAttribute(false)]
    public event TReaderError OnError {
      // Error passes messages here. The handled flag the handler sets decides whether
      // ReadProperty, CreateComponentInstance, SetCompName, FindExistingComponent and the global
      // fixup loop in ReadRootComponent go on after a failure.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnError(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnError() == (object)value) {
          this.set_OnError(null);
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TReaderError get_OnError() {
      return this.FOnError;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnError(TReaderError Value) {
      this.FOnError = Value;
    }
    //property OnFindComponentClass: TFindComponentClassEvent read FOnFindComponentClass write FOnFindComponentClass;
    [BrowsableAttribute(false)]
    public event TFindComponentClassEvent OnFindComponentClass {
      // FindComponentClass calls this handler last, after the field and class-finder lookups, and
      // the handler can replace the class found.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnFindComponentClass(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnFindComponentClass() == (object)value) {
          this.set_OnFindComponentClass(null);
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TFindComponentClassEvent get_OnFindComponentClass() {
      return this.FOnFindComponentClass;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnFindComponentClass(TFindComponentClassEvent Value) {
      this.FOnFindComponentClass = Value;
    }
    //property OnFindComponentInstance: TFindComponentInstanceEvent read FOnFindComponentInstance write FOnFindComponentInstance;
    [BrowsableAttribute(false)]
    public event TFindComponentInstanceEvent OnFindComponentInstance {
      // DoFixupReferences asks this handler for a reference that Unit.FindNestedComponent did not
      // find.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnFindComponentInstance(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnFindComponentInstance() == (object)value) {
          this.set_OnFindComponentInstance(null);
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TFindComponentInstanceEvent get_OnFindComponentInstance() {
      return this.FOnFindComponentInstance;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnFindComponentInstance(TFindComponentInstanceEvent Value) {
      this.FOnFindComponentInstance = Value;
    }
    //property OnFindMethod: TFindMethodEvent read FOnFindMethod write FOnFindMethod;
    [BrowsableAttribute(false)]
    public event TFindMethodEvent OnFindMethod {
      // FindMethod lets this handler change the member found by name and clear its not-found flag.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnFindMethod(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnFindMethod() == (object)value) {
          this.set_OnFindMethod(null);
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TFindMethodEvent get_OnFindMethod() {
      return this.FOnFindMethod;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnFindMethod(TFindMethodEvent Value) {
      this.FOnFindMethod = Value;
    }
    //property OnFindMethodInstance: TFindMethodInstanceEvent read FOnFindMethodInstance write FOnFindMethodInstance;
    [BrowsableAttribute(false)]
    public event TFindMethodInstanceEvent OnFindMethodInstance {
      // FindMethodInstance calls this handler with a method prefilled from Root's class; if the
      // handler leaves notFound true, FindMethod runs instead.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnFindMethodInstance(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnFindMethodInstance() == (object)value) {
          this.set_OnFindMethodInstance(null);
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TFindMethodInstanceEvent get_OnFindMethodInstance() {
      return this.FOnFindMethodInstance;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnFindMethodInstance(TFindMethodInstanceEvent Value) {
      this.FOnFindMethodInstance = Value;
    }
    //property OnReferenceName: TReferenceNameEvent read FOnReferenceName write FOnReferenceName;
    [BrowsableAttribute(false)]
    public event TReferenceNameEvent OnReferenceName {
      // ReferenceName passes each fixup name through this handler, which may change it before
      // lookup.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnReferenceName(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnReferenceName() == (object)value) {
          this.set_OnReferenceName(null);
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TReferenceNameEvent get_OnReferenceName() {
      return this.FOnReferenceName;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnReferenceName(TReferenceNameEvent Value) {
      this.FOnReferenceName = Value;
    }
    //property OnSetName: TSetNameEvent read FOnSetName write FOnSetName;
    [BrowsableAttribute(false)]
    public event TSetNameEvent OnSetName {
      // SetName passes each streamed component name through this handler before it is assigned.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add {
        this.set_OnSetName(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove {
        if ((object)this.get_OnSetName() == (object)value) {
          this.set_OnSetName(null);
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TSetNameEvent get_OnSetName() {
      return this.FOnSetName;
    }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnSetName(TSetNameEvent Value) {
      this.FOnSetName = Value;
    }
    /// <summary>
    /// Owner and Parent are plain accessors over FOwner and FParent; ReadDataInner, ReadComponent
    /// and ReadComponents change them during a read.
    /// </summary>
    [BrowsableAttribute(false)]
    public System.ComponentModel.Component Owner { get { return FOwner; } set { FOwner = value; } }
    [BrowsableAttribute(false)]
    public System.ComponentModel.Component Parent { get { return FParent; } set { FParent = value; } }
    /// <summary>
    /// Reading gives the logical offset from GetPosition; writing seeks FStream and drops every
    /// buffered byte through SetPosition.
    /// </summary>
    [BrowsableAttribute(false)]
    public int Position { get { return this.GetPosition(); } set { this.SetPosition(value); } }
    /// <summary>
    /// PropName is the segment ReadProperty is resolving, for DefineProperties code to compare
    /// against.
    /// </summary>
    protected internal string PropName { get { return this.FPropName; } }
    protected internal bool CanHandleExceptions { get { return this.FCanHandleExceptions; } }
    /// <summary>
    /// Builds a component of componentClass by reflection. A constructor taking a Component gets
    /// owner directly; otherwise a parameterless constructor is used and the new component is
    /// inserted into owner when owner is not null. With neither constructor the message goes to
    /// Error and null is returned whatever the handler answers.
    /// </summary>
    internal System.ComponentModel.Component CreateInstance([Elrevia.Delphi.TAliasType(typeof(TComponentClass))] TClassReference componentClass, System.ComponentModel.Component owner)
    {
      ConstructorInfo constructor;
      System.ComponentModel.Component result;
      Type[] parameterTypes = new Type[1];
      object[] arguments = null;
      parameterTypes[0] = typeof(System.ComponentModel.Component);
      constructor = TObjectHelper.ClassInfo(componentClass).GetConstructor(parameterTypes);
      if ((object)constructor != null) {
        object[] ownerArguments = new object[1];
        ownerArguments[0] = owner;
        result = constructor.Invoke(ownerArguments) as System.ComponentModel.Component;
      } else {
        parameterTypes = new Type[] { };
        constructor = TObjectHelper.ClassInfo(componentClass).GetConstructor(parameterTypes);
        if ((object)constructor != null) {
          result = constructor.Invoke(arguments) as System.ComponentModel.Component;
          if (owner != null) {
            TComponentHelper.InsertComponent(owner, result);
          }
        } else {
          Error(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SNoConstructorFound"));
          result = null;
        }
      }
      return result;
    }
    /// <summary>
    /// Resolves each fixup collected in FFixups, then frees them. For each entry the stored name
    /// goes through ReferenceName, is looked up under the fixup's instance root, and
    /// OnFindComponentInstance gets a chance when that fails. Found references are written with
    /// ResolveReference; an unresolved one that MakeGlobalReference rejects still gets
    /// ResolveReference with null.
    /// </summary>
    internal void DoFixupReferences() {
      if (FFixups != null) {
        try {
          // Entries moved to Unit.GlobalFixups leave a null slot, which FreeFixups passes over
          // through the null-conditional Free.
          for (int i = 0; i <= FFixups.Count - 1; i++) {
            TPropFixup fixup = FFixups[i] as TPropFixup;
            string name = fixup.FName;
            ReferenceName(ref name);
            object reference = Unit.FindNestedComponent(fixup.FInstanceRoot, name);
            if (reference == null && FOnFindComponentInstance != null) {
              FOnFindComponentInstance(this, name, ref reference);
            }
            Unit.CheckFixup(FFixups[i] as TPropFixup);
            // An unresolved reference that MakeGlobalReference accepts moves to Unit.GlobalFixups. Its slot
            // is cleared, so this list no longer holds that fixup.
            if (reference == null && fixup.MakeGlobalReference()) {
              Unit.GlobalFixups.Add(FFixups[i]);
              FFixups[i] = null;
            } else {
              fixup.ResolveReference(reference);
            }
          }
        } finally {
          // FreeFixups runs even when a lookup throws, so FFixups is null when this method ends
          // either way.
          this.FreeFixups();
        }
      }
    }
    /// <summary>
    /// Makes sure at least count unread bytes sit in FBuffer starting at FBufPos. The first refill moves the
    /// leftover bytes to the front of FBuffer. FBuffer grows to exactly count only when FBuffer itself is still
    /// too short. Example: with 3 bytes left, count 10 and FBuffer of length 8, the refill can fill at
    /// most 8 bytes, so FBuffer is grown to 10 and refilled a second time to read the last 2.
    /// </summary>
    internal void EnsureBuffer(int count) {
      int remaining;
      remaining = base.FBufEnd - FBufPos;
      if (remaining < count) {
        this.RefillBuffer(remaining);
        if (((FBuffer != null) ? FBuffer.Length : 0) < count) {
          // This check runs before the allocation, so a length read from the data can never make
          // FBuffer bigger than the bytes that are really left.
          this.CheckAvailable(count);
          TReader reader = this;
          byte[] oldBuffer = reader.FBuffer;
          int newLength = count;
          if (count < 0) {
            newLength = 0;
          }
          byte[] newBuffer = new byte[newLength];
          if (count > 0 && oldBuffer != null) {
            int copyLength;
            if ((copyLength = oldBuffer.Length) > count) copyLength = count;
            if (copyLength > 0) Array.Copy(oldBuffer, newBuffer, copyLength);
          }
          reader.FBuffer = newBuffer;
          // Keeps everything already buffered, because FBufPos is 0 after the first refill.
          this.RefillBuffer(base.FBufEnd);
        }
        // Reached after the refills when fewer than count bytes are still available, for example
        // when FStream.Read returned fewer bytes than asked; callers then never index past
        // FBufEnd.
        if (base.FBufEnd - FBufPos < count) {
          throw new EReadError(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SReadError"));
        }
      }
    }
    private void CheckAvailable(int count) {
      // count must lie between 0 and (base.FStream.Size - base.FStream.Position) + (base.FBufEnd - FBufPos). Example:
      // Size 1000, Position 600, base.FBufEnd 512 and FBufPos 500 allow at most 412.
      if (count < 0 || count > base.FStream.Size - base.FStream.Position + (base.FBufEnd - FBufPos)) {
        throw new EReadError(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SReadError"));
      }
    }
    /// <summary>
    /// Frees each entry and the list, then sets FFixups to null. Null slots are skipped, and a call
    /// with FFixups already null does nothing, so ReadData and DoFixupReferences may both call it.
    /// </summary>
    internal void FreeFixups() {
      if (FFixups != null) {
        for (int i = 0; i <= FFixups.Count - 1; i++) {
          (FFixups[i] as TPropFixup)?.Free();
        }
        FFixups.Free();
        FFixups = null;
      }
    }
    /// <summary>
    /// Finds a class by name from the field types of instance's class. The first field whose type
    /// name matches decides: its class reference if the type derives from MarshalByRefObject,
    /// otherwise null, and then no further lookup is tried. With no matching field FClassFinder is
    /// asked when set, otherwise Unit.GetClass.
    /// </summary>
    [return: Elrevia.Delphi.TAliasType(typeof(TPersistentClass))]
    internal TClassReference FindFieldClass(object instance, [In]string className)
    {
      FieldInfo field;
      FieldInfo[] fields;
      fields = TObjectHelper.ClassInfo(DelphiUnit.ClassOfObject(instance)).GetFields();
      for (int i = 0; i <= ((fields != null) ? fields.Length : 0) - 1; i++) {
        field = fields[i];
        if (ClassNameMatches(className, field.FieldType.Name)) {
          if (typeof(MarshalByRefObject).IsAssignableFrom(field.FieldType)) {
            return DelphiUnit.GetClassReference(field.FieldType.TypeHandle);
          } else {
            return null;
          }
        }
      }
      if (FClassFinder != null) {
        return FClassFinder.GetClass(className);
      } else {
        return Unit.GetClass(className);
      }
    }
    internal int GetPosition() {
      // Gives the logical offset: bytes read into FBuffer but not yet used are taken off. Example:
      // base.FStream.Position 4096, base.FBufEnd 4096 and FBufPos 100 give 100.
      return (int)(base.FStream.Position - (base.FBufEnd - FBufPos));
    }
    /// <summary>
    /// Copies the last keep bytes of the filled region to the front of FBuffer, then reads into the
    /// space behind them.
    /// </summary>
    internal void RefillBuffer([DefaultParameterValue(0)] int keep) {
      // The keep bytes are the unread tail ending at FBufEnd. Example: FBufEnd 512 and keep 3 copy
      // bytes 509 to 511 to 0 to 2, and the read then fills up to FBuffer.Length minus 3 bytes
      // from offset 3.
      if (keep > 0) {
        Array.Copy(FBuffer, base.FBufEnd - keep, FBuffer, 0, keep);
      }
      base.FBufEnd = base.FStream.Read(ref FBuffer, keep, ((FBuffer != null) ? FBuffer.Length : 0) - keep);
      // A read of zero bytes means FStream has no more data; EReadError is thrown even when kept
      // bytes are still held.
      if (base.FBufEnd == 0) {
        throw new EReadError(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SReadError"));
      }
      // After this, base.FBufEnd counts the kept bytes plus the new ones, and FBufPos starts over at 0.
      base.FBufEnd += keep;
      FBufPos = 0;
    }
    /// <summary>
    /// Reads one component's body: a property list closed by a null marker, then a list of child
    /// components, each read with ReadComponent(null).
    /// </summary>
    internal void ReadDataInner(System.ComponentModel.Component instance) {
      while (!EndOfList()) {
        ReadProperty(instance);
      }
      ReadListEnd();
      // Owner and Parent are saved so the child list can change them and the finally block can put
      // them back for the enclosing read.
      System.ComponentModel.Component oldParent = Parent;
      System.ComponentModel.Component oldOwner = Owner;
      Parent = (DelphiUnit.GetClassHelper((object)instance, typeof(TComponentHelper)) as bn).GetChildParent();
      try {
        Owner = (DelphiUnit.GetClassHelper((object)instance, typeof(TComponentHelper)) as bn).GetChildOwner();
        // A component that reports no child owner gives its children Root as owner.
        if ((object)Owner == null) {
          Owner = Root;
        }
        while (!EndOfList()) {
          ReadComponent(null);
        }
        ReadListEnd();
      } finally {
        Parent = oldParent;
        Owner = oldOwner;
      }
    }
    /// <summary>
    /// Case-sensitive suffix match on a dot boundary. Example: name TButton against
    /// Elrevia.Vcl.StdCtrls.TButton: 7 is less than 28, the character at index 20 is a dot and the
    /// last seven characters are equal, so true. Against Elrevia.Vcl.StdCtrls.XTButton the
    /// character before the suffix is X, so false. Equal lengths need a full match.
    /// </summary>
    private static bool ClassNameMatches([In]string name, [In]string qualifiedName)
    {
      int nameLength = (name != null) ? name.Length : 0;
      int qualifiedLength = (qualifiedName != null) ? qualifiedName.Length : 0;
      if (nameLength > qualifiedLength) {
        return false;
      }
      if (nameLength < qualifiedLength && qualifiedName[qualifiedLength - nameLength - 1] != '.') {
        return false;
      }
      // i counts down, so name is compared left to right against the last nameLength characters of
      // qualifiedName.
      for (int i = nameLength - 1; i >= 0; i--) {
        if (name[nameLength - i - 1] != qualifiedName[qualifiedLength - i - 1]) {
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// Offers Message to OnError and returns the handled flag, false when no handler is set.
    /// Callers rethrow when it returns false.
    /// </summary>
    protected internal virtual bool Error(
      [In]string Message)
    {
      bool handled = false;
      if (FOnError != null) {
        FOnError(this, Message, ref handled);
      }
      return handled;
    }
    protected internal virtual System.ComponentModel.Component FindAncestorComponent(
      [In]string Name, [Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] TClassReference ComponentClass)
    {
      System.ComponentModel.Component result;
      string name = Name;
      result = null;
      // Looks in FLookupRoot first, then asks the OnAncestorNotFound handler. If both find nothing,
      // EStreamError is raised with the name.
      if (FLookupRoot != null) result = TComponentHelper.FindComponent(FLookupRoot, name);
      if ((object)result == null) {
        if (FOnAncestorNotFound != null) {
          FOnAncestorNotFound(this, name, ComponentClass, ref result);
        }
        if ((object)result == null) {
          throw EStreamError.CreateFmt(
            EReadError.MetaEReadError.Instance, DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SAncestorNotFound"), new Object[] { name });
        }
      }
      return result;
    }
    /// <summary>
    /// Searches fields of Root, then fields of FLookupRoot when that is a different component, then
    /// lets OnFindComponentClass replace the result. A null result, or one not derived from
    /// Component, goes to Unit.ClassNotFound.
    /// </summary>
    [return: Elrevia.Delphi.TAliasType(typeof(TComponentClass))]
    internal TClassReference FindComponentClass([In]string className)
    {
      TClassReference result;
      result = this.FindFieldClass(Root, className);
      if ((object)result == null && FLookupRoot != null && (object)FLookupRoot != Root) {
        result = this.FindFieldClass(FLookupRoot, className);
      }
      if ((object)FOnFindComponentClass != null) {
        FOnFindComponentClass(this, className, ref result);
      }
      if ((object)result == null || !TObjectHelper.InheritsFrom(result, DelphiUnit.GetClassReference(typeof(System.ComponentModel.Component).TypeHandle))) {
        Unit.ClassNotFound(className);
      }
      return result;
    }
    /// <summary>
    /// With an OnFindMethodInstance handler, method is prefilled with Root's method of that name
    /// and Root as Data, and notFound tells the handler whether the name was found. With no
    /// handler, or when the handler leaves notFound true, FindMethod does the lookup with Root as
    /// Data.
    /// </summary>
    protected internal virtual TMethod FindMethodInstance(System.ComponentModel.Component Root,
      [In]string MethodName)
    {
      TMethod method = default(TMethod);
      bool notFound;
      if (FOnFindMethodInstance != null) {
        method.Code = TObjectHelper.MethodAddress(DelphiUnit.ClassOfObject(Root), MethodName);
        method.Data = Root;
        notFound = object.ReferenceEquals(method.Code, null);
        FOnFindMethodInstance(this, MethodName, ref method, ref notFound);
      } else {
        notFound = true;
      }
      if (notFound) {
        method.Data = Root;
        method.Code = FindMethod(Root, MethodName);
      }
      return method;
    }
    /// <summary>
    /// Looks MethodName up on Root's class; OnFindMethod may supply or replace the member and clear
    /// notFound. A name still not found goes to Unit.PropValueError, and whatever member is held is
    /// returned.
    /// </summary>
    protected internal virtual System.Reflection.MemberInfo FindMethod(System.ComponentModel.Component Root,
      [In]string MethodName)
    {
      System.Reflection.MemberInfo method = TObjectHelper.MethodAddress(DelphiUnit.ClassOfObject(Root), MethodName);
      bool notFound = (object)method == null;
      if (FOnFindMethod != null) {
        FOnFindMethod(this, MethodName, ref method, ref notFound);
      }
      if (notFound) Unit.PropValueError();
      return method;
    }
    /// <summary>
    /// OnSetName may rewrite Name before it is assigned through the component helper. Name is
    /// passed by reference, so SetCompName's context.CompName also holds the rewritten name for its
    /// later FindGlobalComponent check.
    /// </summary>
    protected internal virtual void SetName(System.ComponentModel.Component Component,
      ref string Name)
    {
      if (FOnSetName != null) {
        FOnSetName(this, Component, ref Name);
      }
      (DelphiUnit.GetClassHelper((object)Component, typeof(TComponentHelper)) as bn).set_Name(Name);
    }
    /// <summary>
    /// Reads one property entry: a dotted path string, then its value. Each segment before the last
    /// must be a class-typed property holding a MarshalByRefObject, which becomes the instance for
    /// the next segment. The last segment is set with ReadPropValue or, when no such property
    /// exists, offered to DefineProperties so custom properties can consume the value.
    /// </summary>
    protected internal void ReadProperty(System.MarshalByRefObject AInstance)
    {
      ReadPropertyContext context = default(ReadPropertyContext);
      int start;
      int position;
      int pathLength;
      System.Reflection.MemberInfo propInfo;
      System.MarshalByRefObject instance;
      object subObject;
      context.AInstance = AInstance;
      try {
        context.PropPath = ReadStr();
        try {
          // position is 1-based to match DelphiUnit.Copy. Example: path Font.Style has length 10;
          // the scan stops at 5, so FPropName is Font and the loop moves into that object with
          // position 6; the next scan runs to 11, past 10, so FPropName becomes Style and the loop
          // ends.
          position = 1;
          string path = context.PropPath;
          pathLength = (path != null) ? path.Length : 0;
          instance = context.AInstance;
          FCanHandleExceptions = true;
          while (true) {
            start = position;
            for (; position <= pathLength && context.PropPath[position - 1] != '.'; position++) {
            }
            FPropName = DelphiUnit.Copy(context.PropPath, start, position - start);
            if (position > pathLength) {
              break;
            }
            propInfo = TypInfo.Unit.GetPropInfo(TObjectHelper.ClassType((object)instance), FPropName, default(TypInfo.TTypeKinds));
            if ((object)propInfo == null) {
              PropertyError(FPropName);
            }
            subObject = null;
            if (TypInfo.TTypeInfoHelper.Kind(TypInfo.TPropInfoHelper.PropType(propInfo)) == TypInfo.TTypeKind.tkClass) {
              subObject = TypInfo.Unit.GetObjectProp((object)instance, propInfo, (TClassReference)null);
            }
            // A segment whose value is not an object skips the value and reports an invalid path.
            if (!(subObject is System.MarshalByRefObject)) {
              PropPathError(this);
            }
            instance = subObject as System.MarshalByRefObject;
            position++;
          }
          propInfo = TypInfo.Unit.GetPropInfo(TObjectHelper.ClassType((object)instance), FPropName, default(TypInfo.TTypeKinds));
          if ((object)propInfo != null) {
            ReadPropValue(instance, propInfo);
          } else {
            // DefineProperties runs with FCanHandleExceptions false, so its errors reach the outer
            // catch and are rethrown unless a reader such as DefineBinaryProperty has set the flag
            // back.
            FCanHandleExceptions = false;
            (DelphiUnit.GetClassHelper((object)instance, typeof(TPersistentHelper)) as bs).DefineProperties(this);
            FCanHandleExceptions = true;
            // A non-empty FPropName means no DefineProperty or DefineBinaryProperty call matched,
            // so the value is skipped and reported as not found.
            if (DelphiUnit.CompareStr(FPropName, "") != 0) {
              PropertyError(FPropName);
            }
          }
        } catch (Exception propertyError) {
          // Any failure after the path was read is rethrown by RaisePropertyException as an
          // EReadError-class error naming the component, the path and the original message.
          DelphiUnit.CurrentException = propertyError;
          RaisePropertyException(ref context, propertyError);
          DelphiUnit.CurrentException = null;
        }
      } catch (Exception readError) {
        DelphiUnit.CurrentException = readError;
        // The error is swallowed only when handling is allowed and OnError marks it handled;
        // reading then goes on with the next property.
        if (!FCanHandleExceptions || !Error(readError.Message)) {
          throw;
        }
        DelphiUnit.CurrentException = null;
      }
    }
    /// <summary>
    /// Writes the next stream value into PropInfo on Instance, choosing the reader by the
    /// property's type kind.
    /// </summary>
    protected internal void ReadPropValue(System.MarshalByRefObject Instance,
      System.Reflection.MemberInfo PropInfo)
    {
      ReadPropValueContext context = default(ReadPropValueContext);
      context.PropInfo = PropInfo;
      context.Instance = Instance;
      // A read-only property is accepted only when it is class-typed and holds a Component whose
      // style includes csSubComponent; any other read-only property is reported through
      // Unit.ReadError.
      if (!TypInfo.Unit.CanWrite(context.PropInfo)) {
        if (TypInfo.TTypeInfoHelper.Kind(TypInfo.TPropInfoHelper.PropType(context.PropInfo)) != TypInfo.TTypeKind.tkClass
          || !(TypInfo.Unit.GetObjectProp((object)context.Instance, context.PropInfo, (TClassReference)null) is System.ComponentModel.Component)
          || (TComponentHelper.get_ComponentStyle(TypInfo.Unit.GetObjectProp((object)context.Instance, context.PropInfo, (TClassReference)null) as System.ComponentModel.Component) & TComponentStyle.csSubComponent) == 0) {
          Unit.ReadError(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SReadOnlyProperty"));
        }
      }
      System.Type propType = TypInfo.TPropInfoHelper.PropType(context.PropInfo);
      TMethod method;
      switch (TypInfo.TTypeInfoHelper.Kind(propType)) {
        case TypInfo.TTypeKind.tkInteger:
          // Integer properties accept an identifier, converted by the type's registered
          // ident-to-int function in SetIntIdent, or a plain integer.
          if (NextValue() == TValueType.vaIdent) {
            SetIntIdent(context.Instance, context.PropInfo, ReadIdent());
          } else {
            TypInfo.Unit.SetOrdProp((object)context.Instance, context.PropInfo, ReadInteger());
          }
          break;
        case TypInfo.TTypeKind.tkChar:
          // Char properties are read as a one-character string and stored as its byte value.
          TypInfo.Unit.SetOrdProp((object)context.Instance, context.PropInfo, (int)(byte)ReadAnsiChar());
          break;
        case TypInfo.TTypeKind.tkWChar:
          TypInfo.Unit.SetOrdProp((object)context.Instance, context.PropInfo, (int)ReadWideChar());
          break;
        case TypInfo.TTypeKind.tkEnumeration:
          TypInfo.Unit.SetEnumProp((object)context.Instance, context.PropInfo, ReadIdent());
          break;
        case TypInfo.TTypeKind.tkFloat:
          TypInfo.Unit.SetFloatProp((object)context.Instance, context.PropInfo, ReadFloat());
          break;
        case TypInfo.TTypeKind.tkLString: {
          Elrevia.Delphi.AnsiString ansiValue = default(Elrevia.Delphi.AnsiString);
          ansiValue.Data = DelphiUnit.StringToAnsiBytes(ReadString());
          TypInfo.Unit.SetAnsiStrProp((object)context.Instance, context.PropInfo, ansiValue);
          break;
        }
        case TypInfo.TTypeKind.tkString:
        case TypInfo.TTypeKind.tkWString:
          TypInfo.Unit.SetWideStrProp((object)context.Instance, context.PropInfo, ReadWideString());
          break;
        case TypInfo.TTypeKind.tkSet:
          TypInfo.Unit.SetSetProp((object)context.Instance, context.PropInfo, ReadSetAsText(propType));
          break;
        case TypInfo.TTypeKind.tkClass:
          // Class properties: nil stores 0, a collection is read into the collection the property
          // already holds, and any other value must be an identifier, queued as a fixup and
          // resolved after the read.
          switch (NextValue()) {
            case TValueType.vaNil:
              ReadValue();
              TypInfo.Unit.SetOrdProp((object)context.Instance, context.PropInfo, 0);
              break;
            case TValueType.vaCollection:
              ReadValue();
              ReadCollection(TypInfo.Unit.GetObjectProp((object)context.Instance, context.PropInfo, (TClassReference)null) as TCollection);
              break;
            default:
              SetObjectIdent(this, context.Instance, context.PropInfo, ReadIdent());
              break;
          }
          break;
        case TypInfo.TTypeKind.tkMethod:
          if (NextValue() == TValueType.vaNil) {
            ReadValue();
            TypInfo.Unit.SetMethodProp((object)context.Instance, context.PropInfo, NilMethod.Value);
          } else {
            method = FindMethodInstance(Root, ReadIdent());
            // If the lookup returns no code, the property keeps its old value.
            if ((object)method.Code != null) {
              TypInfo.Unit.SetMethodProp((object)context.Instance, context.PropInfo, method);
            }
          }
          break;
        case TypInfo.TTypeKind.tkVariant:
          ReadVariantProp(this, ref context);
          break;
        case TypInfo.TTypeKind.tkInt64:
          TypInfo.Unit.SetInt64Prop((object)context.Instance, context.PropInfo, ReadInt64());
          break;
        case TypInfo.TTypeKind.tkInterface:
          ReadInterfaceProp(ref context, this);
          break;
        // tkUnknown reads nothing, so no value bytes are consumed for it.
        case TypInfo.TTypeKind.tkUnknown:
          break;
      }
    }
    /// <summary>
    /// Lets OnReferenceName rewrite a fixup's component name before DoFixupReferences looks it up.
    /// </summary>
    protected internal virtual void ReferenceName(ref string Name)
    {
      if (FOnReferenceName != null) {
        FOnReferenceName(this, ref Name);
      }
    }
    /// <summary>
    /// Skips the unread value first, so the stream stays on the next property if the error is
    /// handled, then reports the name.
    /// </summary>
    protected internal void PropertyError([In]string Name)
    {
      SkipValue();
      Unit.PropertyNotFound(Name);
    }
    /// <summary>
    /// When no fixup list exists this call owns one: it creates FFixups, reads, resolves references
    /// and frees the list. Inside ReadComponents or another reference scope FFixups already exists,
    /// so fixups wait for the caller's FixupReferences.
    /// </summary>
    protected internal void ReadData(System.ComponentModel.Component Instance)
    {
      if (FFixups == null) {
        FFixups = new TList();
        try {
          this.ReadDataInner(Instance);
          this.DoFixupReferences();
        }
        finally {
          this.FreeFixups();
        }
      } else {
        this.ReadDataInner(Instance);
      }
    }
    /// <summary>
    /// Converts the text from ReadSetAsText to its integer value through GetSetValue.
    /// </summary>
    protected internal int ReadSet(System.Type SetType)
    {
      return global::System.Convert.ToInt32(TypInfo.Unit.GetSetValue(SetType, ReadSetAsText(SetType)));
    }
    /// <summary>
    /// Expects a set marker, then element names as short strings ending with an empty one. Each
    /// name gets a leading space: fsBold, fsItalic and the empty terminator give " fsBold
    /// fsItalic".
    /// </summary>
    protected internal string ReadSetAsText(System.Type SetType)
    {
      TValueType valueType;
      string name;
      string result;
      try {
        valueType = this.ReadValue();
        if (valueType != TValueType.vaSet) {
          Unit.PropValueError();
        }
        result = "";
        do {
          name = this.ReadStr();
          if (DelphiUnit.CompareStr(name, "") != 0) result = result + " " + name;
        } while (DelphiUnit.CompareStr(name, "") != 0);
      } catch (Exception error) {
        DelphiUnit.CurrentException = (error is RuntimeWrappedException) ? ((RuntimeWrappedException)error).WrappedException : error;
        // On failure the remaining names up to the empty terminator are read off before
        // rethrowing, so the stream stays on the next value.
        SkipSetBody();
        throw;
      }
      return result;
    }
    /// <summary>
    /// Seeks FStream and discards every buffered byte, so the next read refills from the new place.
    /// </summary>
    protected internal void SetPosition(int Value)
    {
      base.FStream.Position = Value;
      FBufPos = 0;
      base.FBufEnd = 0;
    }
    /// <summary>
    /// Reads and discards Count bytes through a 256-byte scratch buffer. Example: Count 600 reads
    /// 256, 256, then 88. Zero or negative Count reads nothing.
    /// </summary>
    protected internal void SkipBytes(int Count)
    {
      byte[] buffer = new byte[256];
      if (Count > 0) {
        do {
          if (Count > 256) {
            Read(ref buffer, 256);
            Count = Count - 256;
          } else {
            Read(ref buffer, Count);
            Count = 0;
          }
        } while (!(Count <= 0));
      }
    }
    /// <summary>
    /// Reads names up to and including the empty terminator.
    /// </summary>
    protected internal void SkipSetBody()
    {
      string name;
      do {
        name = this.ReadStr();
      } while (DelphiUnit.CompareStr(name, "") != 0);
    }
    /// <summary>
    /// Skips one property entry: its name string and its value.
    /// </summary>
    protected internal void SkipProperty()
    {
      ReadStr();
      SkipValue();
    }
    /// <summary>
    /// With SkipHeader the prefix, class name and component name are read first; without it the
    /// caller has already read them, as in Recover. Then the property list and the child list are
    /// skipped, children recursively.
    /// </summary>
    protected internal void SkipComponent(bool SkipHeader)
    {
      TFilerFlags flags = default;
      int childPos = default;
      if (SkipHeader) {
        this.ReadPrefix(ref flags, ref childPos);
        this.ReadStr();
        this.ReadStr();
      }
      while (!EndOfList()) {
        SkipProperty();
      }
      ReadListEnd();
      while (!EndOfList()) {
        SkipComponent(true);
      }
      ReadListEnd();
    }
    public virtual void Dispose()
    {
      if (!this.Disposed_) {
        // Moves base.FStream back by the bytes that were read into FBuffer but not used. base.FStream then sits
        // just after the last byte used. Disposed_ makes a second call do nothing.
        base.FStream.Seek(FBufPos - base.FBufEnd, TSeekOrigin.soCurrent);
        this.Disposed_ = true;
      }
    }
    /// <summary>
    /// Opens a reference scope with new FLoaded and FFixups lists, closed by EndReferences.
    /// ReadData inside the scope then leaves fixups for FixupReferences.
    /// </summary>
    public void BeginReferences()
    {
      this.FLoaded = new TList();
      this.FFixups = new TList();
    }
    /// <summary>
    /// Consumes one marker and compares it with Value. On a mismatch FBufPos steps back one byte so
    /// SkipValue skips the whole wrong value, marker included, before the error is reported.
    /// </summary>
    public void CheckValue(TValueType Value)
    {
      if (ReadValue() != Value) {
        FBufPos = FBufPos - 1;
        this.SkipValue();
        Unit.PropValueError();
      }
    }
    /// <summary>
    /// Called from DefineProperties during ReadProperty. When Name matches the pending FPropName
    /// case-insensitively and a reader is given, it consumes the value, and clearing FPropName
    /// tells ReadProperty the property was found.
    /// </summary>
    public override void DefineProperty([In]string Name,
      TReaderProc ReadData, TWriterProc WriteData, bool HasData)
    {
      if (Elrevia.Vcl.Units.SysUtils.SameText(Name, FPropName) && ReadData != null) {
        ReadData(this);
        this.FPropName = "";
      }
    }
    /// <summary>
    /// Binary form of DefineProperty: expects a binary marker, a 4-byte length and that many bytes,
    /// copied into a TMemoryStream that ReadData receives and that is freed afterwards.
    /// </summary>
    public override void DefineBinaryProperty([In]string Name, TStreamProc ReadData,
      TStreamProc WriteData, bool HasData)
    {
      TMemoryStream stream;
      int size = 0;
      if (Elrevia.Vcl.Units.SysUtils.SameText(Name, FPropName) && ReadData != null) {
        // A wrong marker is stepped back and skipped whole so the stream stays aligned;
        // FCanHandleExceptions is set first so OnError may handle the error.
        if (ReadValue() != TValueType.vaBinary) {
          FBufPos = FBufPos - 1;
          this.SkipValue();
          FCanHandleExceptions = true;
          Unit.PropValueError();
        }
        stream = new TMemoryStream();
        try {
          this.Read(ref size, 4);
          // CheckAvailable rejects a negative length, or one larger than the bytes left, before
          // SetSize allocates memory for it.
          this.CheckAvailable(size);
          stream.SetSize((long)size);
          byte[] memory = stream.Memory;
          this.Read(ref memory, size);
          // The value is fully consumed at this point, so errors from the ReadData callback may go
          // to OnError.
          FCanHandleExceptions = true;
          ReadData(stream);
        }
        finally {
          stream.Free();
        }
        FPropName = "";
      }
    }
    public bool EndOfList()
    {
      // Looks at the next value without using it: ReadValue moves FBufPos on by one, and the next line
      // takes that back.
      bool result = this.ReadValue() == TValueType.vaNull;
      FBufPos = FBufPos - 1;
      return result;
    }
    /// <summary>
    /// Frees pending fixups without resolving them, then frees FLoaded.
    /// </summary>
    public void EndReferences()
    {
      this.FreeFixups();
      this.FLoaded.Free();
      this.FLoaded = null;
    }
    /// <summary>
    /// Resolves local fixups, then global ones, then calls Loaded on each component in FLoaded in
    /// list order.
    /// </summary>
    public void FixupReferences()
    {
      this.DoFixupReferences();
      Unit.GlobalFixupReferences();
      for (int i = 0; i <= this.FLoaded.Count - 1; i++) {
        (DelphiUnit.GetClassHelper((object)(this.FLoaded[i] as System.ComponentModel.Component), typeof(TComponentHelper)) as bn).Loaded();
      }
    }
    public override void FlushBuffer()
    {
      // Position is computed from FBufPos and base.FBufEnd, so it must be read before they are set to zero.
      base.FStream.Position = Position;
      FBufPos = 0;
      base.FBufEnd = 0;
    }
    public TValueType NextValue()
    {
      TValueType valueType;
      valueType = this.ReadValue();
      // Moves FBufPos back one step after ReadValue, so the next ReadValue sees the same marker again.
      this.FBufPos = this.FBufPos - 1;
      return valueType;
    }
    /// <summary>
    /// Copies Count bytes into Buffer at Offset, refilling FBuffer whenever it runs empty instead
    /// of growing it, so any Count works with the fixed buffer size. Example: 10 bytes left and
    /// Count 25 copy 10, refill, then copy 15.
    /// </summary>
    public void Read(ref byte[] Buffer, int Offset, int Count)
    {
      int available = default;
      if (Count > 0) {
        do {
          available = base.FBufEnd - this.FBufPos;
          // RefillBuffer(0) keeps nothing, since every buffered byte has been used.
          if (available <= 0) {
            this.RefillBuffer(0);
            available = base.FBufEnd;
          }
          if (available > Count) {
            available = Count;
          }
          System.Array.Copy(this.FBuffer, this.FBufPos, Buffer, Offset, available);
          Count = Count - available;
          Offset = Offset + available;
          this.FBufPos = this.FBufPos + available;
        } while (!(Count <= 0));
      }
    }
    public void Read(ref byte[] Buffer, int Count)
    {
      this.Read(ref Buffer, 0, Count);
    }
    /// <summary>
    /// Reads Count bytes and keeps only the first; the rest are skipped. Count 0 gives 0 and moves
    /// nothing.
    /// </summary>
    public void Read(ref byte Buffer, [DefaultParameterValue(1)] int Count)
    {
      Buffer = 0;
      this.EnsureBuffer(Count);
      if (Count >= 1) {
        Buffer = FBuffer[FBufPos];
      }
      FBufPos = FBufPos + Count;
    }
    /// <summary>
    /// Count 1 reads one byte; Count 2 or more reads a two-byte character, low byte first. FBufPos
    /// moves by Count either way.
    /// </summary>
    public void Read(ref char Buffer, [DefaultParameterValue(2)] int Count)
    {
      Buffer = (char)0;
      this.EnsureBuffer(Count);
      if (Count == 1) {
        Buffer = (char)(FBuffer[FBufPos]);
      } else {
        if (Count >= 2) {
          Buffer = (char)(FBuffer[FBufPos] | (FBuffer[FBufPos + 1] << 8));
        }
      }
      FBufPos = FBufPos + Count;
    }
    public void Read(ref Elrevia.Delphi.AnsiChar Buffer, [DefaultParameterValue(1)] int Count)
    {
      Buffer = (Elrevia.Delphi.AnsiChar)0;
      this.EnsureBuffer(Count);
      if (Count >= 1) {
        Buffer = (Elrevia.Delphi.AnsiChar)(FBuffer[FBufPos]);
      }
      FBufPos = FBufPos + Count;
    }
    public void Read(ref sbyte Buffer, [DefaultParameterValue(1)] int Count)
    {
      Buffer = 0;
      this.EnsureBuffer(Count);
      if (Count > 0) {
        Buffer = (sbyte)(FBuffer[FBufPos]);
        if (Count > 1) {
          Buffer = (sbyte)(Buffer | ((sbyte)(FBuffer[FBufPos + 1] << 8)));
        }
      }
      FBufPos = FBufPos + Count;
    }
    /// <summary>
    /// Little-endian: bytes 34 then 12 (hex) with Count 2 give 0x1234. Count 1 gives only the low
    /// byte, unsigned.
    /// </summary>
    public void Read(ref short Buffer, [DefaultParameterValue(2)] int Count)
    {
      Buffer = 0;
      this.EnsureBuffer(Count);
      if (Count > 0) {
        Buffer = (short)(FBuffer[FBufPos]);
        if (Count > 1) {
          Buffer = (short)(Buffer | (FBuffer[FBufPos + 1] << 8));
        }
      }
      FBufPos = FBufPos + Count;
    }
    public void Read(ref ushort Buffer, [DefaultParameterValue(2)] int Count)
    {
      Buffer = (ushort)0;
      this.EnsureBuffer(Count);
      if (Count > 0) {
        Buffer = (ushort)(FBuffer[FBufPos]);
        if (Count > 1) {
          Buffer = (ushort)(Buffer | (FBuffer[FBufPos + 1] << 8));
        }
      }
      FBufPos = FBufPos + Count;
    }
    /// <summary>
    /// Builds a little-endian value from up to four bytes; bytes past four are skipped. Example:
    /// bytes 01 00 00 80 (hex) give 0x80000001, a negative int.
    /// </summary>
    public void Read(ref int Buffer, [DefaultParameterValue(4)] int Count)
    {
      Buffer = 0;
      this.EnsureBuffer(Count);
      if (Count > 0) {
        Buffer = FBuffer[FBufPos];
        if (Count > 1) {
          Buffer = Buffer | (FBuffer[FBufPos + 1] << 8);
          if (Count > 2) {
            Buffer = Buffer | (FBuffer[FBufPos + 2] << 16);
            if (Count > 3) {
              Buffer = Buffer | (FBuffer[FBufPos + 3] << 24);
            }
          }
        }
      }
      FBufPos = FBufPos + Count;
    }
    public void Read(ref uint Buffer, [DefaultParameterValue(4)] int Count)
    {
      Buffer = (uint)0;
      this.EnsureBuffer(Count);
      if (Count > 0) {
        Buffer = (uint)(FBuffer[FBufPos]);
        if (Count > 1) {
          Buffer = Buffer | (uint)(FBuffer[FBufPos + 1] << 8);
          if (Count > 2) {
            Buffer = Buffer | (uint)(FBuffer[FBufPos + 2] << 16);
            if (Count > 3) {
              Buffer = Buffer | (uint)(FBuffer[FBufPos + 3] << 24);
            }
          }
        }
      }
      FBufPos = FBufPos + Count;
    }
    /// <summary>
    /// Same little-endian build for up to eight bytes; each byte is widened to long before the
    /// shift, so bytes 4 to 7 land in the high half.
    /// </summary>
    public void Read(ref long Buffer, [DefaultParameterValue(8)] int Count)
    {
      Buffer = (long)0;
      this.EnsureBuffer(Count);
      if (Count > 0) {
        Buffer = (long)(FBuffer[FBufPos]);
        if (Count > 1) {
          Buffer = Buffer | ((long)(FBuffer[FBufPos + 1]) << 8);
          if (Count > 2) {
            Buffer = Buffer | ((long)(FBuffer[FBufPos + 2]) << 16);
            if (Count > 3) {
              Buffer = Buffer | ((long)(FBuffer[FBufPos + 3]) << 24);
              if (Count > 4) {
                Buffer = Buffer | ((long)(FBuffer[FBufPos + 4]) << 32);
                if (Count > 5) {
                  Buffer = Buffer | ((long)(FBuffer[FBufPos + 5]) << 40);
                  if (Count > 6) {
                    Buffer = Buffer | ((long)(FBuffer[FBufPos + 6]) << 48);
                    if (Count > 7) {
                      Buffer = Buffer | ((long)(FBuffer[FBufPos + 7]) << 56);
                    }
                  }
                }
              }
            }
          }
        }
      }
      FBufPos = FBufPos + Count;
    }
    public void Read(ref ulong Buffer, [DefaultParameterValue(8)] int Count)
    {
      Buffer = (ulong)0;
      this.EnsureBuffer(Count);
      if (Count > 0) {
        Buffer = (ulong)(FBuffer[FBufPos]);
        if (Count > 1) {
          Buffer = Buffer | ((ulong)(FBuffer[FBufPos + 1]) << 8);
          if (Count > 2) {
            Buffer = Buffer | ((ulong)(FBuffer[FBufPos + 2]) << 16);
            if (Count > 3) {
              Buffer = Buffer | ((ulong)(FBuffer[FBufPos + 3]) << 24);
              if (Count > 4) {
                Buffer = Buffer | ((ulong)(FBuffer[FBufPos + 4]) << 32);
                if (Count > 5) {
                  Buffer = Buffer | ((ulong)(FBuffer[FBufPos + 5]) << 40);
                  if (Count > 6) {
                    Buffer = Buffer | ((ulong)(FBuffer[FBufPos + 6]) << 48);
                    if (Count > 7) {
                      Buffer = Buffer | ((ulong)(FBuffer[FBufPos + 7]) << 56);
                    }
                  }
                }
              }
            }
          }
        }
      }
      FBufPos = FBufPos + Count;
    }
    /// <summary>
    /// Fewer than four bytes give 0.0 but still move FBufPos by Count.
    /// </summary>
    public void Read(ref float Buffer, [DefaultParameterValue(4)] int Count)
    {
      Buffer = 0.0f;
      this.EnsureBuffer(Count);
      if (Count >= 4) {
        Buffer = System.BitConverter.ToSingle(FBuffer, FBufPos);
      }
      FBufPos = FBufPos + Count;
    }
    public void Read(ref double Buffer, [DefaultParameterValue(8)] int Count)
    {
      byte[] extendedBytes = new byte[10];
      Buffer = 0.0;
      this.EnsureBuffer(Count);
      // A 10-byte extended value is converted to double and any extra bytes are skipped. With 8
      // bytes it is read as a double. With 4 bytes it is read as a float and widened. Fewer bytes
      // give 0, but FBufPos still moves on by Count.
      if (Count >= 10) {
        // This Read already moves FBufPos by 10, so only the bytes beyond 10 are added afterwards.
        this.Read(ref extendedBytes, 10);
        Buffer = DelphiUnit.ExtendedAsBytesToDouble(extendedBytes);
        FBufPos = FBufPos + (Count - 10);
      } else {
        if (Count >= 8) {
          Buffer = System.BitConverter.ToDouble(FBuffer, FBufPos);
        } else {
          if (Count >= 4) {
            Buffer = System.BitConverter.ToSingle(FBuffer, FBufPos);
          }
        }
        FBufPos = FBufPos + Count;
      }
    }
    /// <summary>
    /// Consumes one marker and gives true only for vaTrue.
    /// </summary>
    public bool ReadBoolean()
    {
      return this.ReadValue() == TValueType.vaTrue;
    }
    public char ReadChar()
    {
      return this.ReadWideChar();
    }
    /// <summary>
    /// Reads any string form through ReadString; more than one character is a value error. The
    /// first character is narrowed to its low byte.
    /// </summary>
    public Elrevia.Delphi.AnsiChar ReadAnsiChar()
    {
      string text = this.ReadString();
      if (((text != null) ? text.Length : 0) > 1) Unit.PropValueError();
      return (Elrevia.Delphi.AnsiChar)(byte)(text[0]);
    }
    public char ReadWideChar()
    {
      string text = this.ReadString();
      if (((text != null) ? text.Length : 0) > 1) Unit.PropValueError();
      return text[0];
    }
    /// <summary>
    /// Reads items into an existing collection inside BeginUpdate and EndUpdate. Existing items are
    /// cleared only when the stream holds at least one item, so an empty list keeps them. Each item
    /// may start with an integer, which is read and dropped, then a property list applied to a new
    /// item from Collection.Add.
    /// </summary>
    public void ReadCollection(TCollection Collection)
    {
      Collection.BeginUpdate();
      try {
        if (!EndOfList()) {
          Collection.Clear();
        }
        while (!EndOfList()) {
          System.MarshalByRefObject item;
          TValueType valueType = this.NextValue();
          if (valueType >= TValueType.vaInt8 && valueType <= TValueType.vaInt32) {
            this.ReadInteger();
          }
          item = Collection.Add();
          this.ReadListBegin();
          while (!EndOfList()) {
            this.ReadProperty(item);
          }
          ReadListEnd();
        }
        ReadListEnd();
      }
      finally {
        Collection.EndUpdate();
      }
    }
    /// <summary>
    /// Reads one component: an optional prefix, the class name and the component name, then its
    /// state. A given Component is filled in; otherwise an inherited entry is looked up among
    /// existing components and any other entry is created. The component and its subcomponents
    /// carry csLoading, and csReading during ReadState, and are then added to FLoaded.
    /// </summary>
    public System.ComponentModel.Component ReadComponent(System.ComponentModel.Component Component)
    {
      ReadComponentContext context = default(ReadComponentContext);
      int childPos = 0;
      context.Component = Component;
      ReadPrefix(ref context.Flags, ref childPos);
      context.CompClass = this.ReadStr();
      context.CompName = this.ReadStr();
      // Parent and FLookupRoot are saved because FindExistingComponent and the csInline case
      // change them; the finally block restores both.
      System.ComponentModel.Component oldParent = Parent;
      System.ComponentModel.Component oldLookupRoot = FLookupRoot;
      try {
        context.Result = context.Component;
        if ((object)context.Result == null) {
          if ((context.Flags & TFilerFlags.ffInherited) != 0) {
            FindExistingComponent(this, ref context);
          } else {
            CreateComponentInstance(ref context, this);
          }
        }
        // Result is null here when a find or create error was handled through OnError; the entry
        // has then been skipped.
        if ((object)context.Result != null) {
          try {
            // Subcomponents are collected before the state changes so they get the same csLoading
            // and csReading flags as their owner.
            CollectSubComponents(ref context, context.Result);
            TComponentHelper.SetComponentState(context.Result, TComponentHelper.get_ComponentState(context.Result) | TComponentState.csLoading);
            SetSubComponentState(ref context, TComponentState.csLoading, true);
            if ((context.Flags & TFilerFlags.ffInherited) == 0) {
              SetCompName(this, ref context);
            }
            // Recovery in SetCompName sets Result to null after skipping the component, so this
            // entry gives null.
            if ((object)context.Result == null) {
              DelphiUnit.CurrentException = null;
              return context.Result;
            }
            if ((TComponentHelper.get_ComponentState(context.Result) & TComponentState.csInline) != 0) {
              // Stored in FLookupRoot, which FindAncestorComponent and FindComponentClass search next. The
              // finally block restores the old value.
              this.FLookupRoot = context.Result;
            }
            TComponentHelper.SetComponentState(context.Result, TComponentHelper.get_ComponentState(context.Result) | TComponentState.csReading);
            SetSubComponentState(ref context, TComponentState.csReading, true);
            ((context.Result as bn) ?? DelphiUnit.GetClassHelper((object)context.Result, typeof(TComponentHelper)) as bn).ReadState(this);
            TComponentHelper.SetComponentState(context.Result, TComponentHelper.get_ComponentState(context.Result) & ~TComponentState.csReading);
            SetSubComponentState(ref context, TComponentState.csReading, false);
            // ffChildPos carries the position read by ReadPrefix; the parent moves the child to
            // it.
            if ((context.Flags & TFilerFlags.ffChildPos) != 0) {
              (DelphiUnit.GetClassHelper((object)Parent, typeof(TComponentHelper)) as bn).SetChildOrder(context.Result, childPos);
            }
            // For inherited or inline components the IndexOf check keeps FLoaded free of
            // duplicates; other components are added without the check.
            if ((context.Flags & TFilerFlags.ffInherited) != 0 || ((TComponentHelper.get_ComponentState(context.Result) & TComponentState.csInline) != 0)) {
              if (FLoaded.IndexOf(context.Result) < 0) {
                AddSubComponentsToLoaded(this, ref context, context.Result);
                FLoaded.Add(context.Result);
              }
            } else {
              AddSubComponentsToLoaded(this, ref context, context.Result);
              FLoaded.Add(context.Result);
            }
          } catch (Exception error) {
            DelphiUnit.CurrentException = (error is RuntimeWrappedException) ? ((RuntimeWrappedException)error).WrappedException : error;
            // Only a component this call created is freed on failure; a passed-in or inherited one
            // stays with its owner.
            if (ComponentCreated(ref context)) TObjectHelper.Free((object)context.Result);
            throw;
          }
        }
      }
      finally {
        Parent = oldParent;
        FLookupRoot = oldLookupRoot;
      }
      return context.Result;
    }
    /// <summary>
    /// Reads a list of components, each preceded by its own signature, into AOwner and AParent
    /// inside one reference scope; Proc, if given, receives each component as it is read. Fixups
    /// and Loaded run once after the whole list.
    /// </summary>
    public void ReadComponents(System.ComponentModel.Component AOwner,
      System.ComponentModel.Component AParent, TReadComponentsProc Proc)
    {
      Root = AOwner;
      Owner = AOwner;
      Parent = AParent;
      this.BeginReferences();
      try {
        // The class finder for AOwner's class lives only for this read and is freed in the finally
        // block.
        FClassFinder = new TClassFinder(TObjectHelper.ClassType((object)AOwner), true);
        try {
          while (!EndOfList()) {
            ReadSignature();
            System.ComponentModel.Component component = ReadComponent(null);
            if (Proc != null) Proc(component);
          }
          ReadListEnd();
          FixupReferences();
        }
        finally {
          object finder = FClassFinder;
          Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref finder);
          FClassFinder = finder as TClassFinder;
        }
      }
      finally {
        EndReferences();
      }
    }
    /// <summary>
    /// A vaExtended marker gives a 10-byte extended value converted to double. Any other marker
    /// falls through ReadDouble, ReadSingle, ReadInt64 and ReadInteger, each taking its own marker
    /// and passing the rest on. Example: an Int8 marker with byte FE (hex) gives -2.0.
    /// </summary>
    [return: Elrevia.Delphi.System.Extended]
    public double ReadFloat()
    {
      byte[] extendedBytes = default;
      if (NextValue() == TValueType.vaExtended) {
        ReadValue();
        byte[] oldBytes = extendedBytes;
        byte[] newBytes = new byte[10];
        if (oldBytes != null) {
          int copyLength;
          if ((copyLength = oldBytes.Length) > 10) copyLength = 10;
          if (copyLength > 0) Array.Copy(oldBytes, newBytes, copyLength);
        }
        extendedBytes = newBytes;
        Read(ref extendedBytes, 10);
        return DelphiUnit.ExtendedAsBytesToDouble(extendedBytes);
      } else {
        return ReadDouble();
      }
    }
    /// <summary>
    /// A value without a single marker is read as a 64-bit integer and converted; an infinite
    /// result throws OverflowException.
    /// </summary>
    public float ReadSingle()
    {
      float result = default;
      if (NextValue() == TValueType.vaSingle) {
        this.ReadValue();
        this.Read(ref result, 4);
      } else {
        float value = (float)(this.ReadInt64());
        if (float.IsInfinity(value)) throw new System.OverflowException();
        result = value;
      }
      return result;
    }
    public double ReadDouble()
    {
      double result = default;
      if (NextValue() == TValueType.vaDouble) {
        this.ReadValue();
        this.Read(ref result, 8);
      } else {
        result = this.ReadSingle();
      }
      return result;
    }
    /// <summary>
    /// A currency marker gives an 8-byte integer converted by FromOACurrency; other markers are
    /// read as floats and cast.
    /// </summary>
    public Elrevia.Delphi.System.Currency ReadCurrency()
    {
      long value = default;
      if (NextValue() == TValueType.vaCurrency) {
        ReadValue();
        this.Read(ref value, 8);
        return Elrevia.Delphi.System.Currency.FromOACurrency(value);
      } else {
        return (Elrevia.Delphi.System.Currency)this.ReadFloat();
      }
    }
    /// <summary>
    /// A date marker gives an 8-byte double converted by FromOADate; other markers are read as
    /// floats and cast.
    /// </summary>
    public Elrevia.Delphi.TDateTime ReadDate()
    {
      double value = default;
      if (NextValue() == TValueType.vaDate) {
        this.ReadValue();
        this.Read(ref value, 8);
        return Elrevia.Delphi.TDateTime.FromOADate(value);
      } else {
        return (Elrevia.Delphi.TDateTime)this.ReadFloat();
      }
    }
    /// <summary>
    /// Besides vaIdent, the markers for false, true, nil and null are returned as fixed words, so
    /// callers such as SetEnumProp and SetIntIdent receive them as identifiers.
    /// </summary>
    public string ReadIdent()
    {
      string result = default;
      switch (this.ReadValue()) {
        case TValueType.vaIdent:
          result = this.ReadStr();
          break;
        case TValueType.vaFalse:
          result = "False";
          break;
        case TValueType.vaTrue:
          result = "True";
          break;
        case TValueType.vaNil:
          result = "nil";
          break;
        case TValueType.vaNull:
          result = "Null";
          break;
        default:
          Unit.PropValueError();
          break;
      }
      return result;
    }
    /// <summary>
    /// Reads an integer stored in 1, 2 or 4 bytes after its marker. Other markers go to
    /// Unit.PropValueError, and the result is 0 after that call.
    /// </summary>
    public int ReadInteger()
    {
      int result;
      switch (this.ReadValue()) {
        case TValueType.vaInt8:
          this.EnsureBuffer(1);
          // The byte is sign-extended: FF (hex) gives -1 and 7F gives 127.
          result = (sbyte)(FBuffer[FBufPos]);
          FBufPos += 1;
          break;
        case TValueType.vaInt16:
          this.EnsureBuffer(2);
          result = (int)(System.BitConverter.ToInt16(FBuffer, FBufPos));
          FBufPos += 2;
          break;
        case TValueType.vaInt32:
          this.EnsureBuffer(4);
          result = System.BitConverter.ToInt32(FBuffer, FBufPos);
          FBufPos = FBufPos + 4;
          break;
        default:
          Unit.PropValueError();
          result = 0;
          break;
      }
      return result;
    }
    /// <summary>
    /// vaInt64 reads 8 bytes; smaller integers go through ReadInteger.
    /// </summary>
    public long ReadInt64()
    {
      long result = default;
      if (NextValue() == TValueType.vaInt64) {
        ReadValue();
        this.Read(ref result, 8);
      } else {
        result = this.ReadInteger();
      }
      return result;
    }
    /// <summary>
    /// Consumes a vaList marker; another marker is skipped whole and reported by CheckValue.
    /// </summary>
    public void ReadListBegin()
    {
      CheckValue(TValueType.vaList);
    }
    /// <summary>
    /// Consumes the vaNull marker that closes a list.
    /// </summary>
    public void ReadListEnd()
    {
      CheckValue(TValueType.vaNull);
    }
    /// <summary>
    /// A prefix is present only when the next marker byte has all four high bits set. Its low four
    /// bits become TFilerFlags through ConvertSet, and ffChildPos adds an integer child position.
    /// Without a prefix Flags is empty and AChildPos is left unchanged.
    /// </summary>
    public virtual void ReadPrefix(ref TFilerFlags Flags, ref int AChildPos)
    {
      Flags = default(TFilerFlags);
      if (((byte)NextValue() & 0xF0) == 0xF0) {
        Flags = (TFilerFlags)(byte)DelphiUnit.ConvertSet((ulong)(uint)((byte)ReadValue() & 0x0F), 1, 0, 1, 0);
        if ((Flags & TFilerFlags.ffChildPos) != 0) {
          AChildPos = this.ReadInteger();
        }
      }
    }
    /// <summary>
    /// Reads a whole stream into Root, or into a new component of the streamed class when Root is
    /// null, under the writer lock of Unit.GlobalNameSpace, which the finally block gives back. The
    /// result becomes FRoot, FLookupRoot and FOwner, ReadState runs, Loaded is called and global
    /// fixups are resolved. On failure fixups for Root are removed and a component created here is
    /// freed before rethrowing.
    /// </summary>
    public System.ComponentModel.Component ReadRootComponent(System.ComponentModel.Component Root)
    {
      this.ReadSignature();
      TComponentState state;
      System.ComponentModel.Component result = null;
      TFilerFlags flags = default;
      int childPos = 0;
      TList globalLoaded;
      System.Threading.LockCookie cookie = Unit.GlobalNameSpace.UpgradeToWriterLock(int.MaxValue);
      try {
        try {
          ReadPrefix(ref flags, ref childPos);
          if ((object)Root == null) {
            result = CreateInstance(Unit.FindClass(ReadStr()), null);
            (DelphiUnit.GetClassHelper((object)result, typeof(TComponentHelper)) as bn).set_Name(ReadStr());
          } else {
            result = Root;
            // The streamed class name is read and dropped because Root already fixes the class.
            ReadStr();
            // A root in design state keeps its name and the streamed one is discarded; otherwise
            // the root is marked csLoading and csReading and gets the streamed name made unique
            // among global components.
            if ((TComponentHelper.get_ComponentState(result) & TComponentState.csDesigning) != 0) {
              ReadStr();
            } else {
              state = TComponentHelper.get_ComponentState(result);
              state |= TComponentState.csLoading;
              state |= TComponentState.csReading;
              TComponentHelper.SetComponentState(result, state);
              (DelphiUnit.GetClassHelper((object)result, typeof(TComponentHelper)) as bn).set_Name(FindUniqueName(this.ReadStr()));
            }
          }
          this.FRoot = result;
          this.FClassFinder = new TClassFinder(TObjectHelper.ClassType((object)result), true);
          try {
            this.FLookupRoot = result;
            globalLoaded = Unit.GlobalLoaded;
            // If Unit.GlobalLoaded already holds a list, it is used and this call neither calls Loaded nor
            // frees it. Only a list created here gets those steps.
            if (globalLoaded != null) FLoaded = globalLoaded;
            else FLoaded = new TList();
            try {
              // The IndexOf check keeps the root from being added twice to a shared global list.
              if (this.FLoaded.IndexOf(this.FRoot) < 0) this.FLoaded.Add(this.FRoot);
              this.FOwner = this.FRoot;
              state = TComponentHelper.get_ComponentState(this.FRoot);
              state |= TComponentState.csLoading;
              state |= TComponentState.csReading;
              TComponentHelper.SetComponentState(this.FRoot, state);
              ((this.FRoot as bn) ?? DelphiUnit.GetClassHelper((object)this.FRoot, typeof(TComponentHelper)) as bn).ReadState(this);
              state = TComponentHelper.get_ComponentState(this.FRoot);
              state = state & ~TComponentState.csReading;
              TComponentHelper.SetComponentState(this.FRoot, state);
              if (globalLoaded == null) {
                for (int i = 0; i <= this.FLoaded.Count - 1; i++) {
                  (DelphiUnit.GetClassHelper((object)(this.FLoaded[i] as System.ComponentModel.Component), typeof(TComponentHelper)) as bn).Loaded();
                }
              }
            }
            finally {
              if (globalLoaded == null) {
                FLoaded.Free();
              }
              FLoaded = null;
            }
          }
          finally {
            object finder = this.FClassFinder;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref finder);
            this.FClassFinder = finder as TClassFinder;
          }
          // Global fixups are retried until they succeed or OnError declines to handle the
          // failure, in which case the error is rethrown.
          while (true) {
            try {
              Unit.GlobalFixupReferences();
              DelphiUnit.CurrentException = null;
              break;
            }
            catch (Exception fixupError) {
              DelphiUnit.CurrentException = fixupError;
              if (!Error(fixupError.Message)) throw;
              DelphiUnit.CurrentException = null;
            }
          }
        }
        catch (Exception loadError) {
          DelphiUnit.CurrentException = (loadError is RuntimeWrappedException) ? ((RuntimeWrappedException)loadError).WrappedException : loadError;
          // Fixups registered against Root are removed before rethrowing; the result is freed only
          // when this call created it.
          Unit.RemoveFixupReferences(Root, "");
          if ((object)Root == null) TObjectHelper.Free((object)result);
          throw;
        }
      }
      finally {
        Unit.GlobalNameSpace.DowngradeFromWriterLock(ref cookie);
      }
      return result;
    }
    /// <summary>
    /// The first four bytes, read as a little-endian int, must equal a fixed constant, otherwise
    /// the stream is reported as an invalid image.
    /// </summary>
    public void ReadSignature()
    {
      int signature = default;
      this.Read(ref signature, 4);
      if (signature != 0x30465054) Unit.ReadError(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidImage"));
    }
    /// <summary>
    /// A short string: one length byte, then that many bytes decoded with DelphiUnit.AnsiEncoding,
    /// so at most 255 bytes. It has no marker; class names, component names and identifier bodies
    /// are read this way.
    /// </summary>
    public string ReadStr()
    {
      string result;
      byte length = default;
      this.Read(ref length, 1);
      this.EnsureBuffer((int)length);
      result = DelphiUnit.AnsiEncoding.GetString(FBuffer, FBufPos, length);
      FBufPos = FBufPos + length;
      return result;
    }
    /// <summary>
    /// Accepts all four string markers: wide and UTF-8 forms go to ReadWideString, short strings
    /// take a 1-byte length and long strings a 4-byte length, both decoded with
    /// DelphiUnit.AnsiEncoding.
    /// </summary>
    public string ReadString()
    {
      string result;
      int length;
      TValueType valueType;
      valueType = NextValue();
      if (valueType == TValueType.vaWString || valueType == TValueType.vaUTF8String) {
        result = ReadWideString();
      } else {
        length = 0;
        switch (ReadValue()) {
          case TValueType.vaString:
            // Reading one byte into the int leaves its upper bytes zero, so the length is 0 to
            // 255.
            Read(ref length, 1);
            break;
          case TValueType.vaLString:
            Read(ref length, 4);
            break;
          default:
            Unit.PropValueError();
            break;
        }
        this.EnsureBuffer(length);
        result = DelphiUnit.AnsiEncoding.GetString(FBuffer, FBufPos, length);
        FBufPos = FBufPos + length;
      }
      return result;
    }
    /// <summary>
    /// Hands short and long ANSI strings back to ReadString, so ReadString and ReadWideString each
    /// accept all four string forms.
    /// </summary>
    public string ReadWideString()
    {
      string result = default;
      int offset;
      System.Text.StringBuilder builder;
      int length = default;
      TValueType valueType = NextValue();
      if (valueType == TValueType.vaString || valueType == TValueType.vaLString) {
        result = ReadString();
      } else {
        switch (ReadValue()) {
          case TValueType.vaWString:
            Read(ref length, 4);
            // length counts characters of two bytes each, low byte first; length 3 needs 6 bytes
            // in the buffer.
            this.EnsureBuffer(length << 1);
            builder = new System.Text.StringBuilder();
            for (int i = 0; i <= length - 1; i++) {
              offset = FBufPos + (i << 1);
              builder.Append((char)(FBuffer[offset] | FBuffer[offset + 1] << 8));
            }
            result = builder.ToString();
            FBufPos = FBufPos + (length << 1);
            break;
          case TValueType.vaUTF8String:
            Read(ref length, 4);
            // For UTF-8 the length counts bytes, not characters.
            this.EnsureBuffer(length);
            result = System.Text.Encoding.UTF8.GetString(FBuffer, FBufPos, length);
            FBufPos += length;
            break;
          default:
            Unit.PropValueError();
            break;
        }
      }
      return result;
    }
    /// <summary>
    /// Consumes the next marker byte. EndOfList, NextValue and CheckValue step FBufPos back after
    /// it to peek.
    /// </summary>
    public TValueType ReadValue()
    {
      this.EnsureBuffer(1);
      TValueType valueType = (TValueType)(FBuffer[FBufPos]);
      FBufPos = FBufPos + 1;
      return valueType;
    }
    /// <summary>
    /// Maps the next marker to a variant by calling the matching typed reader. vaNull gives a Null
    /// variant, while vaNil is consumed and leaves the result unset. Markers without a case, such
    /// as lists and identifiers, raise EReadError.
    /// </summary>
    [return: Variant]
    public object ReadVariant()
    {
      object result = default;
      switch (this.NextValue()) {
        case TValueType.vaNull:
        case TValueType.vaNil:
          if (ReadValue() != TValueType.vaNil) {
            result = Variants.Unit.Null();
          }
          break;
        case TValueType.vaInt8:
          result = Variants.VariantHelper.op_Implicit((sbyte)ReadInteger());
          break;
        case TValueType.vaInt16:
          result = Variants.VariantHelper.op_Implicit((short)ReadInteger());
          break;
        case TValueType.vaInt32:
          result = Variants.VariantHelper.op_Implicit(ReadInteger());
          break;
        case TValueType.vaExtended:
          result = Variants.VariantHelper.op_Implicit(ReadFloat());
          break;
        case TValueType.vaString:
        case TValueType.vaLString:
          result = Variants.VariantHelper.op_Implicit(ReadString());
          break;
        case TValueType.vaFalse:
        case TValueType.vaTrue:
          result = Variants.VariantHelper.op_Implicit(ReadBoolean());
          break;
        case TValueType.vaSingle:
          result = Variants.VariantHelper.op_Implicit(ReadSingle());
          break;
        case TValueType.vaCurrency:
          result = Variants.VariantHelper.op_Implicit(ReadCurrency());
          break;
        case TValueType.vaDate:
          result = Variants.VariantHelper.op_Implicit(ReadDate());
          break;
        case TValueType.vaWString:
        case TValueType.vaUTF8String:
          result = Variants.VariantHelper.op_Implicit(ReadWideString());
          break;
        case TValueType.vaInt64:
          result = Variants.VariantHelper.op_Implicit(ReadInt64());
          break;
        case TValueType.vaDouble:
          result = Variants.VariantHelper.op_Implicit(ReadDouble());
          break;
        default:
          throw new EReadError(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SReadError"));
      }
      return result;
    }
    /// <summary>
    /// Copies the next value from this reader to Writer: numbers, short strings and identifiers are
    /// re-encoded through typed writes, while binary, long string, UTF-8 and wide data are copied
    /// as raw bytes behind the same marker and count.
    /// </summary>
    public void CopyValue(TWriter Writer)
    {
      CopyValueContext context = default(CopyValueContext);
      context.Writer = Writer;
      switch (NextValue()) {
        case TValueType.vaNull:
        case TValueType.vaFalse:
        case TValueType.vaTrue:
        case TValueType.vaNil:
          context.Writer.WriteValue(this.ReadValue());
          break;
        case TValueType.vaList:
        case TValueType.vaCollection:
          CopyList(this, ref context);
          break;
        case TValueType.vaInt8:
        case TValueType.vaInt16:
        case TValueType.vaInt32:
          context.Writer.WriteInteger(ReadInteger());
          break;
        case TValueType.vaExtended:
          context.Writer.WriteFloat(ReadFloat());
          break;
        case TValueType.vaString:
          context.Writer.WriteString(ReadString());
          break;
        case TValueType.vaIdent:
          context.Writer.WriteIdent(ReadIdent());
          break;
        case TValueType.vaBinary:
        case TValueType.vaLString:
        case TValueType.vaUTF8String:
          CopyBinary(this, ref context, 1);
          break;
        case TValueType.vaWString:
          CopyBinary(this, ref context, 2);
          break;
        case TValueType.vaSet:
          CopySetBody(this, ref context);
          break;
        case TValueType.vaSingle:
          context.Writer.WriteSingle(ReadSingle());
          break;
        case TValueType.vaCurrency:
          context.Writer.WriteCurrency(ReadCurrency());
          break;
        case TValueType.vaDate:
          context.Writer.WriteDate(ReadDate());
          break;
        case TValueType.vaInt64:
          context.Writer.WriteInt64(ReadInt64());
          break;
        case TValueType.vaDouble:
          context.Writer.WriteDouble(ReadDouble());
          break;
      }
    }
    /// <summary>
    /// Consumes one value of any kind, using the marker to decide how many bytes follow; lists,
    /// collections and sets are walked to their terminators.
    /// </summary>
    public void SkipValue()
    {
      switch (ReadValue()) {
        case TValueType.vaList:
          SkipList(this);
          break;
        case TValueType.vaInt8:
          this.SkipBytes(1);
          break;
        case TValueType.vaInt16:
          this.SkipBytes(2);
          break;
        case TValueType.vaInt32:
          this.SkipBytes(4);
          break;
        case TValueType.vaExtended:
          this.SkipBytes(10);
          break;
        case TValueType.vaString:
        case TValueType.vaIdent:
          this.ReadStr();
          break;
        // These carry a 4-byte count of one-byte elements; vaWString below counts two-byte
        // elements.
        case TValueType.vaBinary:
        case TValueType.vaLString:
          SkipBinary(this, 1);
          break;
        case TValueType.vaSet:
          this.SkipSetBody();
          break;
        case TValueType.vaCollection:
          SkipCollection(this);
          break;
        case TValueType.vaSingle:
          this.SkipBytes(4);
          break;
        case TValueType.vaCurrency:
          this.SkipBytes(8);
          break;
        case TValueType.vaDate:
          this.SkipBytes(8);
          break;
        case TValueType.vaWString:
          SkipBinary(this, 2);
          break;
        case TValueType.vaInt64:
          this.SkipBytes(8);
          break;
        case TValueType.vaUTF8String:
          SkipBinary(this, 1);
          break;
        case TValueType.vaDouble:
          this.SkipBytes(8);
          break;
        // vaNull, and markers with no case here such as vaFalse, vaTrue and vaNil, have nothing
        // after the marker.
        case TValueType.vaNull:
          break;
      }
    }
    /// <summary>
    /// Appends the subcomponents found by CollectSubComponents to FLoaded, ahead of their owner,
    /// which ReadComponent adds next.
    /// </summary>
    private static void AddSubComponentsToLoaded([In]TReader reader, [In]ref ReadComponentContext context, System.ComponentModel.Component component)
    {
      for (int i = 0; i <= ((context.SubComponents != null) ? context.SubComponents.Length : 0) - 1; i++) {
        reader.FLoaded.Add(context.SubComponents[i]);
      }
    }
    /// <summary>
    /// Gathers the components owned by component whose style includes csSubComponent into
    /// context.SubComponents, growing the array by one per match.
    /// </summary>
    private static void CollectSubComponents([In]ref ReadComponentContext context, System.ComponentModel.Component component)
    {
      for (int i = 0; i <= TComponentHelper.get_ComponentCount(component) - 1; i++) {
        if ((TComponentHelper.get_FComponentStyle(TComponentHelper.get_Components(component, i)) & TComponentStyle.csSubComponent) != 0) {
          int count = (context.SubComponents != null) ? context.SubComponents.Length : 0;
          System.ComponentModel.Component[] grown = new System.ComponentModel.Component[count + 1];
          if (count > 0) Array.Copy(context.SubComponents, grown, count);
          context.SubComponents = grown;
          context.SubComponents[count] = TComponentHelper.get_Components(component, i);
        }
      }
    }
    /// <summary>
    /// Adds state to each collected subcomponent, or removes it when include is false.
    /// </summary>
    private static void SetSubComponentState([In]ref ReadComponentContext context, TComponentState state, [DefaultParameterValue(true)] bool include)
    {
      for (int i = 0; i <= ((context.SubComponents != null) ? context.SubComponents.Length : 0) - 1; i++) {
        if (include) {
          TComponentHelper.SetComponentState(context.SubComponents[i], TComponentHelper.get_ComponentState(context.SubComponents[i]) | state);
        } else {
          TComponentHelper.SetComponentState(context.SubComponents[i], TComponentHelper.get_ComponentState(context.SubComponents[i]) & ~state);
        }
      }
    }
    /// <summary>
    /// True only when the entry is not inherited and no component was passed to ReadComponent, that
    /// is, when this read made the component and so must free it on failure.
    /// </summary>
    private static bool ComponentCreated([In]ref ReadComponentContext context)
    {
      return (context.Flags & TFilerFlags.ffInherited) == 0 && (object)context.Component == null;
    }
    /// <summary>
    /// Frees a component this read created, sets it to null and skips the rest of the entry, whose
    /// header is already read. Returns whether OnError handled the error; callers rethrow on false.
    /// </summary>
    private static bool Recover([In]TReader reader, [In]ref ReadComponentContext context, ref System.ComponentModel.Component component, Exception error)
    {
      if (ComponentCreated(ref context)) TObjectHelper.Free((object)component);
      component = null;
      reader.SkipComponent(false);
      return reader.Error(error.Message);
    }
    /// <summary>
    /// Resolves the class, lets OnCreateComponent supply an instance, otherwise calls
    /// CreateInstance with the current Owner, and marks the result csLoading; ffInline also adds
    /// csInline. Any failure goes to Recover, which may skip the component and leave Result null.
    /// </summary>
    private static void CreateComponentInstance([In]ref ReadComponentContext context, [In]TReader reader)
    {
      try {
        TClassReference componentClass = reader.FindComponentClass(context.CompClass);
        context.Result = null;
        if ((object)reader.FOnCreateComponent != null) {
          reader.FOnCreateComponent(reader, componentClass, ref context.Result);
        }
        if ((object)context.Result == null) {
          try {
            context.Result = reader.CreateInstance(componentClass, reader.Owner);
            if ((context.Flags & TFilerFlags.ffInline) != 0) {
              TComponentHelper.SetComponentState(context.Result, TComponentHelper.get_ComponentState(context.Result) | (TComponentState.csLoading | TComponentState.csInline));
            }
          } catch (Exception createError) {
            DelphiUnit.CurrentException = (createError is RuntimeWrappedException) ? ((RuntimeWrappedException)createError).WrappedException : createError;
            context.Result = null;
            throw;
          }
        }
        TComponentHelper.SetComponentState(context.Result, TComponentHelper.get_ComponentState(context.Result) | TComponentState.csLoading);
      } catch (Exception error) {
        DelphiUnit.CurrentException = error;
        if (!Recover(reader, ref context, ref context.Result, error)) throw;
        DelphiUnit.CurrentException = null;
      }
    }
    /// <summary>
    /// Sets the new component's parent and its streamed name. A designing component that the global
    /// lookup returns under that name is marked csInline.
    /// </summary>
    private static void SetCompName([In]TReader reader, [In]ref ReadComponentContext context)
    {
      try {
        ((context.Result as bn) ?? DelphiUnit.GetClassHelper((object)context.Result, typeof(TComponentHelper)) as bn).SetParentComponent(reader.Parent);
        reader.SetName(context.Result, ref context.CompName);
        if ((TComponentHelper.get_ComponentState(context.Result) & TComponentState.csDesigning) != 0 && object.Equals((object)Unit.FindGlobalComponent(context.CompName), (object)context.Result)) {
          TComponentHelper.SetComponentState(context.Result, TComponentHelper.get_ComponentState(context.Result) | TComponentState.csInline);
        }
      } catch (Exception error) {
        DelphiUnit.CurrentException = error;
        if (!Recover(reader, ref context, ref context.Result, error)) throw;
        DelphiUnit.CurrentException = null;
      }
    }
    /// <summary>
    /// For inherited entries: resolves the class name, finds the ancestor component by name, and
    /// makes its parent component the current Parent, or Root when it has none.
    /// </summary>
    private static void FindExistingComponent([In]TReader reader, [In]ref ReadComponentContext context)
    {
      try {
        context.Result = reader.FindAncestorComponent(context.CompName, reader.FindComponentClass(context.CompClass));
        reader.Parent = (DelphiUnit.GetClassHelper((object)context.Result, typeof(TComponentHelper)) as bn).GetParentComponent();
        if ((object)reader.Parent == null) reader.Parent = reader.Root;
      } catch (Exception error) {
        DelphiUnit.CurrentException = error;
        if (!Recover(reader, ref context, ref context.Result, error)) throw;
        DelphiUnit.CurrentException = null;
      }
    }
    /// <summary>
    /// Builds the message from the component's Name, or the class name when Name is empty or the
    /// instance is not a Component, plus DotSep, the property path and the original message. It
    /// ends by throwing.
    /// </summary>
    private static void RaisePropertyException([In]ref ReadPropertyContext context, Exception error)
    {
      string name = "";
      if ((object)context.AInstance is System.ComponentModel.Component) {
        name = TComponentHelper.get_Name((object)context.AInstance as System.ComponentModel.Component);
      }
      if (DelphiUnit.CompareStr(name, "") == 0) {
        name = TObjectHelper.ClassName(DelphiUnit.ClassOfObject((object)context.AInstance));
      }
      throw EStreamError.CreateFmt(EReadError.MetaEReadError.Instance,
        DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SPropertyException"),
        new object[] { name, TypInfo.Unit.DotSep, context.PropPath, error.Message });
    }
    /// <summary>
    /// Skips the value so the stream stays on the next entry, then reports an invalid path.
    /// </summary>
    private static void PropPathError([In]TReader reader)
    {
      reader.SkipValue();
      Unit.ReadError(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidPropertyPath"));
    }
    /// <summary>
    /// Looks up the ident-to-int function registered for the property's type; a missing function or
    /// an ident it rejects is a value error.
    /// </summary>
    private static void SetIntIdent(System.MarshalByRefObject instance, System.Reflection.MemberInfo propInfo, [In]string ident)
    {
      TIdentToInt identToInt = Unit.FindIdentToInt(TypInfo.TPropInfoHelper.PropType(propInfo));
      int value = 0;
      if ((object)identToInt != null && identToInt(ident, ref value)) {
        TypInfo.Unit.SetOrdProp((object)instance, propInfo, value);
      } else {
        Unit.PropValueError();
      }
    }
    /// <summary>
    /// Does not look the component up now: a TPropFixup holding the instance, Root, property and
    /// ident is queued and resolved in DoFixupReferences. FFixups must exist, as inside ReadData or
    /// a reference scope.
    /// </summary>
    private static void SetObjectIdent([In]TReader reader, System.MarshalByRefObject instance, System.Reflection.MemberInfo propInfo, [In]string ident)
    {
      reader.FFixups.Add(new TPropFixup(instance, reader.Root, propInfo, "", ident));
    }
    private static void ReadVariantProp([In]TReader reader, [In]ref ReadPropValueContext context)
    {
      TypInfo.Unit.SetVariantProp((object)context.Instance, context.PropInfo, reader.ReadVariant());
    }
    /// <summary>
    /// nil leaves the property unchanged; a name is queued as a TPropIntfFixup in the same way as
    /// object references.
    /// </summary>
    private static void ReadInterfaceProp([In]ref ReadPropValueContext context, [In]TReader reader)
    {
      if (reader.NextValue() == TValueType.vaNil) {
        reader.SkipValue();
      } else {
        reader.FFixups.Add(new TPropIntfFixup(context.Instance, reader.Root, context.PropInfo, "", reader.ReadIdent()));
      }
    }
    /// <summary>
    /// Appends _1, _2 and so on until Unit.IsUniqueGlobalComponentName accepts the name. Example:
    /// with Form1 and Form1_1 taken the result is Form1_2. A free name is returned unchanged.
    /// </summary>
    private static string FindUniqueName([In]string name)
    {
      int index = 0;
      string result = name;
      while (!Unit.IsUniqueGlobalComponentName(result)) {
        index++;
        result = Elrevia.Vcl.Units.SysUtils.Format("%s_%d", new object[] { name, index });
      }
      return result;
    }
    /// <summary>
    /// The vaList marker is already consumed by SkipValue; this skips the items and the closing
    /// marker.
    /// </summary>
    private static void SkipList([In]TReader reader)
    {
      while (!reader.EndOfList()) {
        reader.SkipValue();
      }
      reader.ReadListEnd();
    }
    /// <summary>
    /// Reads the 4-byte element count and skips count times elementSize bytes. Example: a wide
    /// string of 5 characters skips 10 bytes.
    /// </summary>
    private static void SkipBinary([In]TReader reader, int elementSize)
    {
      int count = 0;
      reader.Read(ref count, 4);
      reader.SkipBytes(count * elementSize);
    }
    /// <summary>
    /// Mirrors ReadCollection: an optional integer index is skipped, then one byte for the item's
    /// list marker, then its properties and closing marker.
    /// </summary>
    private static void SkipCollection([In]TReader reader)
    {
      while (!reader.EndOfList()) {
        TValueType valueType = reader.NextValue();
        if (valueType >= TValueType.vaInt8 && valueType <= TValueType.vaInt32) {
          reader.SkipValue();
        }
        reader.SkipBytes(1);
        while (!reader.EndOfList()) {
          reader.SkipProperty();
        }
        reader.ReadListEnd();
      }
      reader.ReadListEnd();
    }
    /// <summary>
    /// Writes the set marker, then each name including the empty terminator, so the output ends the
    /// set the same way.
    /// </summary>
    private static void CopySetBody([In]TReader reader, [In]ref CopyValueContext context)
    {
      context.Writer.WriteValue(reader.ReadValue());
      string name;
      do {
        name = reader.ReadStr();
        context.Writer.WriteStr(name);
      } while (DelphiUnit.CompareStr(name, "") != 0);
    }
    /// <summary>
    /// Writes the opening list or collection marker, copies each item recursively with CopyValue,
    /// then closes both sides with a list end.
    /// </summary>
    private static void CopyList([In]TReader reader, [In]ref CopyValueContext context)
    {
      context.Writer.WriteValue(reader.ReadValue());
      while (!reader.EndOfList()) {
        reader.CopyValue(context.Writer);
      }
      reader.ReadListEnd();
      context.Writer.WriteListEnd();
    }
    /// <summary>
    /// Copies count bytes in chunks of IntPtr.Size bytes, with a last smaller chunk for the
    /// remainder. Example: with IntPtr.Size 8, count 20 copies 8, 8 and 4.
    /// </summary>
    private static void CopyBytes([In]ref CopyValueContext context, [In]TReader reader, int count)
    {
      byte[] buffer = new byte[8192];
      for (; count > IntPtr.Size; count -= IntPtr.Size) {
        reader.Read(ref buffer, IntPtr.Size);
        context.Writer.Write(buffer, IntPtr.Size);
      }
      if (count > 0) {
        reader.Read(ref buffer, count);
        context.Writer.Write(buffer, count);
      }
    }
    /// <summary>
    /// Copies the marker and the 4-byte count as they are, then count times elementSize raw bytes.
    /// </summary>
    private static void CopyBinary([In]TReader reader, [In]ref CopyValueContext context, int elementSize)
    {
      context.Writer.WriteValue(reader.ReadValue());
      int count = 0;
      reader.Read(ref count, 4);
      context.Writer.Write(count, 4);
      CopyBytes(ref context, reader, count * elementSize);
    }
  }
}
