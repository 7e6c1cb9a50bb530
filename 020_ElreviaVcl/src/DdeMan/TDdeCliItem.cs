/*
 * Links one item of a DDE client conversation to a client control: it keeps a DDEML string handle
 * for the item name, starts and stops an advise loop on it, and writes received data as text into
 * the control's Lines. SetItem stops any old link, stores the new name, then calls StartAdvise and
 * RefreshData. RefreshData requests data and passes the handle to StoreData, which reads it
 * through AccessData/ReleaseData and ends in DataChange. The string handle lives in a TCliItemInfo
 * record registered in the shared Unit.ddeMgr resource list, and every DDEML call uses that
 * manager's DdeInstId. Control must be assigned before SetItem or StoreData runs, since FCtrl is
 * dereferenced without a null check.
 */
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.DdeMan
{   
    using cardinal = System.UInt32;
    
	/// <summary>
	/// Declaration of class TDdeCliItem
    /// </summary>
    internal partial class TDdeCliItem : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.Classes.IPersistentHelper
    {

        [ComVisible(false)]
        [CLSCompliant(false)]
        protected internal partial class MetaClass : Elrevia.Delphi.ClassReference
        {

		public MetaClass()
        {
            // Records TDdeCliItem's type handle, which ties this class reference to the item type.
            FInstanceTypeHandle = typeof(TDdeCliItem).TypeHandle;
        }

        /// <summary>
        /// Builds the singleton reference ib, then forces TDdeCliItem's static constructor to run,
        /// which in turn initializes Unit.
        /// </summary>
        static MetaClass()
        {
          ib = new MetaClass();
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeCliItem).TypeHandle);
        }
            /// <summary>
            /// Factory used through the class reference; it builds an item bound to the given
            /// conversation.
            /// </summary>
            public virtual object CreateInstance(TDdeClientConv ADS)
            {
                return new TDdeCliItem(ADS);
            }
		}

        /// <summary>
        /// With no info record, the handle reads as 0, so 0 always means "no string handle".
        /// </summary>
        internal int GetHszItem()
        {
            if (FHszItem == null) return 0;
            else return FHszItem.FName;
        }

        /// <summary>
        /// Creates the info record lazily on the first nonzero value, stamped with the conversation
        /// handle and added to the manager's item list. Storing 0 with no record is a no-op;
        /// storing 0 with a record keeps the record but sets its name to 0. The format is copied
        /// from the conversation on every call.
        /// </summary>
        internal void SetHszItem([In] int value)
        {
            if (FHszItem == null)
            {
                if (value == 0) return;
                FHszItem = new TCliItemInfo();
                FHszItem.FConv = (int)FCliConv.Conv;
                Unit.ddeMgr.FDdeResources.FItems.Add(FHszItem);
            }
            FHszItem.FFormat = unchecked((cardinal)FCliConv.DdeFmt);
            FHszItem.FName = value;
        }


        /******************************************************************************
         * Function StartAdvise, protected internal
        *******************************************************************************/
        protected internal bool StartAdvise()
        {
            int b;
            bool c = false;
            uint d;
            string h = null;
            // Requires a live conversation (Conv nonzero) and a non-empty item name; otherwise it
            // returns false and changes nothing.
            if (FCliConv.Conv != 0)
            {
                h = Item;
                if ((h?.Length ?? 0) != 0)
                {
                    // The string handle is created only once and reused on later starts.
                    if (HszItem == 0)
                        SetHszItem(Elrevia.Vcl.DDEml.Unit.DdeCreateStringHandleA(unchecked((cardinal)Unit.ddeMgr.DdeInstId), Item, 1004));
                    // The DDEML call returns nonzero on success; the 1000 argument is the timeout
                    // in milliseconds.
                    b = Elrevia.Vcl.DDEml.Unit.DdeClientTransaction(System.IntPtr.Zero, uint.MaxValue, FCliConv.Conv, HszItem, unchecked((cardinal)FCliConv.DdeFmt), 4148u, 1000u, out d);
                    // On failure the string handle is freed and HszItem reset to 0, so a later
                    // StopAdvise or SrvrDisconnect does not free it again; the control's lines are
                    // cleared and false is returned.
                    if (b == 0)
                    {
                        Elrevia.Vcl.DDEml.Unit.DdeGetLastError(unchecked((cardinal)Unit.ddeMgr.DdeInstId));
                        Elrevia.Vcl.DDEml.Unit.DdeFreeStringHandle(unchecked((cardinal)Unit.ddeMgr.DdeInstId), HszItem);
                        SetHszItem(0);
                        FCtrl.Lines.Clear();
                    }
                    else
                        c = true;
                }
            }
            return c;
        }



        /******************************************************************************
         * Function StopAdvise, protected internal
        *******************************************************************************/
        protected internal bool StopAdvise()
        {
            uint b;
            // The stop transaction is sent only when both a conversation and a handle exist, and
            // its result is ignored; SrvrDisconnect then frees the handle. The method returns true
            // in every case.
            if (FCliConv.Conv != 0 && HszItem != 0)
                Elrevia.Vcl.DDEml.Unit.DdeClientTransaction(System.IntPtr.Zero, uint.MaxValue, FCliConv.Conv, HszItem, unchecked((cardinal)FCliConv.DdeFmt), 32832u, 1000u, out b);
            SrvrDisconnect();
            return true;
        }



        /******************************************************************************
         * Function StoreData, protected internal
        *******************************************************************************/
        protected internal void StoreData(int DdeDat)
        {
            uint d = 0;
            nint e = System.IntPtr.Zero;
            byte[] f = null;
            // A zero data handle means no data was supplied, so the data is requested again
            // through RefreshData instead.
            if (DdeDat == 0)
            {
                RefreshData();
                return;
            }
            // AccessData fills d with the byte count; a zero pointer clears the text but still
            // reaches DataChange.
            e = AccessData(DdeDat, ref d);
            if (e == (nint)System.IntPtr.Zero)
                FCtrl.Lines.Text = "";
            else
            {
                try
                {
                    // d is unsigned, so values above int.MaxValue turn negative when cast; the
                    // clamp then sizes the buffer as empty.
                    int len = (int)d;
                    if (len < 0) len = 0;
                    f = new byte[len];
                    if (d > 0u) Marshal.Copy(e, f, 0, (int)d);
                }
                finally
                {
                    // The data is unaccessed in finally, so every successful AccessData is paired
                    // with a release even if the copy throws.
                    ReleaseData(DdeDat);
                }
                // Data whose first byte is 0 is treated as empty text.
                if (d > 0u && f[0] != 0)
                {
                    // Unless FormatChars is set, control bytes 1 to 31 become spaces, e.g. CR LF
                    // (13, 10) turns into two spaces; zero bytes are left as they are.
                    if (!FCliConv.FormatChars)
                    {
                        for (int i = 0; i < f.Length; i++)
                            if (f[i] > 0 && f[i] < 32) f[i] = 32;
                    }
                    FCtrl.Lines.Text = Elrevia.Delphi.Units.System.StringOf(f);
                }
                else
                    FCtrl.Lines.Text = "";
            }
            DataChange();
        }



        /******************************************************************************
         * Function DataChange, protected internal
        *******************************************************************************/
        protected internal void DataChange()
        {

            FCtrl.DataChange();
        }



        /******************************************************************************
         * Function AccessData, protected internal
        *******************************************************************************/
        protected internal nint AccessData(int DdeDat, ref cardinal DataLen)
        {
            nint Result = System.IntPtr.Zero;

            // DdeAccessData returns a pointer into the data object and its length, or zero on
            // failure.
            Result = Elrevia.Vcl.DDEml.Unit.DdeAccessData(DdeDat, out DataLen);
            return Result;
        }



        /******************************************************************************
         * Function ReleaseData, protected internal
        *******************************************************************************/
        protected internal void ReleaseData(int DdeDat)
        {

            // Must follow each successful AccessData on the same handle.
            Elrevia.Vcl.DDEml.Unit.DdeUnaccessData(DdeDat);
        }



        /******************************************************************************
         * Constructor TDdeCliItem.Create, public
        *******************************************************************************/
        public TDdeCliItem(TDdeClientConv ADS) : base()

        {
            // Registers with the persistence helper; FCtrl stays unset until Control is assigned.
            Elrevia.Vcl.Classes.TPersistentHelper.Create(this);
            FCliConv = ADS;
        }



        /******************************************************************************
         * Destructor TDdeCliItem.Destroy, public
        *******************************************************************************/
        public virtual void Dispose()
        {
            object t = null;
            // The flag makes repeated calls no-ops.
            if (Disposed_) return;
            // Stops the advise loop and frees the string handle while the info record still
            // exists.
            StopAdvise();
            if (FHszItem != null)
            {
                // The record is removed from the shared list before it is freed, so the list never
                // keeps a freed record.
                Unit.ddeMgr.FDdeResources.FItems.Remove(FHszItem);
                t = FHszItem;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref t);
                FHszItem = t as TCliItemInfo;
            }
            Disposed_ = true;
        }



        /******************************************************************************
         * Function RefreshData, public
        *******************************************************************************/
        public bool RefreshData()
        {
            bool Result = false;
            int b;
            uint d;

            // Without a conversation or handle, only the control is notified and false is
            // returned.
            if (FCliConv.Conv != 0 && HszItem != 0)
            {
                // While WaitStat is set, no request is sent and false is returned.
                if (!FCliConv.WaitStat)
                {
                    // A synchronous request; on success it returns a data handle that this method
                    // must free.
                    b = Elrevia.Vcl.DDEml.Unit.DdeClientTransaction(System.IntPtr.Zero, uint.MaxValue, FCliConv.Conv, HszItem, unchecked((cardinal)FCliConv.DdeFmt), 8368u, 1000u, out d);
                    if (b != 0)
                    {
                        // b is nonzero here, so StoreData reads it directly instead of calling
                        // back into RefreshData; the handle is freed only after the text is
                        // stored.
                        StoreData(b);
                        Elrevia.Vcl.DDEml.Unit.DdeFreeDataHandle(b);
                        Result = true;
                    }
                }
            }
            else
                DataChange();
            return Result;
        }



        /******************************************************************************
         * Function SetItem, public
        *******************************************************************************/
        public bool SetItem([In] string S)
        {
            bool Result = false;
            string d = null;
            // The old advise loop is stopped and its handle freed first, so a fresh handle is made
            // for the new name.
            if (HszItem != 0)
                StopAdvise();
            FItem = S;
            FCtrl.Lines.Clear();
            d = Item;
            if ((d?.Length ?? 0) != 0)
            {
                // With a live conversation, success depends on StartAdvise, and a failed start
                // clears the stored name.
                if (FCliConv.Conv != 0)
                {
                    Result = StartAdvise();
                    if (!Result)
                        FItem = "";
                }
                else if (FCliConv.ConnectMode == TDataMode.ddeManual)
                    Result = true;
            }
            // Always runs; after a failed start HszItem is 0, so it only fires DataChange.
            RefreshData();
            return Result;
        }



        /******************************************************************************
         * Procedure SrvrDisconnect, public
        *******************************************************************************/
        public void SrvrDisconnect()
        {

            // Frees the handle with the manager's instance id and resets it to 0; the info record
            // stays in the manager's list.
            if (HszItem != 0)
            {
                Elrevia.Vcl.DDEml.Unit.DdeFreeStringHandle(unchecked((cardinal)Unit.ddeMgr.DdeInstId), HszItem);
                SetHszItem(0);
            }
        }

        /// <summary>
        /// Read-only; only SetHszItem changes it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int HszItem
        {
            get
            {
                return GetHszItem();
            }
        }

        /// <summary>
        /// The client control whose Lines receive the text and whose DataChange is raised.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TDdeClientItem Control
        {
            get
            {
                return FCtrl;
            }
            set
            {
                FCtrl = value;
            }
        }

        /// <summary>
        /// Read-only; only SetItem changes the name.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string Item
        {
            get
            {
                return FItem;
            }
        }


        /// <summary>
        /// Each persistence method delegates to TPersistentHelper with this instance.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
			Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
		}

		/// <summary>
		/// The explicit interface members forward to the virtual methods, so overrides in
		/// subclasses are also reached through the interface.
		/// </summary>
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

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
			return Elrevia.Vcl.Classes.TPersistentHelper.GetOwner(this);
		}

		System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
        {
			return this.GetOwner();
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
		
		/// <summary>
		/// The object-model methods delegate to TObjectHelper; the static ones take the class
		/// reference as Self.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
        public static string ClassName(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
        public static System.Type ClassInfo(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
        public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
        public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
        public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	    /// <summary>
	    /// Forces Unit's static constructor to run when this type initializes, before any member
	    /// here reads Unit.ddeMgr.
	    /// </summary>
	    static TDdeCliItem()
	    {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
    }
    
}
