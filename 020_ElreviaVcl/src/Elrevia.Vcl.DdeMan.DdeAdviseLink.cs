/*
 * Manages the DDE advise loop for one item of a TDdeClientConv and copies the data it receives
 * into the linked TDdeClientItem's Lines. The item's DDE string handle is kept on a
 * PlaceholderClass record that is registered in DdeMan.ddeMgr.FResources.FCliItems. SetItem stops
 * any running loop, stores the new name and, when the conversation is connected, starts a new loop
 * with StartAdvise. Data arriving through StoreData, or fetched on demand by RefreshData, is
 * written to the control and then reported through DataChange to TDdeClientItem.OnAdvise. Control
 * must be set before SetItem, StartAdvise or StoreData run, since they write through FCtrl.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    internal partial class DdeAdviseLink : MarshalByRefObject, IDisposable, IPersistent {
        /// <summary>
        /// Reports 0 when no record exists yet; the record is created lazily by SetHszItem.
        /// </summary>
        internal int GetHszItem()
        {
            	int result;
            	  if (FHszItem is null) result = 0; else result = FHszItem.FName;
            	  return result;
        }
        
        /// <summary>
        /// The record is created and registered only for a nonzero handle. Passing 0 later keeps
        /// the record registered but stores 0, so HszItem then reads 0. Each call refreshes the
        /// format from the conversation before storing the handle.
        /// </summary>
        internal void SetHszItem([In] int Value)
        {
            	if ((FHszItem is null)) {
            	if (!(Value == 0)) {
            	FHszItem = new PlaceholderClass();
            	FHszItem.FConv = (int)FCliConv.FConv;
            	DdeMan.ddeMgr.FResources.FCliItems.Add(FHszItem);
            	}
            	}
            	;
            	if (!(FHszItem is null)) {
            	FHszItem.FFormat = (uint)FCliConv.FDdeFmt;
            	FHszItem.FName = Value;
            	};
        }
        
        /// <summary>
        /// Returns true only when the conversation is connected, Item is non-empty and the
        /// advise-start transaction succeeds. On failure, the last error is read (DdeGetLastError
        /// also resets it), the string handle is freed and reset to 0, and the control's lines are
        /// cleared.
        /// </summary>
        protected internal bool StartAdvise()
        {
            	bool result;
            	int FormatRcvd;
            	uint Result;
            	result = false;
            	if (!(FCliConv.Conv == 0)) {
            	string tmp1 = Item;
            	if (!((tmp1 == null) || ((tmp1?.Length ?? 0) == 0))) {
            	// A string handle is created only once per item name; SrvrDisconnect resets it to
            	// 0 so the next start creates a fresh one.
            	if (HszItem == 0) {
            	SetHszItem(DDEml.DdeCreateStringHandleA((uint)DdeMan.ddeMgr.DdeInstId, Item, 1004));
            	};
            	// The DdeClientTransaction arguments are passed in the order of the Win32
            	// function, so 1000 is the timeout in milliseconds.
            	FormatRcvd = DDEml.DdeClientTransaction(IntPtr.Zero, uint.MaxValue, FCliConv.Conv, HszItem, (uint)(FCliConv.DdeFmt), 4148/*XTYP_ADVSTART|XTYPF_NODATA*/, 1000, out Result);
            	if (FormatRcvd == 0) {
            	DDEml.DdeGetLastError((uint)DdeMan.ddeMgr.DdeInstId);
            	DDEml.DdeFreeStringHandle((uint)DdeMan.ddeMgr.DdeInstId, HszItem);
            	SetHszItem(0);
            	FCtrl.Lines.Clear();
            	}
            	else {
            	result = true;
            	};
            	};
            	};
            	return result;
        }
        
        /// <summary>
        /// Ends the advise loop only when connected and a handle exists, but SrvrDisconnect runs in
        /// every case to free the handle. The method always returns true.
        /// </summary>
        protected internal bool StopAdvise()
        {
            	bool result;
            	uint h;
            	if (!(FCliConv.Conv == 0)) {
            	if (!(HszItem == 0)) {
            	DDEml.DdeClientTransaction(IntPtr.Zero, uint.MaxValue, FCliConv.Conv, HszItem, (uint)(FCliConv.DdeFmt), 32832/*XTYP_ADVSTOP*/, 1000, out h);
            	};
            	};
            	SrvrDisconnect();
            	result = true;
            	return result;
        }
        
        /// <summary>
        /// A zero data handle means the server announced a change without sending data, so the
        /// value is fetched with RefreshData instead, and that call does its own notification.
        /// </summary>
        protected internal void StoreData(int DdeDat)
        {
            	uint DataLen = 0;
            	IntPtr p;
            	byte[] buff = null;

            	if (DdeDat == 0) {
            	RefreshData();
            	return ;
            	};
            	p = AccessData(DdeDat, ref DataLen);
            	if (p == IntPtr.Zero) {
            	FCtrl.Lines.Text = "";
            	}
            	else {
            	// The bytes are copied out inside try/finally so DdeUnaccessData runs even if the
            	// copy throws. A length that overflows int gives an empty buffer.
            	try
            	{
            	buff = new byte[((int)DataLen < 0) ? 0 : (int)DataLen];
            	if (DataLen > 0) Marshal.Copy(p, buff, 0, (int)DataLen);
            	}
            	finally
            	{
            	ReleaseData(DdeDat);
            	};
            	// No data, or data starting with a NUL byte, yields an empty text.
            	if (!(DataLen == 0 || buff[0] == 0)) {
            	// Unless FormatChars is set, control bytes 1 to 31 become spaces, so bytes
            	// 65,13,10,66 ("A", CR, LF, "B") store as "A  B" on one line.
            	if (!FCliConv.FormatChars) {
            	for (int i = 0; i < buff.Length; i++) {
            	if (buff[i] > 0 && buff[i] < 32) buff[i] = 32;
            	};
            	};
            	FCtrl.Lines.Text = Elrevia.Delphi.Units.System.StringOf(buff);
            	}
            	else {
            	FCtrl.Lines.Text = "";
            	};
            	};
            	// Reached on every path except the zero-handle one, so the control is notified
            	// after each stored value.
            	DataChange();
        }
        
        protected internal void DataChange()
        {
            	FCtrl.OnAdvise();
        }
        
        protected internal IntPtr AccessData(int DdeDat, ref uint DataLen)
        {
            	IntPtr result;
            	result = DDEml.DdeAccessData(DdeDat, out DataLen);
            	return result;
        }
        
        protected internal void ReleaseData(int DdeDat)
        {
            	DDEml.DdeUnaccessData(DdeDat);
        }
        
        public DdeAdviseLink(TDdeClientConv ADS):
            base()
        {
            // Only the conversation is set here; the control and item are attached afterwards
            // through Control and SetItem.
            TPersistentHelper.Create(this);
            FCliConv = ADS;
        }
        #region IDisposable Members

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Stopping the advise loop frees the string handle first; the record is then
                // unregistered from the shared list and freed.
                StopAdvise();
                if (!(FHszItem is null))
                {
                    DdeMan.ddeMgr.FResources.FCliItems.Remove(FHszItem);
                    // FreeAndNil needs a ref object variable, so the field is passed through a
                    // temporary and then written back as null.
                    object __temp1 = FHszItem;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __temp1);
                    FHszItem = __temp1 as PlaceholderClass;
                }
                Disposed_ = true;
            }
        }
        #endregion
        
        /// <summary>
        /// When the conversation is connected and has a handle, sends a request unless the
        /// conversation is waiting. A returned data handle is stored and then freed, and the method
        /// returns true. When not connected or there is no handle, it only notifies the control and
        /// returns false; while waiting, it does nothing and returns false.
        /// </summary>
        public bool RefreshData()
        {
            	bool result;
            	int i;
            	result = false;
            	if (!(FCliConv.Conv == 0) && !(HszItem == 0)) {
            	if (!(FCliConv.WaitStat == true)) {
            	uint Result;
            	i = DDEml.DdeClientTransaction(IntPtr.Zero, uint.MaxValue, FCliConv.Conv, HszItem, (uint)(FCliConv.DdeFmt), 8368/*XTYP_REQUEST*/, 1000, out Result);
            	if (!(i == 0)) {
            	// StoreData is only called here with a nonzero handle, so it cannot call back into
            	// RefreshData.
            	StoreData(i);
            	DDEml.DdeFreeDataHandle(i);
            	result = true;
            	};
            	};
            	}
            	else {
            	DataChange();
            	};
            	return result;
        }
        
        /// <summary>
        /// Any running loop is stopped and the lines cleared before the new name is stored. When
        /// connected, success depends on StartAdvise, and a failure clears the name. When not
        /// connected, the name is accepted only in ddeManual mode. An empty name returns false.
        /// RefreshData runs in every case to update or notify the control.
        /// </summary>
        public bool SetItem([In] string S)
        {
            	bool result;
            	result = false;
            	if (!(HszItem == 0)) StopAdvise();
            	FItem = S;
            	FCtrl.Lines.Clear();
            	string tmp1 = Item;
            	if (!((tmp1 == null) || ((tmp1?.Length ?? 0) == 0))) {
            	if (!(FCliConv.Conv == 0)) {
            	result = StartAdvise();
            	if (!result) FItem = "";
            	}
            	else if (FCliConv.ConnectMode == TDataMode.ddeManual) {
            	result = true;
            	};
            	};
            	RefreshData();
            	return result;
        }
        
        /// <summary>
        /// Frees the DDE string handle and sets it to 0, leaving the registered record in place for
        /// reuse.
        /// </summary>
        public void SrvrDisconnect()
        {
            	if (!(HszItem == 0)) {
            	DDEml.DdeFreeStringHandle((uint)DdeMan.ddeMgr.DdeInstId, HszItem);
            	SetHszItem(0);
            	};
        }
        
        [Browsable(false)]
        public int HszItem
        {
            get
            {
            	int result;
            	result = GetHszItem();
            	return result;
            }
        }
        
        [Browsable(false)]
        public TDdeClientItem Control
        {
            get
            {
            	TDdeClientItem result;
            	result = FCtrl;
            	return result;
            }
            set
            {
            	FCtrl = value;
            }
        }
        
        /// <summary>
        /// Read-only here; the name changes only through SetItem.
        /// </summary>
        [Browsable(true)]
        public string Item {
            get {                    
                return FItem;
            }
        }
        #region IPersistent Members
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }
        void IPersistent.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }        
        MarshalByRefObject IPersistent.GetOwner()
        {
            return GetOwner();
        }
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }
        #endregion
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(DdeAdviseLinkClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(DdeAdviseLinkClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        public static DelphiClassRef ClassParent(DdeAdviseLinkClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(DdeAdviseLinkClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(DdeAdviseLinkClass Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static System.Reflection.MemberInfo MethodAddress(DdeAdviseLinkClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(DdeAdviseLinkClass Self, System.Reflection.MemberInfo ACode)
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
        static DdeAdviseLink()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DdeMan).TypeHandle);
        }
        public partial class DdeAdviseLinkClass : DelphiClassRef {
            public DdeAdviseLinkClass()
            {
                FInstanceTypeHandle = typeof(DdeAdviseLink).TypeHandle;
            }
            static DdeAdviseLinkClass() {
                cv = new DdeAdviseLinkClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DdeAdviseLink).TypeHandle);
            }
            public virtual object CreateInstance(TDdeClientConv ADS)
            {
            	object result;
            	result = new DdeAdviseLink(ADS);
            	return result;
            }			
        }
    }
}
