/*
 * Drop-down editor for a DataViewRowState flag mask, built from two preset buttons and a
 * BitMaskSelector holding the individual flags. EditValue passes the value as an int to
 * Selector.Start, shows the control through the editor service, and reads the mask back
 * afterwards. The selector keeps the starting mask so Escape can restore it before closing. Arrow
 * keys move focus in a cycle between the buttons and the list.
 */
namespace Microsoft.VSDesigner.Data.Design
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Xml.Serialization;

	internal class DataViewRowStateEditor : UITypeEditor
	{
		/// <summary>
		/// Plain casts that keep every flag bit, for example OriginalRows is 42, which is Unchanged
		/// 2 plus Deleted 8 plus ModifiedOriginal 32.
		/// </summary>
		private int ConvertFrom(DataViewRowState mask)
		{
			return (int)mask;
		}

		private DataViewRowState ConvertTo(int mask)
		{
			return (DataViewRowState)mask;
		}

		/// <summary>
		/// Without an editor service the value comes back unchanged. DropDownControl blocks until
		/// the drop-down closes, so the mask read afterwards is the final selection, or the
		/// restored start mask after Escape.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			if (provider != null) 
			{
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null) 
				{
					Selector sel = new Selector();
					sel.Start(edSvc, ConvertFrom((DataViewRowState)value));
					edSvc.DropDownControl(sel);
					sel.Stop();

					value = ConvertTo(sel.BitMask);
				}
			}
			
			return value;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.DropDown;
		}

		private class Selector: Control 
		{
			private CombinedMaskButton[] combinedmaskButtons;
			private IWindowsFormsEditorService edSvc;
			private BitMaskPicker maskPicker;
			private int value;

			public Selector() 
			{
				edSvc = null;

				combinedmaskButtons = new CombinedMaskButton[2];
				// Preset buttons that each replace the whole mask with a combined value:
				// OriginalRows is 42, CurrentRows is 22.
				combinedmaskButtons[0] = new CombinedMaskButton(this, (int)DataViewRowState.OriginalRows, "Original Rows");
				combinedmaskButtons[1] = new CombinedMaskButton(this, (int)DataViewRowState.CurrentRows, "Current Rows");
				
				maskPicker = new BitMaskPicker(this);

				InitForm();
			}

			#region Windows Form Designer generated code

			internal virtual void InitForm() 
			{
				// Layout in rows: two 24-pixel buttons then the 84-pixel picker, giving 132 plus
				// one border at top and bottom. Buttons are 90 wide minus a margin on each side.
				int margin = SystemInformation.Border3DSize.Width;
				int border = SystemInformation.Border3DSize.Height;

				this.Height = 132 + border + border;

				this.combinedmaskButtons[0].Location = new Point(margin, border);
				this.combinedmaskButtons[0].Size = new Size(90 - margin - margin, 24);
				this.combinedmaskButtons[0].TabIndex = 0;
				this.combinedmaskButtons[0].TabStop = true;
				this.combinedmaskButtons[0].Anchor = AnchorStyles.Top | AnchorStyles.Left;

				this.combinedmaskButtons[1].Location = new Point(margin, 24 + border);
				this.combinedmaskButtons[1].Size = new Size(90 - margin - margin, 24);
				this.combinedmaskButtons[1].TabIndex = 1;
				this.combinedmaskButtons[1].TabStop = true;
				this.combinedmaskButtons[1].Anchor = AnchorStyles.Top | AnchorStyles.Left;

				this.maskPicker.Location = new Point(margin, 48 + border);
				this.maskPicker.Size = new Size(90, 84);
				this.maskPicker.TabIndex = 2;
				this.maskPicker.TabStop = true;
				this.maskPicker.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				this.maskPicker.BorderStyle = BorderStyle.None;

				this.Controls.AddRange(new Control[] 
				{
					this.combinedmaskButtons[0],
					this.combinedmaskButtons[1],
					this.maskPicker
				});
			}

			#endregion

			/// <summary>
			/// Forward cycle: first button to second, second button to the picker's first entry,
			/// picker back to first button.
			/// </summary>
			private void NextControl(Control ctl) 
			{
				if (ctl == combinedmaskButtons[0]) 
				{
					combinedmaskButtons[1].Focus();
					return;
				}
				if (ctl == combinedmaskButtons[1]) 
				{
					maskPicker.SelectedNode = maskPicker.Nodes[maskPicker.FirstIndex];
					maskPicker.Focus();

					return;
				}
				if (ctl == maskPicker) 
				{
					combinedmaskButtons[0].Focus();

					return;
				}
			}

			/// <summary>
			/// Reverse cycle: first button to the picker's last entry, second button to first,
			/// picker to second button.
			/// </summary>
			private void PreviousControl(Control ctl) 
			{
				if (ctl == combinedmaskButtons[0]) 
				{
					maskPicker.SelectedNode = maskPicker.Nodes[maskPicker.LastIndex];
					maskPicker.Focus();

					return;
				}
				if (ctl == combinedmaskButtons[1]) 
				{
					combinedmaskButtons[0].Focus();

					return;
				}

				if (ctl == maskPicker) 
				{
					combinedmaskButtons[1].Focus();

					return;
				}
			}

			/// <summary>
			/// Focus on the container goes to the first preset button.
			/// </summary>
			protected override void OnGotFocus(EventArgs e) 
			{
				base.OnGotFocus(e);
				combinedmaskButtons[0].Focus();
			}

			protected override void OnResize(EventArgs eevent) 
			{
				Rectangle r = this.DisplayRectangle;

				maskPicker.Width = r.Width;
			}
			
			/// <summary>
			/// Enter closes and keeps the current mask. Escape restores the starting mask first,
			/// then closes.
			/// </summary>
			protected override bool ProcessDialogKey(Keys keyCode) 
			{
				switch (keyCode) 
				{
					case Keys.Enter:
						Close();

						return true;
					case Keys.Escape:
						Cancel();
						Close();

						return true;
				}

				return base.ProcessDialogKey (keyCode);
			}

			/// <summary>
			/// Puts back the mask that Start recorded.
			/// </summary>
			private void Cancel() 
			{
				maskPicker.SelectedBitMask = this.value;
			}

			/// <summary>
			/// Must run before the drop-down is shown, because Close calls the stored editor
			/// service.
			/// </summary>
			public void Start(IWindowsFormsEditorService edSvc, int value) 
			{
				this.edSvc = edSvc;
				this.value = value;

				BitMask = value;
			}

			/// <summary>
			/// Drops the service reference; Close needs Start to be called again before it can
			/// work.
			/// </summary>
			public void Stop() 
			{
				this.edSvc = null;
			}
			
			private void Close() 
			{
				edSvc.CloseDropDown();
			}

			public int BitMask 
			{
				get 
				{ 
					return maskPicker.SelectedBitMask; 
				}
				set 
				{ 
					maskPicker.SelectedBitMask = value; 
				}
			}

			/// <summary>
			/// Labels and flag values are paired by index, five entries in all.
			/// </summary>
			private class BitMaskPicker: BitMaskSelector 
			{
				public int FirstIndex;
				public int LastIndex;

				private Selector editor;

				public BitMaskPicker(Selector editor): base(
					new string[] 
					{
						"Unchanged", 
						"New", 
						"Deleted", 
						"Current Modified", 
						"Original Modified"
					}, 
					new int[] 
					{
						(int)DataViewRowState.Unchanged, 
						(int)DataViewRowState.Added, 
						(int)DataViewRowState.Deleted, 
						(int)DataViewRowState.ModifiedCurrent, 
						(int)DataViewRowState.ModifiedOriginal
					}, 
					0) 
				{
					// Bounds match the five entries, indexes 0 to 4; the key handler uses them to
					// leave the list.
					FirstIndex = 0;
					LastIndex = 4;

					this.editor = editor;
				}

				protected override void OnClick(EventArgs e) 
				{
					base.OnClick(e);
				}
				
				/// <summary>
				/// Up on the first entry or Down on the last hands focus to the neighboring
				/// control. Other keys, including arrows within the list, go to the base selector.
				/// </summary>
				protected override void OnKeyDown(KeyEventArgs e) 
				{
					switch(e.KeyCode) 
					{
						case Keys.Enter:
							editor.Close();
							break;
						case Keys.Escape:
							editor.Cancel();
							editor.Close();
							break;
						case Keys.Up:
							if (SelectedNode.Index == FirstIndex) 
							{
								editor.PreviousControl(this);
								break;
							}
				
							goto default;
						case Keys.Down:
							if (SelectedNode.Index == LastIndex) 
							{
								editor.NextControl(this);
								break;
							}
							
							goto default;
						default:
							base.OnKeyDown(e);
							break;
					}
				}
			}

			private class CombinedMaskButton: Button 
			{
				public int bitmask;
				public Selector editor;

				public CombinedMaskButton(Selector editor, int bitmask, string text) 
				{
					this.editor = editor;
					this.bitmask = bitmask;

					Text = text;
				}
			
				/// <summary>
				/// Claiming these keys as input keeps them from the form's dialog-key handling, so
				/// OnKeyDown below receives them.
				/// </summary>
				protected override bool IsInputKey(Keys keyData) 
				{
					switch (keyData) 
					{
						case Keys.Enter:
						case Keys.Escape:
						case Keys.Left:
						case Keys.Up:
						case Keys.Right:
						case Keys.Down: 
							return true;
					}

					return base.IsInputKey (keyData);
				}

				/// <summary>
				/// Replaces the whole picker mask with this preset, e.g. Current Rows sets 22,
				/// which checks Unchanged, New and Current Modified.
				/// </summary>
				protected override void OnClick(EventArgs e) 
				{
					editor.maskPicker.SelectedBitMask = bitmask;
					base.OnClick (e);
				}
				
				protected override void OnKeyDown(KeyEventArgs e) 
				{
					switch(e.KeyCode) 
					{
						case Keys.Enter:
							editor.Close();
							break;
						case Keys.Escape:
							editor.Cancel();
							editor.Close();
							break;
						case Keys.Left:
						case Keys.Up:
							editor.PreviousControl(this);
							break;
						case Keys.Right:
						case Keys.Down:
							editor.NextControl(this);
							break;
						default:
							base.OnKeyDown(e);
							break;
					}
				}
			}
		}
	}
}
