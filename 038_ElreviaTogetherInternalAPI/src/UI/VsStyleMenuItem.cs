using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Together.InternalAPI.UI
{
	/// <summary>
	/// A context-menu item drawn with its action's icon beside the caption and the action's
	/// shortcut keys at the right, as the IDE's own menus show them.
	/// </summary>
	public class VsStyleMenuItem : MenuItem
	{
		private const int IconWidth = 22;
		private Bitmap m_icon;
		private int m_shortcutCode;

		public VsStyleMenuItem( string caption ) : this( caption, null )
		{
		}

		public VsStyleMenuItem( string caption, EventHandler onClick ) : base( caption, onClick )
		{
			// A separator keeps the system's own drawing.
			OwnerDraw = caption != "-";
		}

		public Bitmap Icon
		{
			get { return m_icon; }
			set { m_icon = value; }
		}

		/// <summary>
		/// The shortcut as a Keys value; 0 shows no shortcut text.
		/// </summary>
		public int ShortcutCode
		{
			get { return m_shortcutCode; }
			set { m_shortcutCode = value; }
		}

		private string ShortcutText
		{
			get { return m_shortcutCode == 0 ? "" : new KeysConverter().ConvertToString( (Keys) m_shortcutCode ); }
		}

		protected override void OnMeasureItem( MeasureItemEventArgs e )
		{
			Font font = SystemInformation.MenuFont;
			SizeF text = e.Graphics.MeasureString( Text + "    " + ShortcutText, font );
			e.ItemWidth = IconWidth + (int) text.Width;
			e.ItemHeight = Math.Max( SystemInformation.MenuHeight, (int) text.Height + 4 );
		}

		protected override void OnDrawItem( DrawItemEventArgs e )
		{
			bool selected = ( e.State & DrawItemState.Selected ) != 0;
			e.Graphics.FillRectangle( selected ? SystemBrushes.Highlight : SystemBrushes.Menu, e.Bounds );
			if ( m_icon != null )
			{
				e.Graphics.DrawImage( m_icon, e.Bounds.Left + 3, e.Bounds.Top + ( e.Bounds.Height - 16 ) / 2, 16, 16 );
			}
			Brush brush = !Enabled ? SystemBrushes.GrayText : selected ? SystemBrushes.HighlightText : SystemBrushes.MenuText;
			Rectangle textBounds = new Rectangle( e.Bounds.Left + IconWidth, e.Bounds.Top, e.Bounds.Width - IconWidth - 4, e.Bounds.Height );
			using ( StringFormat format = new StringFormat() )
			{
				format.LineAlignment = StringAlignment.Center;
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				e.Graphics.DrawString( Checked ? "\u221A " + Text : Text, SystemInformation.MenuFont, brush, textBounds, format );
				format.Alignment = StringAlignment.Far;
				e.Graphics.DrawString( ShortcutText, SystemInformation.MenuFont, brush, textBounds, format );
			}
		}
	}
}
