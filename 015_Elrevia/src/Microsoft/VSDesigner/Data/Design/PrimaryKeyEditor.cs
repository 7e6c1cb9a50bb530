namespace Microsoft.VSDesigner.Data.Design
{
	using System;
	using System.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Windows.Forms.Design;
	using System.Drawing.Design;
	using System.Data;

	/// PrimaryKeyEditor provides UI editor for primary key arrangement. The data is provided by
	/// attached DataColumn collection. Those columns are corresponded to whole list.
	/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
	public class PrimaryKeyEditor : UITypeEditor 
	{
		public PrimaryKeyEditor() { }

		/// Specifies the editor dialog for selecting "primary" columns for composite PK
		/// of <see cref='System.Data.DataTable'> - KeyView class
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			if (context != null && 
				provider != null &&
				context.Instance != null &&
				context.Instance is DataTable) 
			{ // Get the IWindowsFormsEditorService from the IServiceProvider.
				DataTable dt = context.Instance as DataTable;

				// A table with no columns cannot have a key to pick, so the editor does not open.
				if(dt.Columns == null || dt.Columns.Count == 0)
					return value;

				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)
					provider.GetService(typeof(IWindowsFormsEditorService));

                // The current key becomes column positions in key order. For example PrimaryKey
                // {C, A} over columns A,B,C gives {2, 0}.
                int[] keyFieldIndices = new int[ dt.PrimaryKey.Length ];

                for(int i = 0; i < dt.PrimaryKey.Length; i++)
                {
                    keyFieldIndices[i] = dt.Columns.IndexOf(dt.PrimaryKey[i]);
                }

				KeyView kv = new KeyView(edSvc, dt.Columns, keyFieldIndices);
				// Blocks until the drop-down closes through Return, Escape or losing focus.
				edSvc.DropDownControl(kv);
				int[] newKeys = kv.PrimaryKey;

                // Order matters: {0,2} and {2,0} differ, so reordering the key counts as a change.
                if(!AreTheSameIndices(newKeys, keyFieldIndices))
                {
                    DataColumn[] newPK = new DataColumn[ newKeys.Length ];

                    for(int i = 0; i < newKeys.Length; i++)
                    {
                        // Returns a new column array in the chosen order; an empty array clears
                        // the key.
                        newPK[i] = dt.Columns[(int)newKeys[i]];
                    }

                    return newPK;
                }
			}

			return value;
		}

		/// Specifies the type of UITypeEditor that is DropDown.
		/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// compares whether this two pk are equivalent
		private bool AreTheSameIndices(int[] pk1, int[] pk2)
		{
			if(pk1 == null)
				throw new ArgumentNullException("pk1");

			if(pk2 == null)
				throw new ArgumentNullException("pk2");

			if(pk1.Length != pk2.Length)
				return false;

			// we just compare indices binary per binary
			for(int i = 0; i < pk1.Length; i++)
			{
				if(pk1[i] != pk2[i])
					return false;
			}

			return true;
		}
	}

	/// KeyView provides a private TreeView control for multiple selection:
	/// Each bullet can get the appropriate index - so that when new column is put into PK
	/// it is also provided with the index of just added column (like identity column).
	internal class KeyView : TreeView
	{
		private int[] oldKey;
		/// <summary>
		/// Number of columns currently in the key; image indices 1..keyCnt give each one's
		/// position.
		/// </summary>
		private int keyCnt = 0;
		private IWindowsFormsEditorService wfService;

		public KeyView(IWindowsFormsEditorService service, 
			DataColumnCollection dataColumns, int[] keyFieldIndices)
		{
			wfService = service;
			
			CheckBoxes = false;
			Scrollable = true;
			ShowLines = false;
			ShowPlusMinus = false;
			ShowRootLines = false;

			MouseDown += new MouseEventHandler( OnFocusHandle );
			MouseUp += new MouseEventHandler(OnMouseHandle);

			// some magolomania: it's done just for to store the images in the external file
			System.IO.Stream str = GetType().Assembly.GetManifestResourceStream("keyViewImages.bmp");
			// The strip is split into square images: image 0 is an unselected column, and image n
			// marks key position n.
			Bitmap image = new Bitmap(str);

			ImageList imgList = new ImageList();
			imgList.TransparentColor = Color.Purple;
			imgList.Images.AddStrip(image);

			ImageList = imgList;

			if(dataColumns != null)
			{
				TreeNode node = null;
				foreach(DataColumn dc in dataColumns)
				{
					node = Nodes.Add(dc.ColumnName);
					node.ImageIndex = 0;
				}
                if(keyFieldIndices != null)
                    PrimaryKey = (int[])keyFieldIndices.Clone();

                // Kept so Escape can restore the key the editor opened with.
                oldKey = (int[])keyFieldIndices.Clone();
			}
		}

		/// stores/returns indices of fields in primary key
		public int[] PrimaryKey
		{
			get
			{ 
				// Each node with image index n > 0 goes into slot n-1. This depends on the indices
				// staying contiguous from 1 to keyCnt.
				int[] newKey = new int[keyCnt];
				TreeNode node = null;
				for(int i = 0; i < Nodes.Count; i++)
				{
					node = Nodes[i];
					if(node.ImageIndex > 0)
						newKey[node.ImageIndex - 1] = i;
				}

				return newKey;
			}
			set
			{ 
				foreach(TreeNode nd in Nodes)
				{
					// Clears all marks before applying the new key, so no old position survives.
					nd.ImageIndex = 0;
				}

				if(value != null)
				{
					keyCnt = value.Length;
					for(int i = 0; i < keyCnt; i++)
					{
						// Each value must be a valid node index, or this throws.
						Nodes[value[i]].ImageIndex = i + 1;
						Nodes[value[i]].SelectedImageIndex = i + 1;
					}
				}
			}
		}

		/// calculate next available index (1..20), and if there're no available bullets - 
		/// returns 0, note that currentInx param is used for rearranging of bullet indices
		/// when one of previously selected bullets must be removed
		protected int CalcIndex(int currentInx)
		{
			// Adding a column takes the next position, up to 20; past that the click does nothing
			// and returns 0.
			if(currentInx == 0)
			{
				if(keyCnt < 20)
				{
					keyCnt++;
					return keyCnt;
				}
				else
					return 0;
			}

			for(int i = 0; i < Nodes.Count; i++)
			{
				TreeNode nd = Nodes[i];
				// Removing position k moves every later one down by one. For example removing 2 of
				// {1,2,3} turns 3 into 2, so the key stays gap-free.
				if(nd.ImageIndex > currentInx)
				{
					nd.ImageIndex -= 1;
					nd.SelectedImageIndex -= 1;
				}
			}

			keyCnt--;

			return 0;
		}

		/// closes the dropdown window
		protected void Close()
		{
			wfService.CloseDropDown();
		}

		private void OnFocusHandle(object sender, MouseEventArgs e)
		{				
			if(e.Button == MouseButtons.Right)
				SelectedNode = GetNodeAt(e.X, e.Y);				
		}

		private void OnMouseHandle(object sender, MouseEventArgs e)
		{
			// Clicks count only over the image area, about pixels 2 to 14 inside each row. This
			// assumes rows 16 pixels high.
			int verticOffset = e.Y % 16;
			if(e.X >= 2 && e.X <= 14 && verticOffset >= 2 && verticOffset <= 14)
			{
				TreeNode currentNode = GetNodeAt(e.X, e.Y);
				if(currentNode == null)
					return;
				currentNode.ImageIndex = 
					CalcIndex(currentNode.ImageIndex);
				currentNode.SelectedImageIndex =
					currentNode.ImageIndex;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{	
			if(e.KeyCode == Keys.Return)
				Close();
			else if(e.KeyCode == Keys.Escape)
			{
				// Escape undoes all edits made during this session before closing.
				PrimaryKey = oldKey;
				Close();
			}			
			else if(e.KeyCode == Keys.Space)
			{
				TreeNode node = SelectedNode;
				// Assumes a node is selected; with no selection this throws.
				int index = CalcIndex(node.ImageIndex);
				node.ImageIndex = index;
				node.SelectedImageIndex = index;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Handled here as well as in OnKeyDown because the drop-down host may take dialog keys
			// before KeyDown fires.
			if(keyData == Keys.Return)
			{
				Close();
				return true;
			}
			else if(keyData == Keys.Escape)
			{
				PrimaryKey = oldKey;
				Close();
				return true;
			}			
			else if(keyData == Keys.Space)
			{
				TreeNode node = SelectedNode;
				int index = CalcIndex(node.ImageIndex);
				node.ImageIndex = index;
				node.SelectedImageIndex = index;

				return true;
			}
			else 
				return false;
		}

	}
	internal class BitMaskSelector : TreeView
	{
		int[] bitMasks;

		public BitMaskSelector(string[] labels, int[] bitmasks, int defBitMask)
		{			
			Scrollable = false;
			CheckBoxes = true;
			ShowPlusMinus = false;
			ShowLines = false;
			ShowRootLines = false;

			// Extra labels or masks beyond the shorter array are ignored.
			int count = labels.Length < bitmasks.Length ? labels.Length : bitmasks.Length;
			bitMasks = new int[count];

			TreeNode[] nodes = new TreeNode[count];
			for(int i = 0; i < count; i++)
			{
				nodes[i] = new TreeNode(labels[i]);
				bitMasks[i] = bitmasks[i];
			}

			Nodes.Clear();
			Nodes.AddRange(nodes);

			SelectedBitMask = defBitMask;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Return and Escape are not passed to the base so the tree does not act on them.
			if(e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape)
				base.OnKeyDown(e);
		}

		public int SelectedBitMask
		{
			get
			{
				int newBitMask = 0;
				for(int i = 0; i < Nodes.Count; i++)
				{
					if(Nodes[i].Checked)
						newBitMask |= bitMasks[i];
				}

				return newBitMask;
			}
			set
			{
				for(int i = 0; i < Nodes.Count; i++)
				{
					// A node is checked only when every bit of its mask is set; a zero mask is
					// always checked.
					Nodes[i].Checked = (value & bitMasks[i]) == bitMasks[i];
				}
			}
		}
	}	
}
