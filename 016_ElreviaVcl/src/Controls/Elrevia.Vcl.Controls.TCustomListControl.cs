/*
 * Moves the selected item from this list control to another one. MoveSelection copies the
 * selection first and then deletes it here, and ItemIndex reads and writes through the overridable
 * GetItemIndex and SetItemIndex.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
	public abstract partial class TCustomListControl: TWinControl
	{
		public TCustomListControl(Component AOwner) : base(AOwner)
		{
		}
		
		// public methods
		
		public virtual void MoveSelection(TCustomListControl Destination)
		{
			// Copying must come before deleting, because the item has to still exist here while
			// the destination adds it.
			CopySelection(Destination);
			DeleteSelected();
		}
		
		#region Property Accessors
		[Browsable(false)]
		public int ItemIndex
		{
			get { return GetItemIndex(); }
			[param: In]
			set { SetItemIndex(value); }
		}
		#endregion
	}
}
