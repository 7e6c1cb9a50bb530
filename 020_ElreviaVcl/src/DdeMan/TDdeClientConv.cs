/*
 * Wraps one DDEML client conversation as a VCL-style component that can be saved and loaded.
 * OpenLink turns DdeService and DdeTopic into string handles and connects through the shared
 * Unit.ddeMgr. If that fails it launches the server with WinExec and tries once more, then starts
 * advise loops for every attached item. CloseLink undoes these steps in reverse and clears both
 * names. Handles are kept in boxed fields and registered in the manager's resource lists by the
 * Set* helpers. Client items live in FLinks and are added and removed through OnSetItem; PokeData,
 * ExecuteMacro and RequestData need a live conversation and refuse to run while a waiting macro
 * holds FInMacro.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Elrevia.Vcl;
using Elrevia.Vcl.Consts;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.DDEml;

namespace Elrevia.Vcl.DdeMan
{
  /// <summary>
  /// Component that owns one client conversation and the list of client items bound to it. Besides
  /// its DDE members, it forwards the whole VCL component and persistence protocol to
  /// TComponentHelper, TPersistentHelper and TObjectHelper.
  /// </summary>
  [RootDesignerSerializer("", "", false)]
  public class TDdeClientConv : System.ComponentModel.Component, System.IDisposable, IVclComponent, IPersistentHelper
  {
    #region -- D E L P H I   C O M P A T I B I L I T Y -------------------------------------------

    public TDdeClientConv(System.ComponentModel.Component AOwner) : base()
    {
      // Registers with the owner first; FLinks is created next and stays non-null until Dispose.
      TComponentHelper.Create(this, AOwner);
      FLinks = new TList();
    } // TDdeClientConv.Create

    static TDdeClientConv()
    {
      // Runs Unit's static constructor before any instance exists, because nearly every DDE call
      // here goes through Unit.ddeMgr.
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public new virtual void Dispose()
    {
      // FDisposed makes a second Dispose call do nothing.
      if (!FDisposed)
      {
        // CloseLink has to run while FLinks still exists, because UnregisterConv walks FLinks to
        // call SrvrDisconnect on each item.
        CloseLink();
        base.Dispose();
        FLinks.Free();
        // Nulling FLinks lets Notification skip its item scan once the component is disposed.
        FLinks = null;
        FDisposed = true;
      }
    } // TDdeClientConv.Dispose

    internal int GetConv()
    {
      // Handles are stored boxed, so a null field reads as 0, which every caller treats as "no
      // handle".
      if (FConv != null)
        return (int)FConv;
      else
        return 0;
    }

    internal int GetHszService()
    {
      if (FHszService != null)
        return (int)FHszService;
      else
        return 0;
    }

    internal int GetHszTopic()
    {
      if (FHszTopic != null)
        return (int)FHszTopic;
      else
        return 0;
    }

    internal void SetConv([In]int Value)
    {
      // Keeps the manager's FConvList in step with FConv. The old handle is removed first, then 0
      // clears the field and any other value is stored and added. Every change of FConv must go
      // through here, or the shared list holds stale or missing handles.
      if (FConv != null)
        Unit.ddeMgr.FDdeResources.FConvList.Remove(FConv);
      if (Value == 0)
        FConv = null;
      else
      {
        FConv = Value;
        Unit.ddeMgr.FDdeResources.FConvList.Add(FConv);
      }
    }

    internal void SetDdeService([In]string Value)
    {
    }

    internal void SetDdeTopic([In]string Value)
    {
    }

    internal void SetHszService([In]int Value)
    {
      // Same pattern as SetConv, but service and topic handles share the manager's FHszList.
      if (FHszService != null)
        Unit.ddeMgr.FDdeResources.FHszList.Remove(FHszService);
      if (Value == 0)
        FHszService = null;
      else
      {
        FHszService = Value;
        Unit.ddeMgr.FDdeResources.FHszList.Add(FHszService);
      }
    }

    internal void SetHszTopic([In]int Value)
    {
      if (FHszTopic != null)
        Unit.ddeMgr.FDdeResources.FHszList.Remove(FHszTopic);
      if (Value == 0)
        FHszTopic = null;
      else
      {
        FHszTopic = Value;
        Unit.ddeMgr.FDdeResources.FHszList.Add(FHszTopic);
      }
    }

    internal void SetDdeServiceStr([In]string Value)
    {
      // A plain field write with no reconnect. ChangeLink, SetLink, CloseLink and ReadLinkInfo
      // pair it with their own open or close steps.
      FDdeService = Value;
    }

    internal void SetDdeTopicStr([In]string Value)
    {
      FDdeTopic = Value;
    }

    internal void SetDataMode(TDataMode Value)
    {
      // The mode is stored only after any required connect succeeds. Example: switching to
      // ddeAutomatic with service "A" and topic "B" calls OpenLink; if that returns false the
      // exception leaves FConnectMode unchanged. With either name empty, no connect is tried and
      // the mode changes at once.
      if (FConnectMode != Value)
      {
        if (Value == TDataMode.ddeAutomatic)
        {
          string ServiceName = FDdeService;
          if (( ServiceName ?? "" ).Length != 0)
          {
            string AppTopic = FDdeTopic;
            if (( AppTopic ?? "" ).Length != 0)
              if (!OpenLink())
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDdeNoConnect"));
          }
        }
        FConnectMode = Value;
      }
    }

    internal void SetFormatChars(bool Value)
    {
      if (FFormatChars != Value)
      {
        FFormatChars = Value;
        // When connected, SetLinks(0, 0) passes data 0 to every item so the items refresh under
        // the new FormatChars setting.
        if (Conv != 0)
          SetLinks(0, 0);
      }
    }

    internal void XactionComplete()
    {
      // Clears the wait flag that ExecuteMacro sets when waitFlg is true; until this runs, Poke,
      // Execute and Request calls all return false or null.
      FInMacro = false;
    }

    internal void UnregisterConv()
    {
      // Close only fires OnClose, so the handler sees Conv still set.
      if (Conv != 0)
        Close();
      // Clearing the handle before SrvrDisconnect means the items see Conv as 0 while they run.
      SetConv(0);
      for (ushort I = 0; I < FLinks.Count; I++)
      {
        TDdeCliItem FItem = FLinks[I] as TDdeCliItem;
        FItem.SrvrDisconnect();
      }
    } // TDdeClientConv.UnregisterConv

    internal void SetLinks(int DdeDat, int HszItem)
    {
      // HszItem 0 means "every item". Otherwise only items whose HszItem equals the given handle
      // receive the data.
      for (ushort I = 0; I < FLinks.Count; I++)
      {
        TDdeCliItem FItem = FLinks[I] as TDdeCliItem;
        if (( HszItem == 0 ) || ( FItem.HszItem == HszItem ))
          FItem.StoreData(DdeDat);
      }
    } // TDdeClientConv.SetLinks

    protected internal virtual void Loaded()
    {
      // Runs after streaming. ReadLinkInfo has already filled FDdeService and FDdeTopic, so any
      // mode other than ddeManual reconnects here.
      TComponentHelper.Loaded(this);
      string ServiceName = FDdeService;
      string AppTopic = FDdeTopic;
      // Only the service name is tested; an empty topic is still passed to ChangeLink.
      if (( ServiceName ?? "" ).Length != 0)
        if (ConnectMode != TDataMode.ddeManual)
          ChangeLink(ServiceName, AppTopic, "");
    }

    void IVclComponent.Loaded()
    {
      this.Loaded();
    }

    protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
      // The LinkInfo property is written only when the service or the topic is non-empty, so an
      // unconfigured component stores nothing for it.
      Filer.DefineProperty("LinkInfo", new TReaderProc(ReadLinkInfo), new TWriterProc(WriteLinkInfo), ( DdeService ?? "" ).Length != 0 || ( DdeTopic ?? "" ).Length != 0);
    }

    void IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal void ReadLinkInfo(TReader Reader)
    {
      // Reads the list written by WriteLinkInfo. Each entry is "<word> <value>": the text after
      // the first space becomes the value, and the first character picks the target field.
      int P;
      string ATmp = "";
      Reader.ReadListBegin();
      while (!Reader.EndOfList())
      {
        ATmp = Reader.ReadString();
        // Pos is 1-based and returns 0 when no space exists. Example: "Service Foo" gives P = 8,
        // start 9, length 11 - 8 = 3, so PValue = "Foo". With no space, P = 0 and PValue is the
        // whole string.
        P = Elrevia.Delphi.Units.System.Pos(" ", ATmp);
        string tmpStr0 = ATmp;
        int tmpInt0 = P + 1;
        int tmpInt1 = ( ATmp ?? "" ).Length - P;
        string PValue = "";
        if (tmpStr0 != null)
        {
          int tmpInt2 = System.Math.Min(tmpStr0.Length - (tmpInt0 - 1), tmpInt1);
          if (tmpInt2 > 0)
            PValue = tmpStr0.Substring(tmpInt0 - 1, tmpInt2);
        }

        // Only 'S' and 'T' are recognised; entries starting with any other character are read and
        // ignored.
        switch (ATmp[0])
        {
          case 'S':
            SetDdeServiceStr(PValue);
            break;
          case 'T':
            SetDdeTopicStr(PValue);
            break;
        } // switch
      }
      Reader.ReadListEnd();
    } // TDdeClientConv.ReadLinkInfo

    protected internal void WriteLinkInfo(TWriter Writer)
    {
      // Writes the two entries in the "Service x" / "Topic y" form that ReadLinkInfo splits at the
      // first space.
      Writer.WriteListBegin();
      Writer.WriteString(Elrevia.Vcl.Units.SysUtils.Format("Service %s", new object[] { DdeService }));
      Writer.WriteString(Elrevia.Vcl.Units.SysUtils.Format("Topic %s", new object[] { DdeTopic }));
      Writer.WriteListEnd();
    } // TDdeClientConv.WriteLinkInfo

    protected internal bool OnSetItem(TDdeClientItem aCtrl, [In]string S)
    {
      // Binds, rebinds or unbinds a control's item name and returns whether the item accepted it.
      // An empty string detaches, and a non-empty string attaches a new TDdeCliItem first if the
      // control has none. An empty name for a control without an item does nothing and returns
      // true.
      TDdeCliItem FItem = null;
      bool Result = true;
      FItem = (object)GetCliItemByCtrl(aCtrl) as TDdeCliItem;
      if (FItem == null)
        if (( S ?? "" ).Length > 0)
        {
          OnAttach(aCtrl);
          FItem = (object)GetCliItemByCtrl(aCtrl) as TDdeCliItem;
        }
      if (FItem != null)
      {
        if (( S ?? "" ).Length == 0)
          OnDetach(aCtrl);
        else
        {
          Result = FItem.SetItem(S);
          // While the component is loading, an item whose SetItem failed stays attached. Outside
          // loading it is detached at once.
          if (!Result)
            if (( TComponentHelper.get_ComponentState(this) & TComponentState.csLoading ) == 0)
              OnDetach(aCtrl);
        }
      }

      return Result;
    } // TDdeClientConv.OnSetItem

    protected internal void OnAttach(TDdeClientItem aCtrl)
    {
      // The item is appended to FLinks before its control is set, so lookups by control work from
      // that point on. SetItem("") then leaves it with no item name.
      TDdeCliItem FItem = new TDdeCliItem(this);
      FLinks.Insert(FLinks.Count, FItem);
      FItem.Control = aCtrl;
      FItem.SetItem("");
    } // TDdeClientConv.OnAttach

    protected internal void OnDetach(TDdeClientItem aCtrl)
    {
      // Unknown controls are ignored. A found item is first reset with SetItem(""), then removed
      // from FLinks and freed.
      TDdeCliItem FItem = (object)GetCliItemByCtrl(aCtrl) as TDdeCliItem;
      if (FItem != null)
      {
        FItem.SetItem("");
        FLinks.Remove(FItem);
        FItem.Free();
      }
    } // TDdeClientConv.OnDetach

    protected internal System.MarshalByRefObject GetCliItemByName([In]string ItemName)
    {
      // Returns the first item whose name matches ordinally, treating null as empty, or null when
      // none matches.
      ushort I = 0;
      TDdeCliItem FItem;
      System.MarshalByRefObject Result = null;
      for (I = 0; I < FLinks.Count; I++)
      {
        FItem = FLinks[I] as TDdeCliItem;
        if (string.CompareOrdinal(FItem.Item ?? "", ItemName ?? "") == 0)
        {
          Result = FItem;
          break;
        }
      }
      return Result;
    } // TDdeClientConv.GetCliItemByName

    protected internal System.MarshalByRefObject GetCliItemByCtrl(TDdeClientItem ACtrl)
    {
      // Returns the first item whose Control equals ACtrl, or null. OnSetItem and OnDetach rely on
      // each control having at most one item.
      ushort I = 0;
      TDdeCliItem FItem;
      System.MarshalByRefObject Result = null;

      for (I = 0; I < FLinks.Count; I++)
      {
        FItem = FLinks[I] as TDdeCliItem;
        if (object.Equals(FItem.Control, ACtrl))
        {
          Result = FItem;
          break;
        }
      }
      return Result;
    } // TDdeClientConv.GetCliItemByCtrl

    protected internal virtual void Close()
    {
      // Close and Open only raise the events; the connection work is done by their callers.
      if (FOnClose != null)
        FOnClose(this);
    } // TDdeClientConv.Close

    protected internal virtual void Open()
    {
      if (FOnOpen != null)
        FOnOpen(this);
    } // TDdeClientConv.Open

    protected internal bool CreateDdeConv(int FHszApp, int FHszTopic)
    {
      // Connects with no context. SetConv registers the handle even when the connect fails, in
      // which case it is 0 and nothing is stored.
      SetConv(DDEml.Unit.DdeConnect((uint)Unit.ddeMgr.DdeInstId, FHszApp, FHszTopic, IntPtr.Zero));
      bool Result = Conv != 0;
      if (Result)
      {
        // cb must hold the structure size before DdeQueryConvInfo fills FConvInfo. OpenLink later
        // reads wFmt from it.
        FConvInfo.cb = (uint)Marshal.SizeOf(typeof(tagCONVINFO));
        DDEml.Unit.DdeQueryConvInfo(Conv, uint.MaxValue, ref FConvInfo);
        // Records this object in the manager under its conversation handle; CloseLink removes the
        // entry.
        Unit.ddeMgr.FClntConvList.Add(Conv, this);
      }
      return Result;
    } // TDdeClientConv.CreateDdeConv

    protected internal bool ChangeLink([In]string App, [In]string Topic, [In]string Item)
    {
      // CloseLink clears both names, so the new ones are set after it. On failure they are cleared
      // again, leaving the component fully disconnected.
      CloseLink();
      SetDdeServiceStr(App);
      SetDdeTopicStr(Topic);
      bool Result = OpenLink();
      if (!Result)
      {
        SetDdeServiceStr("");
        SetDdeTopicStr("");
      }
      return Result;
    } // TDdeClientConv.ChangeLink

    protected internal void ClearItems()
    {
      // Each pass reads the first entry and clears its control's DdeItem. The loop runs as many
      // times as FLinks held at the start.
      if (FLinks.Count != 0)
      {
        ushort I = (ushort)0;
        for (int stop = (ushort)( FLinks.Count - 1 ), step = 1, end = ( stop - I ) / step; end >= 0; --end, I += (ushort)step)
        {
          TDdeCliItem FItem = FLinks[0] as TDdeCliItem;
          FItem.Control.DdeItem = Elrevia.Vcl.Units.SysUtils.EmptyStr;
        }
      }
    } // TDdeClientConv.ClearItems

    protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      // On removal of a component, clears DdeItem for the items bound to it. The bounds check
      // stops the scan if the list has shrunk during the pass.
      if (Operation == TOperation.opRemove)
        if (FLinks != null)
        {
          for (int I = 0; I < FLinks.Count; I++)
          {
            TDdeCliItem FItem = FLinks[I] as TDdeCliItem;
            if (object.Equals(AComponent, FItem.Control))
              FItem.Control.DdeItem = Elrevia.Vcl.Units.SysUtils.EmptyStr;
            if (I >= FLinks.Count)
              break;
          }
        }
    } // TDdeClientConv.Notification

    void IVclComponent.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    #endregion -- D E L P H I   C O M P A T I B I L I T Y -------------------------------------------

    // Checks to see if the Clipboard contains a valid ddelink
    public bool PasteLink()
    {
      const bool DdePasteOk = true;

      string Service = default(string), Topic = default(string), Item = default(string);

      // GetPasteLinkInfo fills service, topic and item from the clipboard. Only when it reports
      // success is the link switched with ChangeLink.
      if (Unit.GetPasteLinkInfo(ref Service, ref Topic, ref Item) == DdePasteOk)
        return ChangeLink(Service, Topic, Item);
      else
        return false;
    }

    // Open DDE conversation with link
    public bool OpenLink()
    {
      bool Result;
      // Returns true only when this call creates the conversation and StartAdvise succeeds. It
      // returns false when a conversation already exists, when no names are set, or when
      // connecting fails.
      bool FInOpenLink = false;

      if (Conv == 0)
      {
        if (((DdeService ?? "").Length != 0) || ((DdeTopic ?? "" ).Length != 0))
        {
          string str;
          // Existing string handles are reused; only missing ones are created, and their ownership
          // passes to the manager's FHszList.
          if (GetHszService() == 0)
            SetHszService(DDEml.Unit.DdeCreateStringHandleA((uint)Unit.ddeMgr.DdeInstId, DdeService, DDEml.Unit.CP_WINANSI));
          if (GetHszTopic() == 0)
            SetHszTopic(DDEml.Unit.DdeCreateStringHandleA((uint)Unit.ddeMgr.DdeInstId, DdeTopic, DDEml.Unit.CP_WINANSI));
          Result = CreateDdeConv(GetHszService(), GetHszTopic());
          if (!Result)
          {
            // DDEML appl attempts to connect to a server application
            // that is not running, we can use WinExec
            if (((DdeService ?? "").Length == 0) && ((ServiceApplication ?? "" ).Length == 0))
            {} // Not enough service info to try running server
            else
            {
              if (( ServiceApplication ?? "" ).Length != 0)
                str = ServiceApplication;
              else
                str = DdeService + " " + DdeTopic;
              if (Elrevia.Vcl.Units.Windows.WinExec(str, 7 /*SW_SHOWMINNOACTIVE*/) >= 32)
                Result = CreateDdeConv(GetHszService(), GetHszTopic());
            }
          }
          // On failure, every bound item is cleared. On success, the data format comes from the
          // conversation info, defaulting to CF_TEXT.
          if (!Result)
            ClearItems();
          else
          {
            // Conversation established
            if (FConvInfo.wFmt != 0)
              FDdeFormat = (int)FConvInfo.wFmt;
            else
              FDdeFormat = 1 /*CF_TEXT*/;
            // Open, which raises OnOpen, and the refresh of all items happen only after the advise
            // loops are set up.
            if (StartAdvise())
            {
              Open();
              SetLinks(0, 0);
              FInOpenLink = true;
            }
          }
        }
        else
          ClearItems();
      }

      return FInOpenLink;
    } // TDdeClientConv.OpenLink

    // Conversation to specified service and topic.
    public bool SetLink([In]string Service, [In]string Topic)
    {
      CloseLink();
      // In automatic mode this connects at once and returns its result. Otherwise it only stores
      // the names, refreshes the items and returns true without connecting.
      if (FConnectMode == TDataMode.ddeAutomatic)
        return ChangeLink(Service, Topic, "");
      else
      {
        SetDdeServiceStr(Service);
        SetDdeTopicStr(Topic);
        SetLinks(0, 0);
        return true;
      }
    }

    // Close DDE conversation
    public void CloseLink()
    {
      if (Conv != 0)
      {
        // The handle is saved first because UnregisterConv resets Conv to 0. The saved copy is
        // used for the manager list and DdeDisconnect.
        int FConvTerminate = Conv;
        UnregisterConv();
        // The null check covers the case where the manager is already gone. The string-handle
        // frees below still use Unit.ddeMgr.
        if (Unit.ddeMgr != null)
          Unit.ddeMgr.FClntConvList.Remove(FConvTerminate);
        SetConv(0);
        DDEml.Unit.DdeDisconnect(FConvTerminate);
      }
      // Both string handles are freed and cleared whether or not a conversation existed, so
      // CloseLink also tidies up after a failed OpenLink.
      if (GetHszService() != 0)
      {
        DDEml.Unit.DdeFreeStringHandle((uint)Unit.ddeMgr.DdeInstId, GetHszService());
        SetHszService(0);
      }
      if (GetHszTopic() != 0)
      {
        DDEml.Unit.DdeFreeStringHandle((uint)Unit.ddeMgr.DdeInstId, GetHszTopic());
        SetHszTopic(0);
      }
      // Clearing the names means a later OpenLink without new names only clears items.
      SetDdeServiceStr("");
      SetDdeTopicStr("");
    }

    // Set advise loop for all items
    public bool StartAdvise()
    {
      ushort I;
      TDdeCliItem Item;
      bool Result = false;
      // Returns true whenever a conversation exists, even if some items failed.
      if (Conv != 0)
      {
        I = 0;
        while (I < FLinks.Count)
        {
          Item = FLinks[I] as TDdeCliItem;
          // When an item fails, its control's DdeItem is cleared and the index is not advanced.
          // This relies on the clearing dropping that entry from FLinks; the bounds check ends the
          // loop when the list shrinks.
          if (!Item.StartAdvise())
            Item.Control.DdeItem = Elrevia.Vcl.Units.SysUtils.EmptyStr;
          else
            I++;
          if (I >= FLinks.Count)
            break;
        }
        Result = true;
      }
      return Result;
    } // TDdeClientConv.StartAdvise

    // Send data to server for item
    public bool PokeDataLines([In]string Item, TStrings Data)
    {
      bool Result = false;
      // Sends Data.Text as one block; Data must not be null once connected.
      if (( Conv != 0 ) && !FInMacro)
        Result = PokeData(Item, Data.Text);
      return Result;
    }

    public bool PokeData([In]string Item, String Data)
    {
      bool Result = false;
      if (( Conv != 0 ) && !FInMacro)
      {
        // Converts to a single-byte copy in unmanaged memory. The length passed is the character
        // count plus 1 for the terminating zero, and the buffer is freed whether or not the poke
        // succeeds.
        IntPtr buffer = Marshal.StringToHGlobalAnsi(Data);
        try
        {
          Result = PokeData(Item, buffer, (Data ?? "").Length + 1);
        }
        finally
        {
          Marshal.FreeHGlobal(buffer);
        }
      }
      return Result;
    }

    // Send data to server for item
    public bool PokeData([In]string Item, IntPtr Data, int Len)
    {
      int Atom;
      int Data1;
      bool Result = false;
      if (( Conv != 0 ) && !FInMacro)
      {
        // The item name becomes a string handle only for this transaction and is freed before
        // returning, even when creating the data handle fails.
        Atom = DDEml.Unit.DdeCreateStringHandleA((uint)Unit.ddeMgr.DdeInstId, Item, DDEml.Unit.CP_WINANSI);
        if (Atom != 0)
        {
          // The data handle carries the item handle and the conversation's FDdeFormat. A result of
          // 0 means creation failed and no transaction is sent.
          Data1 = DDEml.Unit.DdeCreateDataHandle((uint)Unit.ddeMgr.DdeInstId, Data, (uint)Len, 0, Atom, (uint)FDdeFormat, 0);
          if (Data1 != 0)
          {
            uint ResultVar;
            // The transaction is sent with uint.MaxValue as its timeout, and any non-zero result
            // counts as success.
            int Res = DDEml.Unit.DdeClientTransaction(Data1, uint.MaxValue, Conv, Atom, (uint)FDdeFormat, (uint)DDEml.Unit.XTYP_POKE, uint.MaxValue, out ResultVar);
            Result = Res != 0;
          }
          DDEml.Unit.DdeFreeStringHandle((uint)Unit.ddeMgr.DdeInstId, Atom);
        }
      }
      return Result;
    } // TDdeClientConv.PokeData

    // Perform DDE macro execution (un-named item)
    public bool ExecuteMacroLines(TStrings Cmd, bool waitFlg)
    {
      bool Result = false;
      // Sends Cmd.Text as one macro; Cmd must not be null once connected.
      if (( Conv != 0 ) && !FInMacro)
        Result = ExecuteMacro(Cmd.Text, waitFlg);
      return Result;
    }

    public bool ExecuteMacro(string Cmd, bool waitFlg)
    {
      bool Result = false;
      if (( Conv != 0 ) && !FInMacro)
      {
        // Same buffer handling as the string PokeData: ANSI copy, character count plus 1 for the
        // terminator, freed in finally.
        IntPtr buffer = Marshal.StringToHGlobalAnsi(Cmd);
        try
        {
          Result = ExecuteMacro(buffer, (Cmd ?? "").Length + 1, waitFlg);
        }
        finally
        {
          Marshal.FreeHGlobal(buffer);
        }
      }
      return Result;
    }

    public bool ExecuteMacro(IntPtr Cmd, int Len, bool waitFlg)
    {
      int Data1;
      int Data2;
      bool Result = false;
      // The macro is sent as an unnamed item (item handle 0). The call returns false without
      // sending when DdeCreateDataHandle returns 0.
      if (( Conv != 0 ) && !FInMacro)
      {
        // Data handle for macro BYTE array
        Data1 = DDEml.Unit.DdeCreateDataHandle((uint)Unit.ddeMgr.DdeInstId, Cmd, (uint)Len, 0, 0, (uint)FDdeFormat, 0);
        // Occurs when macro BYTE array too long for DDEML
        if (Data1 != 0)
        {
          // Tell the client object that it has to wait
          if (waitFlg == true)
            FInMacro = true;
          // Send macro to server
          uint ResultVar;
          Data2 = DDEml.Unit.DdeClientTransaction(Data1, uint.MaxValue, Conv, 0, (uint)FDdeFormat, (uint)DDEml.Unit.XTYP_EXECUTE, uint.MaxValue, out ResultVar);
          // A zero result undoes the wait flag at once, so a failed macro never blocks later
          // calls.
          if (Data2 == 0)
            FInMacro = false;
          else
            Result = true;
        }
      }
      return Result;
    } // TDdeClientConv.ExecuteMacro

    // Request data from server

    public byte[] RequestData([In]string Item)
    {
      int Atom;
      int Data1;
      byte[] Result = null;
      // Returns null when not connected, while a waiting macro runs, when the item handle cannot
      // be created, or when the request returns no data.
      if (Conv != 0 && !FInMacro)
      {
        // Create atom for item
        Atom = DDEml.Unit.DdeCreateStringHandleA((uint)Unit.ddeMgr.DdeInstId, Item, DDEml.Unit.CP_WINANSI);
    
        if (Atom != 0)
        {
          // Send data request to server
          uint ResultVar;
          // A synchronous request with a 10000 ms timeout. The item handle is freed straight
          // after, since the returned data no longer needs it.
          Data1 = DDEml.Unit.DdeClientTransaction(IntPtr.Zero, 0, Conv, Atom, (uint)FDdeFormat, (uint)DDEml.Unit.XTYP_REQUEST, 10000, out ResultVar);
          DDEml.Unit.DdeFreeStringHandle((uint)Unit.ddeMgr.DdeInstId, Atom);
          // Copy received service-owned data into Result and free it
          if (Data1 != 0)
          {
            try
            {
              nint ptr;
              uint dwSize;
              ptr = DDEml.Unit.DdeAccessData(Data1, out dwSize);
              if (ptr != System.IntPtr.Zero)
              {
                try
                {
                  // The array is one byte longer than the data and ends in 0, so text results are
                  // zero-terminated. Example: dwSize 5 gives a 6-byte array with index 5 set to 0.
                  Result = new byte[(int)dwSize + 1];
                  System.Runtime.InteropServices.Marshal.Copy(ptr, Result, 0, (int)(dwSize));
                  Result[(int)dwSize] = 0;
                }
                finally
                {
                  // The nested finally blocks unaccess the data before freeing its handle. The
                  // handle is freed even when DdeAccessData returns no pointer.
                  DDEml.Unit.DdeUnaccessData(Data1);
                }
              }
            }
            finally
            {
              DDEml.Unit.DdeFreeDataHandle(Data1);
            }
          }
        }
      }
      return Result;
    } // TDdeClientConv.RequestData

    #region -- G U T T E D ------------------------------------------------------------------------

    // Get clipboard format for DDE Conv
    [Browsable(false)]
    public int DdeFmt
    {
      get
      {
        // Holds CF_TEXT or the format taken from the conversation info by the last successful
        // OpenLink; it is 0 before any.
        return FDdeFormat;
      }
    }

    [Browsable(false)]
    public bool WaitStat
    {
      get
      {
        // True while a macro sent with waitFlg is outstanding, i.e. between ExecuteMacro and
        // XactionComplete.
        return FInMacro;
      }
    }

    #endregion -- G U T T E D ------------------------------------------------------------------------

    #region -- P R I V A T E ------------------------------------------------------------------------

    /// <summary>
    /// Filled by CreateDdeConv; only wFmt is read afterwards.
    /// </summary>
    tagCONVINFO FConvInfo;
    bool FFormatChars;
    int FDdeFormat;
    /// <summary>
    /// Boxed handles: null means none. They are changed only through SetConv, SetHszService and
    /// SetHszTopic so the manager's lists stay in step.
    /// </summary>
    object FConv;
    object FHszService;
    object FHszTopic;
    /// <summary>
    /// Blocks Poke, Execute and Request calls while set.
    /// </summary>
    bool FInMacro;
    TDataMode FDataMode;
    string FDdeService;
    string FDdeTopic;
    /// <summary>
    /// Holds TDdeCliItem entries, at most one per control.
    /// </summary>
    TList FLinks;
    /// <summary>
    /// The connection mode read by Loaded and SetLink. It is separate from FDataMode, which is only
    /// stored and returned.
    /// </summary>
    TDataMode FConnectMode;
    /// <summary>
    /// Command line launched by OpenLink when the first connect fails; if empty, "service topic" is
    /// launched instead.
    /// </summary>
    string FServiceApplication;
    bool FDisposed;

    #endregion -- P R I V A T E ------------------------------------------------------------------------

    #region -- P U B L I C --------------------------------------------------------------------------

    [Browsable(false)]
    public TDataMode DataMode
    {
      get
      {
        return FDataMode;
      }
      set
      {
        // Only stores the value; no connect or disconnect follows.
        FDataMode = value;
      }
    }

    [Browsable(true)]
    public string ServiceApplication
    {
      get
      {
        return FServiceApplication;
      }
      set
      {
        FServiceApplication = value;
      }
    }

    [Browsable(true)]
    public string DdeService
    {
      get
      {
        return FDdeService;
      }
      set
      {
        SetDdeService(value);
      }
    }

    [Browsable(true)]
    public string DdeTopic
    {
      get
      {
        return FDdeTopic;
      }
      set
      {
        SetDdeTopic(value);
      }
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public TDataMode ConnectMode
    {
      get
      {
        return FConnectMode;
      }
      set
      {
        // Goes through SetDataMode, which may connect and can throw when switching to
        // ddeAutomatic.
        SetDataMode(value);
      }
    } // ConnectMode

    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool FormatChars
    {
      get
      {
        return FFormatChars;
      }
      set
      {
        SetFormatChars(value);
      }
    } // FormatChars

    [Browsable(false)]
    public int Conv
    {
      get
      {
        // Returns 0 when no conversation exists; every DDE operation here tests this first.
        return GetConv();
      }
    }

    #region -- E V E N T S --------------------------------------------------------------------------

    private TNotifyEvent FOnClose;
    private TNotifyEvent FOnOpen;

    /// <summary>
    /// Holds one handler only. Adding replaces any current handler, and removing clears it only if
    /// the same delegate is passed.
    /// </summary>
    public event TNotifyEvent OnClose
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnClose(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnClose() == value)
          set_OnClose(null);
      }
    }

    public event TNotifyEvent OnOpen
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnOpen(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnOpen() == value)
          set_OnOpen(null);
      }
    }

    /// <summary>
    /// Synchronized accessors, so the add and remove blocks above share the same lock as direct get
    /// and set calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClose()
    {
      return FOnClose;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClose(TNotifyEvent Value)
    {
      FOnClose = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnOpen()
    {
      return FOnOpen;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnOpen(TNotifyEvent Value)
    {
      FOnOpen = Value;
    }

    #endregion -- E V E N T S --------------------------------------------------------------------------

    #endregion -- P U B L I C --------------------------------------------------------------------------

    #region -- C O M P O N E N T --------------------------------------------------------------------

    [return: TComponentName]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    [return: TComponentName]
    public string get_Name()
    {
      return GetName();
    }

    protected internal virtual void SetName([In][TComponentName] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void IVclComponent.SetName(string NewName)
    {
      this.SetName(NewName);
    }

    public void set_Name([In][TComponentName] string NewName)
    {
      SetName(NewName);
    }

    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    [return: Elrevia.Vcl.Variant]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    [Browsable(true)]
    [Elrevia.Vcl.Variant]
    public object Tag
    {
      [return: Elrevia.Vcl.Variant]
      get
      {
        return GetTag();
      }
      [param: Elrevia.Vcl.Variant]
      set
      {
        SetTag(value);
      }
    }

    protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In][TComponentName] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    void IVclComponent.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component IVclComponent.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component IVclComponent.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject IPersistentHelper.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, System.EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void IVclComponent.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void IVclComponent.ReadState(TReader Reader)
    {
      this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value, bool SetChildren = true)
    {
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value)
    {
      TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
      TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }

    void IVclComponent.Updating()
    {
      this.Updating();
    }

    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }

    void IVclComponent.Updated()
    {
      this.Updated();
    }

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void IVclComponent.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }

    public void DestroyComponents()
    {
      TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
      TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(TBasicAction Action)
    {
      return TComponentHelper.ExecuteAction(this, Action);
    }

    public System.ComponentModel.Component FindComponent([In]string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public virtual System.ComponentModel.Component GetParentComponent()
    {
      return TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath()
    {
      return TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent()
    {
      return TComponentHelper.HasParent(this);
    }

    public void InsertComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(System.ComponentModel.Component Value)
    {
      TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(TBasicAction Action)
    {
      return TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In]object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In]object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In]string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      // Goes through TObjectHelper rather than Dispose directly.
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level queries take the metaclass wrapper in place of a Delphi class reference.
    /// </summary>
    public static string ClassName(TDdeClientConv.ClassInfoWrapper Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(TDdeClientConv.ClassInfoWrapper Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static ClassReference ClassParent(TDdeClientConv.ClassInfoWrapper Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    public static System.Type ClassInfo(TDdeClientConv.ClassInfoWrapper Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(TDdeClientConv.ClassInfoWrapper Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(TDdeClientConv.ClassInfoWrapper Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(TDdeClientConv.ClassInfoWrapper Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    #endregion -- C O M P O N E N T --------------------------------------------------------------------

    #region -- G E N E R A T E D --------------------------------------------------------------------

    /// <summary>
    /// Metaclass object for TDdeClientConv: it identifies the type through its handle and can
    /// construct instances given an owner.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class ClassInfoWrapper : ClassReference
    {
      #region -- M E M B E R S -------------------------------------------------------

      public ClassInfoWrapper()
        : base()
      {
        // Binds this metaclass to TDdeClientConv so the base ClassReference answers for that type.
        FInstanceTypeHandle = typeof(TDdeClientConv).TypeHandle;
      }

      public virtual object Create(System.ComponentModel.Component AOwner)
      {
        return new TDdeClientConv(AOwner);
      }

      protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }

      #endregion -- M E M B E R S -------------------------------------------------------

      /// <summary>
      /// Single shared wrapper created by the static constructor below.
      /// </summary>
      public static ClassInfoWrapper Instance;

      static ClassInfoWrapper()
      {
        // Create singleton
        Instance = new TDdeClientConv.ClassInfoWrapper();
        // Force initialization of the encapsulated class
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeClientConv).TypeHandle);
      }
    }

    #endregion -- G E N E R A T E D --------------------------------------------------------------------
  } // TDdeClientConv
}
