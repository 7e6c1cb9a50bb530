/*
 * Builds a multi-line editing panel from a TextBoxEditor, apply and cancel buttons, a group box
 * and a tooltip, with most properties read from the class's resources. Mouse handlers on the panel
 * implement a drag-to-resize grip in the bottom-right corner. A press inside the grip sets
 * draggable, each move then resizes within the minimum and maximum sizes, and any release clears
 * the flag. A SizeChanged handler also holds every resize, from any source, to the minimum.
 * Accelerator keys and edit-menu actions are passed through to the inner text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Elrevia.Together.InternalAPI.IDEInterop;


namespace Elrevia.Together.DrawingSurface.InplaceEditor
{
	/// <summary>
	/// Multi-line text editing control with apply and cancel buttons and a resize grip.
	/// </summary>
	public class TextAreaControl : UserControl
	{
		/// <summary>
		/// Declared as TextBoxEditor rather than a plain TextBox, so that Editor and
		/// OnTranslateAccelerator can reach its edit-menu and accelerator handling.
		/// </summary>
		private TextBoxEditor myTextBox;
		private Button myApplyBt;
		private Button myCancelBt;
		private ToolTip myToolTip;
		/// <summary>
		/// Container that owns the tooltip, which is created with it in initComponents.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private GroupBox grpEditor;
		/// <summary>
		/// Set by a mouse press inside gripRect and cleared by any mouse release. controlMouseMove
		/// resizes only while it is true, and fitBounds does nothing unless it is true.
		/// </summary>
		private bool draggable;
		/// <summary>
		/// Hit area for starting a resize drag, measured in pixels from the bottom-right corner.
		/// gripRect derives from it, and controlMouseMove uses half of it as an offset.
		/// </summary>
		private Size myGripSize = new Size(12, 6);
		/// <summary>
		/// Upper limit applied only while dragging the grip, not in controlSizeChanged.
		/// </summary>
		private Size myMaximumSize = ViewConstants.MAX_SIZE;
		/// <summary>
		/// Lower limit applied both while dragging and in controlSizeChanged, so no size below
		/// 70x30 survives.
		/// </summary>
		private Size myMinimumSize = new Size(70, 30);

        public TextAreaControl()
        {
            // Runs before initComponents, so whatever it sets up is in place before the resource
            // strings and objects are read.
            IdeService.Instance.InitLocale();
            this.initComponents();
            // Gives the panel a context menu with no items.
            this.ContextMenu = new ContextMenu();
        }

        /// <summary>
        /// Returns the same object as TextBox, but typed for internal use. TextAreaInplaceEditor
        /// exposes it as its IEditMenuAction.
        /// </summary>
        internal TextBoxEditor Editor
        {
            get
            {
                return myTextBox;
            }
        }


        /// <summary>
		/// Build components
		/// </summary>
		private void initComponents()
		{
			this.components = new System.ComponentModel.Container();
			// Each lookup below uses a key of the form "name.Property". Names are textBox,
			// applyBt, cancelBt, groupBox1 and $this, not the field names. Every value cast to a
			// value type must exist in the resources, because unboxing a null result throws.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TextAreaControl));
			this.myTextBox = new Elrevia.Together.DrawingSurface.InplaceEditor.TextBoxEditor();
			this.myApplyBt = new System.Windows.Forms.Button();
			this.myCancelBt = new System.Windows.Forms.Button();
			this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.grpEditor = new System.Windows.Forms.GroupBox();
			// Paired with ResumeLayout(false) at the end, so layout is not recomputed after each
			// property assignment.
			this.SuspendLayout();
			// 
			// textBox
			// 
            this.myTextBox.AcceptsReturn = true;
            this.myTextBox.AccessibleDescription = resources.GetString("textBox.AccessibleDescription");
			this.myTextBox.AccessibleName = resources.GetString("textBox.AccessibleName");
			this.myTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBox.Anchor")));
			this.myTextBox.AutoSize = ((bool)(resources.GetObject("textBox.AutoSize")));
			this.myTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBox.BackgroundImage")));
			// The border style is fixed in code instead of coming from the resources.
			this.myTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.myTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBox.Dock")));
			this.myTextBox.Enabled = ((bool)(resources.GetObject("textBox.Enabled")));
			this.myTextBox.Font = ((System.Drawing.Font)(resources.GetObject("textBox.Font")));
			this.myTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBox.ImeMode")));
			this.myTextBox.Location = ((System.Drawing.Point)(resources.GetObject("textBox.Location")));
			this.myTextBox.MaxLength = ((int)(resources.GetObject("textBox.MaxLength")));
			this.myTextBox.Multiline = ((bool)(resources.GetObject("textBox.Multiline")));
			// The control name matches the resource key prefix used for this text box.
			this.myTextBox.Name = "textBox";
			this.myTextBox.PasswordChar = ((char)(resources.GetObject("textBox.PasswordChar")));
			this.myTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBox.RightToLeft")));
			this.myTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBox.ScrollBars")));
			this.myTextBox.Size = ((System.Drawing.Size)(resources.GetObject("textBox.Size")));
			this.myTextBox.TabIndex = ((int)(resources.GetObject("textBox.TabIndex")));
			this.myTextBox.Text = resources.GetString("textBox.Text");
			this.myTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBox.TextAlign")));
			// The tooltip is attached to the text box itself. TextAreaInplaceEditor's ToolTip
			// property reads and writes it through the same control.
			this.myToolTip.SetToolTip(this.myTextBox, resources.GetString("textBox.ToolTip"));
			this.myTextBox.Visible = ((bool)(resources.GetObject("textBox.Visible")));
			this.myTextBox.WordWrap = ((bool)(resources.GetObject("textBox.WordWrap")));
			// 
			// applyBt
			// 
			this.myApplyBt.AccessibleDescription = resources.GetString("applyBt.AccessibleDescription");
			this.myApplyBt.AccessibleName = resources.GetString("applyBt.AccessibleName");
			this.myApplyBt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("applyBt.Anchor")));
            // The first FromArgb argument is alpha, so the apply button gets a partly transparent
            // colour set in code rather than from the resources.
            this.myApplyBt.BackColor = Color.FromArgb(0x78, 0x71, 0xDD, 0xB3);
			this.myApplyBt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("applyBt.BackgroundImage")));
			this.myApplyBt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("applyBt.Dock")));
			this.myApplyBt.Enabled = ((bool)(resources.GetObject("applyBt.Enabled")));
			this.myApplyBt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("applyBt.FlatStyle")));
			this.myApplyBt.Font = ((System.Drawing.Font)(resources.GetObject("applyBt.Font")));
			this.myApplyBt.ForeColor = System.Drawing.SystemColors.ControlText;
			this.myApplyBt.Image = ((System.Drawing.Image)(resources.GetObject("applyBt.Image")));
			this.myApplyBt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("applyBt.ImageAlign")));
			this.myApplyBt.ImageIndex = ((int)(resources.GetObject("applyBt.ImageIndex")));
			this.myApplyBt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("applyBt.ImeMode")));
			this.myApplyBt.Location = ((System.Drawing.Point)(resources.GetObject("applyBt.Location")));
			this.myApplyBt.Name = "applyBt";
			this.myApplyBt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("applyBt.RightToLeft")));
			this.myApplyBt.Size = ((System.Drawing.Size)(resources.GetObject("applyBt.Size")));
			this.myApplyBt.TabIndex = ((int)(resources.GetObject("applyBt.TabIndex")));
			// With TabStop off on both buttons, tabbing never lands on them.
			this.myApplyBt.TabStop = false;
			this.myApplyBt.Text = resources.GetString("applyBt.Text");
			this.myApplyBt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("applyBt.TextAlign")));
			this.myToolTip.SetToolTip(this.myApplyBt, resources.GetString("applyBt.ToolTip"));
			this.myApplyBt.Visible = ((bool)(resources.GetObject("applyBt.Visible")));
			// 
			// cancelBt
			// 
			this.myCancelBt.AccessibleDescription = resources.GetString("cancelBt.AccessibleDescription");
			this.myCancelBt.AccessibleName = resources.GetString("cancelBt.AccessibleName");
			this.myCancelBt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelBt.Anchor")));
            // Cancel button colour, again set in code with an alpha below full opacity.
            this.myCancelBt.BackColor = Color.FromArgb(0x78, 0xEE, 0x7F, 0x7F);
			this.myCancelBt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelBt.BackgroundImage")));
			this.myCancelBt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelBt.Dock")));
			this.myCancelBt.Enabled = ((bool)(resources.GetObject("cancelBt.Enabled")));
			this.myCancelBt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancelBt.FlatStyle")));
			this.myCancelBt.Font = ((System.Drawing.Font)(resources.GetObject("cancelBt.Font")));
			this.myCancelBt.Image = ((System.Drawing.Image)(resources.GetObject("cancelBt.Image")));
			this.myCancelBt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelBt.ImageAlign")));
			this.myCancelBt.ImageIndex = ((int)(resources.GetObject("cancelBt.ImageIndex")));
			this.myCancelBt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelBt.ImeMode")));
			this.myCancelBt.Location = ((System.Drawing.Point)(resources.GetObject("cancelBt.Location")));
			this.myCancelBt.Name = "cancelBt";
			this.myCancelBt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelBt.RightToLeft")));
			this.myCancelBt.Size = ((System.Drawing.Size)(resources.GetObject("cancelBt.Size")));
			this.myCancelBt.TabIndex = ((int)(resources.GetObject("cancelBt.TabIndex")));
			this.myCancelBt.TabStop = false;
			this.myCancelBt.Text = resources.GetString("cancelBt.Text");
			this.myCancelBt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelBt.TextAlign")));
			this.myToolTip.SetToolTip(this.myCancelBt, resources.GetString("cancelBt.ToolTip"));
			this.myCancelBt.Visible = ((bool)(resources.GetObject("cancelBt.Visible")));
			// 
			// groupBox1
			// 
			this.grpEditor.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.grpEditor.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.grpEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.grpEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.grpEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.grpEditor.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.grpEditor.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.grpEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.grpEditor.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.grpEditor.Name = "groupBox1";
			this.grpEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.grpEditor.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.grpEditor.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			// The group box is also excluded from tab navigation.
			this.grpEditor.TabStop = false;
			this.grpEditor.Text = resources.GetString("groupBox1.Text");
			this.myToolTip.SetToolTip(this.grpEditor, resources.GetString("groupBox1.ToolTip"));
			this.grpEditor.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.LightBlue;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			// Children added first sit highest in the z-order, so the buttons are drawn above the
			// text box, which is drawn above the group box.
			this.Controls.Add(this.myCancelBt);
			this.Controls.Add(this.myApplyBt);
			this.Controls.Add(this.myTextBox);
			this.Controls.Add(this.grpEditor);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TextAreaControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.myToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			// VisibleChanged fires on both show and hide, so controlShown runs in either case.
			this.VisibleChanged += new System.EventHandler(this.controlShown);
			this.Resize += new System.EventHandler(this.controlResized);
			// Resize and SizeChanged both fire for each size change. One repaints and the other
			// enforces the minimum size.
			this.SizeChanged += new System.EventHandler(this.controlSizeChanged);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.handleMouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.controlPaint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.controlMouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.controlMouseDown);
			// Passing false resumes layout logic without forcing an immediate layout pass.
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Enlarges the control to at least the given width and height.
		/// </summary>
		/// <param name="w"></param>
		/// <param name="h"></param>
		private void fitBounds(int w, int h)
		{
			// Returns at once unless a grip drag is in progress.
			if(draggable == false)
				return;

			int cWidth;
			int cHeight;

			// check if the Size parameters are different to current Size.
			if(this.Size.Width < w || this.Size.Height < h)
			{
				// Each dimension grows independently and never shrinks. A 100x80 control asked for
				// 120x60 becomes 120x80.
				cWidth  = (this.Size.Width < w) ? w : this.Size.Width;
				cHeight = (this.Size.Height < h) ? h : this.Size.Height;
				this.Size = new Size(cWidth, cHeight);
			}
		}

		/// <summary>
		/// Gets the underlying textbox.
		/// </summary>
		/// <returns></returns>
		public TextBox TextBox
		{
			get
			{
				return myTextBox;
			}
		}

		/// <summary>
		/// Gets the tooltip displayed at the textbox.
		/// </summary>
		/// <returns></returns>
		public ToolTip ToolTip
		{
			get
			{
				return myToolTip;
			}
		}

		/// <summary>
		/// Gets the apply button.
		/// </summary>
		public Button ApplyBt
		{
			get
			{
				return myApplyBt;
			}
		}

		/// <summary>
		/// Gets the cancel button.
		/// </summary>
		public Button CancelBt
		{
			get
			{
				return myCancelBt;
			}
		}

		/// <summary>
		/// Gets the area of the resize grip.
		/// </summary>
		private Rectangle gripRect
		{
			get
			{
				// For a 200x100 control this is (188,94,12,6): the bottom-right 12 by 6 pixels.
				return new Rectangle(
					this.Width - myGripSize.Width,
					this.Height - myGripSize.Height,
					myGripSize.Width,
					myGripSize.Height);
			}
		}

		/// <summary>
		/// Checks if the user clicked on the resize grip.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void controlMouseDown(object sender, MouseEventArgs e)
		{
			// A press outside the grip leaves draggable unchanged.
			if(gripRect.Contains(e.X, e.Y))
				draggable = true;
		}

		/// <summary>
		/// Ressizes this control if the resize grip is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void controlMouseMove(object sender, MouseEventArgs e)
		{
			// The resize cursor stays on while dragging even after the pointer leaves the grip
			// area.
			Cursor = (gripRect.Contains(e.X, e.Y) || draggable )? Cursors.SizeNWSE : Cursors.Default;

			if(draggable)
			{
				// Adds half the grip size to the pointer position. A pointer at (150,90) asks for
				// 156x93.
				Size newSize = new Size(e.X + myGripSize.Width/2, e.Y + myGripSize.Height/2);

				// Minimum checks run before maximum checks, so if the maximum were below the
				// minimum, the maximum would win.
				if(newSize.Width < myMinimumSize.Width)
					newSize.Width = myMinimumSize.Width;

				if(newSize.Height < myMinimumSize.Height)
					newSize.Height = myMinimumSize.Height;

				if(newSize.Width > myMaximumSize.Width)
					newSize.Width = myMaximumSize.Width;

				if(newSize.Height > myMaximumSize.Height)
					newSize.Height = myMaximumSize.Height;

				// Skips the assignment when nothing changed, avoiding needless SizeChanged, Resize
				// and repaint work on every mouse move.
				if(!this.Size.Equals(newSize))
					this.Size = newSize;
			}
		}

		/// <summary>
		/// Handle mouse up
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void handleMouseUp(object sender, MouseEventArgs e)
		{
			// Any mouse release ends the drag, wherever it happens on the panel.
			draggable = false;
		}

		private void controlPaint(object sender, PaintEventArgs e)
		{
			// Draws the visible grip in a 10x10 square at the corner. This differs from the 12x6
			// hit area in gripRect.
			ControlPaint.DrawSizeGrip(e.Graphics,
				Color.LightBlue, this.Width-10, this.Height-10, 10, 10);
			// Width-1 and Height-1 keep the one-pixel outline inside the client area, since the
			// outline extends to x+width.
			e.Graphics.DrawRectangle(new Pen(Color.Black), 0, 0, this.Width-1, this.Height-1);
		}

		/// <summary>
		/// Repaints the control after a resize.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void controlResized(object sender, EventArgs e)
		{
			// The grip and border are drawn from Width and Height, so the whole control is
			// repainted to move them to the new corner.
			this.Invalidate();
		}

		private void controlShown(object sender, EventArgs e)
		{
			// Only enlarges when draggable is true (see fitBounds).
			fitBounds(120, 60);
			// Selecting all text means the first keystroke replaces the existing value.
			myTextBox.SelectAll();
		}

		private void controlSizeChanged(object sender, EventArgs e)
		{
			// Size is a struct, so s is a copy that can be adjusted before assigning back.
			Size s = this.Size;
			if (s.Width < myMinimumSize.Width) s.Width = myMinimumSize.Width;
			if (s.Height < myMinimumSize.Height) s.Height = myMinimumSize.Height;

			// The assignment raises SizeChanged again. The second pass finds the size already
			// valid and stops, so there is no loop.
			if (s != this.Size)
				this.Size = s;
		}

		internal bool OnTranslateAccelerator(Keys key)
		{
			// True means the inner text box consumed the key as an editing shortcut.
			return myTextBox.OnTranslateAccelerator(key);
		}
	}
}
