/*
 * Holds the DDEML handles set up for DDE conversations and releases them in a fixed order. Advise
 * loops are stopped and item name handles freed first, then conversations are disconnected, then
 * the listed string handles are freed. After that the service name is unregistered and freed, and
 * the DDE instance is uninitialized. Dispose runs this teardown at most once.
 */
using System;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using WinTypes = System.Int32;
using WinBool = System.Boolean;
using WinDouble = System.Double;
using AnsiChar = System.Byte;
using AnsiString = System.String;
using WideChar = System.Int16;
using WideString = System.String;
using Variant = System.Object;
using PointerInt = System.Int32;

namespace Elrevia.Vcl.DdeMan
{
	public partial class TDdeResources : IDisposable
	{
		/// <summary>
		/// DDEML instance id; 0 means no instance, so teardown skips the uninitialize step.
		/// </summary>
		internal int FDdeInstId;
		/// <summary>
		/// Service name string handle; a nonzero value is unregistered from the name service and
		/// then freed.
		/// </summary>
		internal int FServiceHsz;
		internal TList FHszList;
		internal TList FConvList;
		/// <summary>
		/// Entries are cast to TCliItemInfo during teardown.
		/// </summary>
		internal TList FItems;
		
		protected internal bool Disposed_;
		protected void FreeResources()
		{
			int i;
			TCliItemInfo Item;
			int lastIndex;
			int lastConv;
			if (this.FItems != null)
			{
				for (i = 0, lastIndex = this.FItems.Count - 1; i <= lastIndex; i++)
				{
					Item = this.FItems[i] as TCliItemInfo;
					// Items with a zero name handle are skipped entirely, so no advise stop is
					// sent for them even when they have a conversation.
					if (Item.FName != 0)
					{
						if (Item.FConv != 0)
						{
							uint transactionResult;
							// Stops the advise loop with a 1000 ms timeout and ignores the result;
							// this has to happen before the conversation is disconnected further
							// down.
							DDEml.Unit.DdeClientTransaction(IntPtr.Zero, uint.MaxValue, Item.FConv, Item.FName, Item.FFormat, 32832 /*XTYP_ADVSTOP*/, 1000, out transactionResult);
						}
						DDEml.Unit.DdeFreeStringHandle((uint)(this.FDdeInstId), Item.FName);
					}
				};
				Object itemsObj = this.FItems as Object;
				// FreeAndNil needs an object variable by reference, so the local is written back
				// to clear the field.
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref itemsObj);
				this.FItems = itemsObj as TList;
			}
			if (this.FConvList != null)
			{
				for (i = 0, lastConv = this.FConvList.Count - 1; i <= lastConv; i++)
				{
					if ((int)(this.FConvList[i]) != 0)
					{
						DDEml.Unit.DdeDisconnect((int)(this.FConvList[i]));
					}
				};
				Object convsObj = this.FConvList as Object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref convsObj);
				this.FConvList = convsObj as TList;
			}
			if (this.FHszList != null)
			{
				for (i = 0, lastIndex = this.FHszList.Count - 1; i <= lastIndex; i++)
				{
					if ((int)(this.FHszList[i]) != 0)
					{
						DDEml.Unit.DdeFreeStringHandle((uint)(this.FDdeInstId), (int)(this.FHszList[i]));
					}
				};
				Object hszObj = this.FHszList as Object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref hszObj);
				this.FHszList = hszObj as TList;
			}
			if (this.FServiceHsz != 0)
			{
				// Unregisters before freeing, because the name service call still uses this
				// handle.
				DDEml.Unit.DdeNameService((uint)(this.FDdeInstId), this.FServiceHsz, 0, 0x00000002 /*DNS_UNREGISTER*/);
				DDEml.Unit.DdeFreeStringHandle((uint)(this.FDdeInstId), this.FServiceHsz);
				this.FServiceHsz = 0;
			}
			if (this.FDdeInstId != 0)
			{
				// Runs last because the string handles and conversations released above belong to
				// this instance.
				DDEml.Unit.DdeUninitialize((uint)(this.FDdeInstId));
				this.FDdeInstId = 0;
			}
		}

		#region IDisposable Members

		public virtual void Dispose()
		{
			// The flag turns repeat calls into no-ops; FreeResources also tolerates null lists and
			// zero handles.
			if (!this.Disposed_)
			{
				FreeResources();
				GC.SuppressFinalize(this);
				this.Disposed_ = true;
			}
		}

		#endregion

		/// <summary>
		/// Lists start empty while the instance id and service handle stay 0 until assigned
		/// elsewhere.
		/// </summary>
		public TDdeResources() : base()
		{
			this.FHszList = new TList();
			this.FConvList = new TList();
			this.FItems = new TList();
		}
	}
	internal partial class TCliItemInfo
	{
		public int FConv;
		public uint FFormat;
		public int FName;
	}
	internal partial class EDdeError : System.Exception
	{
		public EDdeError() : base()
		{
		}
		
		public EDdeError(System.String message) : base(message)
		{
		}
		
		public EDdeError(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
		
	}
}
