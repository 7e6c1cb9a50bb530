/*
 * Exposes the parameters of one compiled Delphi member as a read-only SCI parameter list and
 * container. Raw symbols become DcuParameter objects only on the first read of Parameters, using
 * the owner's file helper for each name, type and flags, and that list is kept for later reads.
 * Objects and the Java-side enumerations all read through Parameters, so every view shares the
 * same wrappers.
 */
using System.Collections;
using STAPI = Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DCU {
  internal class DcuParameterList : SciParameterList, SciContainer, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciParameterList {
    
    /// <summary>
    /// Raw symbols from the caller; each item is cast to IDelphiSymbol when the wrapped list is
    /// built.
    /// </summary>
    private IEnumerable parameters;
    /// <summary>
    /// Null until Parameters is first read, then holds the cached wrappers.
    /// </summary>
    private IEnumerable wrapped_parameters;
    private DcuMember owner;
  
    internal DcuParameterList(DcuMember owner, IEnumerable parameters) {
      this.owner = owner;
      this.parameters = parameters;
    }
  
    #region SCI.SciParameterList Members
  
    string SciParameterList.Text {
      get {
        return null;
      }
      set {
				
      }
    }
  
    IEnumerable SciParameterList.Parameters {
      get {
        // For three symbols, the first read builds three DcuParameter objects; a second read
        // returns the same list without calling GetParameterInfo again, so later changes to
        // parameters are not seen.
        if (this.wrapped_parameters == null) {
          ArrayList list = new ArrayList();
 
          string name;
          STAPI.IDelphiSymType type;
          STAPI.DelphiSymFlags flags;
          foreach (STAPI.IDelphiSymbol sym in parameters) {
            owner.file.helper.GetParameterInfo(sym, out name, out type, out flags);
            list.Add(new DcuParameter(owner.file, owner, sym, name, type, flags));
          }

          this.wrapped_parameters = list;
        }

        return this.wrapped_parameters;
      }
    }
  
    bool SciParameterList.CanSetText(string text) {
      return false;
    }

    #endregion

    #region SCI.SciContainer Members

    public bool CanPaste(SCI.SciObject obj, SCI.SciObject anchor, bool before) {
      return false;
    }
  
    public SCI.SciObject Paste(SCI.SciObject obj, SCI.SciObject anchor, bool before) {
      return null;
    }
  
    /// <summary>
    /// The container's objects are the parameters themselves, from the same cached list.
    /// </summary>
    public IEnumerable Objects {
      get {
        return this.AsSciParameterList.Parameters;
      }
    }
    
    #endregion

    private SciParameterList AsSciParameterList { get { return this; } }

    com.elrevia.tg.sci.enums.SciParameterEnumeration com.elrevia.tg.sci.SciParameterList.parameters()
    {
      // The adapter wraps the cached list, so the Java enumeration yields the same DcuParameter
      // objects as the .NET view.
      return new SCI.Impl.JSciEnum.SciParameterEnumerationAdapter(AsSciParameterList.Parameters);
    }

    string com.elrevia.tg.sci.SciParameterList.getText()
    {
      return AsSciParameterList.Text;
    }

    void com.elrevia.tg.sci.SciParameterList.setText(string text)
    {
      AsSciParameterList.Text = text;
    }

    bool com.elrevia.tg.sci.SciParameterList.canSetText(string text)
    {
      return AsSciParameterList.CanSetText(text);
    }

    private SciContainer AsSciContainer { get { return this; } }
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
    {
      return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SCI.SciObject) @object, (SCI.SciObject) anchor, before);
    }

    bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
    {
      return AsSciContainer.CanPaste((SCI.SciObject) @object, (SCI.SciObject) anchor, before);
    }

    com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
    {
      return new SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
    }
  }
}
