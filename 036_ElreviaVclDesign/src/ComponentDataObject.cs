/*
 * Exposes component clipboard data held in a Windows Forms DataObject through the COM IDataObject
 * interface. GetFormat turns the clipboard format number of a FORMATETC into one of two format
 * names. QueryGetData uses that name to check presence, and GetData copies a MemoryStream payload
 * into a newly allocated global ANSI string. All other IDataObject operations shown here return
 * E_NOTIMPL. The nested class reference creates instances, and the static constructors make the
 * VCLSurface type initialize before this type is used.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
  internal partial class ComponentDataObject : IDataObject
  {
    /// <summary>
    /// E_NOTIMPL is the standard COM "not implemented" HRESULT; the unchecked cast keeps its bit
    /// pattern as a negative int.
    /// </summary>
    private const int E_NOTIMPL = unchecked((int)0x80004001);
    /// <summary>
    /// Any format number other than CF_COMPONENT or CF_COMPONENTS leaves the result null, so
    /// callers get no format name for unknown formats.
    /// </summary>
    private string GetFormat(ref tagFORMATETC formatetcIn)
    {
      #region Local Variables
      string AResult = default(string);
      #endregion
      if (formatetcIn.cfFormat == VCLEditors.CF_COMPONENT)
        AResult = "Delphi Component"; 
      else
      if (formatetcIn.cfFormat == VCLEditors.CF_COMPONENTS)
        AResult = "Delphi Components";
      return AResult;
    }
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ComponentDataObjectClass : ClassReference
    {
      public ComponentDataObjectClass()
      {
        // Records the type handle of ComponentDataObject so this class reference describes that
        // type.
        FInstanceTypeHandle = typeof(ComponentDataObject).TypeHandle;
      }
      static ComponentDataObjectClass()
      {
        // The shared Instance is set first, then ComponentDataObject's static constructor is
        // forced to run, which in turn runs VCLSurface's.
        Instance = new ComponentDataObjectClass();
        RuntimeHelpers.RunClassConstructor(typeof(ComponentDataObject).TypeHandle);
      }
      /// <summary>
      /// Factory for wrapping a DataObject; the result is typed as object, so callers cast it to
      /// the type they need.
      /// </summary>
      public virtual object CreateDataObject(System.Windows.Forms.DataObject ADataObject)
      {
        object AResult = new ComponentDataObject(ADataObject);
        return AResult;
      }
    }
    /// <summary>
    /// Returns 0 (S_OK) only when the format maps to a name whose stored data is a MemoryStream and
    /// the copy succeeds; every other case returns 1 (S_FALSE).
    /// </summary>
    [return: HRESULT]
    protected internal int GetData(ref tagFORMATETC formatetcIn, out tagSTGMEDIUM medium)
    {
      #region Local Variables
      int AResult = default(int);
      object AData = default(object);
      MemoryStream FS = default(MemoryStream);
      ASCIIEncoding Encode = default(ASCIIEncoding);
      string S = String.Empty;
      #endregion
      medium = default(tagSTGMEDIUM);
      // Starts as S_FALSE so every path that does not reach the end of the successful copy reports
      // failure.
      AResult = 1;
      string DataObject = GetFormat(ref formatetcIn);
      AData = FDataObject.GetData(DataObject, false);
      // Data stored in any other form than a MemoryStream, such as a string, is not returned.
      if ((AData != null) && (AData is MemoryStream))
      {
        try
        {
          FS = AData as MemoryStream;
          // ToArray copies the whole stream contents regardless of the stream's current Position.
          Byte[] ByteData = FS.ToArray();
          Encode = new ASCIIEncoding();
          // ASCII decoding maps each byte above 127 to '?', so the text placed in the medium holds
          // only 7-bit characters.
          S = Encode.GetString(ByteData);
          // The block is allocated in unmanaged global memory and handed out through the medium;
          // this method keeps no reference to it afterwards.
          IntPtr IP = Marshal.StringToHGlobalAnsi(S);
          medium.hGlobal = IP;
          medium.tymed = 1; // TYMED_HGLOBAL
          AResult = 0;
        }
        catch (Exception x)
        {
          // Publishes the thrown exception as the current exception while the handler runs,
          // unwrapping it when a non-Exception object was thrown; the finally clears it again so
          // it does not outlive the handler.
          Elrevia.Delphi.Units.System.CurrentException = x is System.Runtime.CompilerServices.RuntimeWrappedException ?
                                                 (x as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : x;
          try
          {
            AResult = 1;
          }
          finally
          {
            Elrevia.Delphi.Units.System.CurrentException = null;
          }
        }
      }
      return AResult;
    }
    [return: HRESULT]
    protected internal int GetDataHere(ref tagFORMATETC formatetc, out tagSTGMEDIUM medium)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      // Writing into a caller-supplied medium is not supported; the out medium is left empty.
      medium = default(tagSTGMEDIUM);
      AResult = E_NOTIMPL;
      return AResult;
    }
    [return: HRESULT]
    protected internal int QueryGetData(ref tagFORMATETC formatetc)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      // Only checks that the mapped format name is present, so GetData can still return S_FALSE
      // when the stored value is not a MemoryStream.
      AResult = 1;
      string DataFormat = GetFormat(ref formatetc);
      if (FDataObject.GetDataPresent(DataFormat))
        AResult = 0;
      return AResult;
    }
    [return: HRESULT]
    protected internal int GetCanonicalFormatEtc(ref tagFORMATETC formatetc, out tagFORMATETC formatetcOut)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      formatetcOut = default(tagFORMATETC);
      AResult = E_NOTIMPL;
      return AResult;
    }
    [return: HRESULT]
    protected internal int SetData(ref tagFORMATETC formatetc, ref tagSTGMEDIUM medium, LongBool fRelease)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      AResult = E_NOTIMPL;
      return AResult;
    }
    [return: HRESULT]
    protected internal int EnumFormatEtc(int dwDirection, out IEnumFORMATETC enumFormatEtc)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      enumFormatEtc = null;
      AResult = E_NOTIMPL;
      return AResult;
    }
    [return: HRESULT]
    protected internal int DAdvise(ref tagFORMATETC formatetc, int advf, ref IAdviseSink advSink, out int dwConnection)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      dwConnection = 0;
      AResult = E_NOTIMPL;
      return AResult;
    }
    [return: HRESULT]
    protected internal int DUnadvise(int dwConnection)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      AResult = E_NOTIMPL;
      return AResult;
    }
    /// <summary>
    /// The explicit interface member forwards to the protected method, so both entry points return
    /// the same result.
    /// </summary>
    int IDataObject.DUnadvise(int dwConnection)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      AResult = this.DUnadvise(dwConnection);
      return AResult;
    }
    [return: HRESULT]
    protected internal int EnumDAdvise(out IEnumSTATDATA enumAdvise)
    {
      #region Local Variables
      int AResult = default(int);
      #endregion
      enumAdvise = null;
      AResult = E_NOTIMPL;
      return AResult;
    }
    public ComponentDataObject(System.Windows.Forms.DataObject ADataObject)
    {
      // The wrapped DataObject is the only source of data for GetData and QueryGetData.
      FDataObject = ADataObject;
    }
    static ComponentDataObject()
    {
      // Forces VCLSurface's static initialization before ComponentDataObject is first used.
      RuntimeHelpers.RunClassConstructor(typeof(VCLSurface).TypeHandle);
    }
    public void Free()
    {
      // Free, ClassType and the static class-reference queries below delegate to TObjectHelper;
      // the static ones take the class reference as Self rather than an instance.
      TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    [TMethod(4u)]
    public static string ClassName(ComponentDataObjectClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(ComponentDataObjectClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(ComponentDataObjectClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(ComponentDataObjectClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(ComponentDataObjectClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(ComponentDataObjectClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static string MethodName(ComponentDataObjectClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
