/*
 * Lets a host outside Windows Forms run the UITypeEditor for a property identified by a type name,
 * a property name and a text value. ShowEditor turns the text into an object with DotNetUtils,
 * runs the editor with a service container in which this instance is the
 * IWindowsFormsEditorService, and turns the result back into text. Drop-down editors call
 * DropDownControl, which places their control in a borderless form and pumps messages until
 * CloseDropDown hides it. Properties that have standard values but no editor get
 * StandardValuesEditor, which shows a list box drop-down.
 */
namespace Elrevia.ITE
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[GuidAttribute("70C52348-7DFA-4641-99D7-10BA0DF5E3E7")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ITEPropertyEditor : IITEPropertyEditor, IWindowsFormsEditorService
	{
		private Control control;
		private Control oldParent;
		private Form dropDownContainer;
		/// <summary>
		/// ShowEditor sets this before the editor runs; DropDownControl uses it as the top-right
		/// corner of the drop-down.
		/// </summary>
		private Point location;
		private ServiceContainer serviceContainer;

		public ITEPropertyEditor()
		{
			serviceContainer = new ServiceContainer();
			// Editors ask the provider passed to EditValue for this service, so registering this
			// instance routes their DropDownControl and CloseDropDown calls here.
			serviceContainer.AddService(typeof(IWindowsFormsEditorService), this);
		}

		public int GetEditStyle(string component, string property)
		{
			UITypeEditorEditStyle style = UITypeEditorEditStyle.None;
			// The component must be a type name that Type.GetType can resolve; an unresolved name
			// gives style None.
			System.Type compType = Type.GetType(component);
			if (compType != null)
			{
				PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(compType);
				if (pdc != null)
				{
					PropertyDescriptor pd = pdc.Find(property, false);
					if (pd != null)
					{
						UITypeEditor editor = (UITypeEditor)pd.GetEditor(typeof(UITypeEditor));
						if (editor != null)
							style = editor.GetEditStyle();
						else
							if (pd.Converter.GetStandardValuesSupported())
							style = UITypeEditorEditStyle.DropDown;
					}
				}
			}

			// The style maps to 0 for none, 1 for a drop-down and 2 for anything else.
			switch (style)
			{
				case UITypeEditorEditStyle.DropDown:
					return 1;
				case UITypeEditorEditStyle.None:
					return 0;
				default:
					return 2;
			}
		}

		public string ShowEditor(string component, string property, string value, Point location)
		{
			System.Type compType = Type.GetType(component);
			if (compType != null)
			{
				PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(compType);
				if (pdc != null)
				{
					PropertyDescriptor pd = pdc.Find(property, false);
					if (pd != null)
					{
						UITypeEditor editor = (UITypeEditor)pd.GetEditor(typeof(UITypeEditor));
						// This is the same fallback as in GetEditStyle, so a property reported as
						// a drop-down is also shown as one.
						if (editor == null && pd.Converter.GetStandardValuesSupported())
							editor = new StandardValuesEditor();

						if (editor != null)
						{
							this.location = location;
							object obj = DotNetUtils.StringToObject(pd, value);
							obj = editor.EditValue(serviceContainer, obj);
							// The edited object is written back as text with the property's
							// converter. When no editor applies, the input text is returned
							// unchanged.
							value = DotNetUtils.ObjectToString(pd, obj);
						}
					}
				}
			}
			return value;
		}

		public bool ValidateValue(string component, string property, string value)
		{
			return true;
		}

		private void FlushControl(object sender, EventArgs e)
		{
			// Wired to the container form's Deactivate event, so clicking outside the drop-down
			// closes it.
			CloseDropDown();
		}

		public void CloseDropDown()
		{
			if (control != null)
			{
				// The control's original parent is restored before the reference is dropped.
				control.Parent = oldParent;
				control = null;
			}
			if (dropDownContainer != null)
				if (dropDownContainer.Visible)
					dropDownContainer.Visible = false;
		}

		public void DropDownControl(Control control)
		{
			this.control = control;
			if (dropDownContainer == null)
			{
				dropDownContainer = new Form();
				dropDownContainer.Deactivate += new EventHandler(FlushControl);
				dropDownContainer.FormBorderStyle = FormBorderStyle.None;
				dropDownContainer.ShowInTaskbar = false;
				dropDownContainer.BackColor = Color.Black;
				// Reading Handle forces the form's window handle to be created immediately.
				IntPtr handle = dropDownContainer.Handle;
			}
			// This applies only when the control's immediate base class is ListBox, so only
			// controls derived from ListBox are trimmed.
			if (control.GetType().BaseType.Equals(typeof(System.Windows.Forms.ListBox)))
			{
				int skip;
				Size size = control.ClientSize;
				skip = size.Height / ((ListBox)control).ItemHeight;
				size = control.ClientSize;
				// Trims the height to a whole number of items. For example, a client height of 100
				// with item height 13 fits 7 items, so skip is 100 - 91 = 9 pixels.
				skip = size.Height - skip * ((ListBox)control).ItemHeight;
				control.Size = new Size(control.Size.Width, control.Size.Height - skip);
			}
				
			// Adds a 1-pixel margin on every side; with the control placed at (1,1), the black
			// form background shows as a frame.
			dropDownContainer.ClientSize = control.Size + new Size(2, 2);
			oldParent = control.Parent;
			control.Parent = dropDownContainer;
			control.Location = new Point(1, 1);
			// Aligns the form's right edge with location.X.
			dropDownContainer.Location = new Point(location.X - dropDownContainer.Width, location.Y);
			dropDownContainer.Visible = true;
			// Blocks the caller and pumps messages with DoEvents until the form is hidden, so an
			// editor can read the selection as soon as DropDownControl returns.
			while (dropDownContainer.Visible)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}

		public DialogResult ShowDialog(Form dialog)
		{
			return dialog.ShowDialog();
		}
	}

	class StandardValuesEditor: UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (edSvc != null)
				{
					ListBox lb = new ListBox();
					TypeConverter tc = TypeDescriptor.GetConverter(value.GetType());
					ArrayList standardValues = new ArrayList(tc.GetStandardValues());
					int i;
					for (i = 0; i < standardValues.Count; i++)
						lb.Items.Add(standardValues[i]);
					// At most 8 rows are shown; 20 standard values give a height of 8 item
					// heights, and the rest are reached by scrolling.
					int fitCount = standardValues.Count > 8 ? 8 : standardValues.Count;
					lb.ClientSize = new Size(lb.ClientSize.Width, lb.ItemHeight * fitCount);
					// A value that is not in the list leaves nothing selected, so SelectedItem
					// returns null after the drop-down closes.
					lb.SelectedItem = value;
					lb.KeyPress += new KeyPressEventHandler(OnKeyPressHandler);
					lb.MouseUp += new MouseEventHandler(OnMouseUpHandler);
					edSvc.DropDownControl(lb);
					value = lb.SelectedItem;
				}
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		private void OnKeyPressHandler(object sender, KeyPressEventArgs e)
		{
			// Pressing Enter, or releasing the left mouse button, keeps the highlighted item by
			// closing the drop-down.
			if (e.KeyChar == '\r')
				edSvc.CloseDropDown();
		}

		private void OnMouseUpHandler(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				edSvc.CloseDropDown();
		}
	}
}
