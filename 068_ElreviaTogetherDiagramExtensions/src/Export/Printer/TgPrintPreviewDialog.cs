/*
 * Shows a print preview dialog for diagrams and prints through one shared PrintDocument, whose
 * PrintPage handler both renders the preview and sends pages to the printer. On the first page of
 * a pass that handler builds a PageBreaker from the print options, the chosen scope, fit-to-page
 * and zoom. It then draws each page the breaker yields, with optional page number, header, footer
 * and border, before painting the diagram into the printable bounds. Page setup, scope,
 * fit-to-page and zoom changes clear the cached breaker and invalidate the preview, so the next
 * PrintPage pass rebuilds it. The form switches between a compact layout and an extended one that
 * shows the preview, and guards its Resize handler while it sets sizes itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing.Printing;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Diagnostics;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.DiagramExtensions.Export.Printer
{
	/// <summary>
	/// Summary description for PrintPreviewDialog.
	/// </summary>
	public class TgPrintPreviewDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Bounds of the print zoom typed in printZoomBox; the constructor and both zoom-box
		/// handlers clamp into this range, e.g. 20 becomes 15 and 0.1 becomes 0.25.
		/// </summary>
		public  const float maxLocalZoom = 15f;
		public  const float minLocalZoom = 0.25f;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TrackBar scaleBar;
		private System.Windows.Forms.Button cancelBt;
		private System.Windows.Forms.Button helpBt;
		private System.Windows.Forms.Button printBt;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ImageList showPrBtImgList;
		private System.Windows.Forms.Label scaleLabel;
		private PrintPreviewBox previewBox;
		private System.Windows.Forms.Button pageSetupBt;
		private System.Windows.Forms.CheckBox autoScaleCheck;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox scopeBox;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox printZoomBox;
		private System.Windows.Forms.CheckBox fitToPageCheck;
		private System.Windows.Forms.ContextMenu pdContextMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Cached page splitter for the current settings; null means pd_PrintPage must rebuild it
		/// on its next call, which is how update_pb forces a relayout.
		/// </summary>
		private PageBreaker pb;
		/// <summary>
		/// Index selected in scopeBox, passed to PrintOptionsHelper and PageBreaker; it is still 0
		/// when the helper is created in the constructor, because nothing has assigned it yet.
		/// </summary>
		private int tgScope;

		/// <summary>
		/// Print zoom read by the Zoom property; write it only through localZoom_set so
		/// printZoomBox shows the same value.
		/// </summary>
		private float localZoom;
		/// <summary>
		/// Ratio of the page graphics' horizontal DPI to Win32Drawing.DpiX, set when a PageBreaker
		/// is built and passed to it as LongerSuit, e.g. 600 / 96 = 6.25.
		/// </summary>
		private float pb_paginators_suit;
		/// <summary>
		/// Paint options shared by every page drawn; Zoom and GraphicsOrigin are reassigned per
		/// page, while PaintMode bits are only ORed in, so a bit added for one page stays set for
		/// later pages and passes.
		/// </summary>
		private PaintOptions po=new PaintOptions(1.0f, 4097);
		/// <summary>
		/// False while the preview renders; set true only just before a real print, after which the
		/// dialog closes. pd_PrintPage copies it into the PageBreaker and picks its error message
		/// by it.
		/// </summary>
		private bool printing;
		/// <summary>
		/// Window state seen by the last Resize, letting TgPrintPreviewDialog_Resize tell a
		/// maximize or restore apart from a user drag.
		/// </summary>
		private System.Windows.Forms.FormWindowState prevWindowState;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button showPrBt;
		private System.Windows.Forms.CheckBox pdBt;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Keyword passed to the IDE help service by HelpRequested, for both F1 and the Help
		/// button.
		/// </summary>
		private string helpTopic="Help.Topic.PrintDialog";
		private Elrevia.Together.Diagram.Basics.Util.PrintOptionsHelper printOptionsHelper;
		/// <summary>
		/// Remembered size of the layout with the preview shown; it starts at 704x528 and is
		/// updated whenever the user resizes in that mode.
		/// </summary>
		private System.Drawing.Size extendedSize;
		/// <summary>
		/// Remembered compact size, updated whenever the user resizes in compact mode.
		/// </summary>
		private System.Drawing.Size notExtendedSize;
		/// <summary>
		/// This field and the next serve as MinimumSize for the compact and extended layouts, and
		/// as the lower bounds the Resize handler enforces on a drag.
		/// </summary>
		private System.Drawing.Size maximumNotExtendedSize;
		private System.Drawing.Size maximumExtendedSize;
		/// <summary>
		/// True while resizeExtended or resizeNotExtended set Size themselves, so the Resize
		/// handler returns early instead of clamping or remembering those sizes.
		/// </summary>
		bool isSizeChangeByUser;

		/// <summary>
		/// Drawing resources used by pd_PrintPage; pd_BeginPrint creates them for each preview or
		/// print pass and pd_EndPrint sets them back to null.
		/// </summary>
		private System.Drawing.Brush textBrush = null;
		private System.Drawing.Brush nonEmptyPageBrush = null;
		private System.Drawing.Brush emptyPageBrush = null;
		private System.Drawing.Pen borderPen = null;

		/// <summary>
		/// Order matters: the document and its handlers must exist before PrintOptionsHelper reads
		/// the document's settings. ValidateSettings runs before the zoom and fit-to-page values
		/// are copied from the helper into the controls.
		/// </summary>
		public TgPrintPreviewDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			IdeService.Instance.InitLocale();
			this.InitializeComponent();
			previewBox.Document=new PrintDocument();
			previewBox.Document.DocumentName = IdeService.Instance.GetSolutionName();
			previewBox.Document.PrintPage += new PrintPageEventHandler(pd_PrintPage);
			previewBox.Document.BeginPrint += new PrintEventHandler(pd_BeginPrint);
			previewBox.Document.EndPrint+= new PrintEventHandler(pd_EndPrint);
			printOptionsHelper = new PrintOptionsHelper(previewBox.Document,tgScope);
			ValidateSettings();
			// Setting the index raises scopeBox_SelectedIndexChanged, which stores the scope,
			// clears pb and invalidates the preview.
			scopeBox.SelectedIndex=0;
			printZoomBox.Text=""+printOptionsHelper.Zoom;
			fitToPageCheck.Checked=printOptionsHelper.FitToPage;
			printZoomBox.Enabled=!fitToPageCheck.Checked;
			// These two calls clamp the helper's zoom into the local range, upper bound first and
			// then lower, e.g. 0.1 passes the first call unchanged and becomes 0.25 on the second.
			localZoom_set(printOptionsHelper.Zoom>maxLocalZoom?maxLocalZoom:printOptionsHelper.Zoom);
			localZoom_set(localZoom_get()<minLocalZoom?minLocalZoom:localZoom_get());
			// Sizes are computed after InitializeComponent has laid out the group boxes and before
			// resizeNotExtended, which applies them.
			initDialogSize();

			//Set the intial move parameters of the dialog
			resizeNotExtended();

			//Support to maximize dialog
			prevWindowState = WindowState;
		}

		/// <summary>
		/// Derives the compact and extended size limits from the control layout, converting
		/// client-area sizes into window sizes.
		/// </summary>
		private void initDialogSize()
		{
			int widthDiff;
			int heightDiff;

			// The differences are the border and caption thickness, added back to every client
			// size computed below.
			widthDiff = Size.Width - ClientSize.Width;
			heightDiff = Size.Height - ClientSize.Height;

			//::BUILD#641:: Fix Print dialog resizing
			int width = 8 + groupBox1.Width + 8 + groupBox4.Width + 8;
			// The client width places groupBox1 and groupBox4 side by side with 8-pixel gaps, e.g.
			// widths 200 and 150 give 374; the height stacks groupBox1, showPrBt and printBt the
			// same way.
			int height = 8 + groupBox1.Height + 8 + showPrBt.Height + printBt.Height + 8;
			// The extended minimum height adds room for the preview: its top offset, 100 pixels of
			// preview and the scale bar.
			int heightEx = height + previewBox.Location.Y + 100 + scaleBar.Height;

			extendedSize = new Size(704, 528);

			// The compact size and its minimum start equal, so the compact form opens at its
			// smallest allowed size.
			notExtendedSize = new Size(width + widthDiff, height + heightDiff);
			maximumExtendedSize = new Size(width + widthDiff, heightEx + heightDiff);
			maximumNotExtendedSize = new Size(width + widthDiff, height + heightDiff);
		}

		private bool ScaleToFitToPage
		{
			get{return fitToPageCheck.Checked;}
		}

		private float Zoom
		{
			get {return localZoom;}
		}

		/// <summary>
		/// Accessor pair for localZoom; the setter also writes the value into printZoomBox.
		/// </summary>
		private float localZoom_get()
		{
			return localZoom;
		}

		private void localZoom_set(float zoom)
		{
			localZoom = zoom;
			printZoomBox.Text=""+zoom;
		}

		private float LongerSuit
		{
			get {return pb_paginators_suit;}
		}

		private void localLongerSuit_set(float l)
		{
			pb_paginators_suit = l;
		}

		/// <summary>
		/// Drops the cached PageBreaker; callers then invalidate the preview so pd_PrintPage
		/// rebuilds it with the current settings.
		/// </summary>
		private void update_pb()
		{
			pb = null;
		}

		/// <summary>
		/// If the helper reports invalid paper or margin settings, margins are reset to defaults
		/// and the user is told.
		/// </summary>
		private void ValidateSettings()
		{
			if (printOptionsHelper.SettingsFailure) 
			{
				printOptionsHelper.initMargins();
				string msg = ResManager.CallerResourceProvider().GetString("PrintDialog.PaperSizeAndMarginsDefault");
				MessageBox.Show(msg, ResManager.CallerResourceProvider().GetString("PrintDialog.IncorrectSettings.Caption"));
			}
		}

		/// <summary>
		/// Called by the PrintDocument for every page, both when previewBox renders the preview and
		/// when Print sends pages to the printer.
		/// </summary>
		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Pixel units make the helper bounds, page bounds and diagram painting share device
			// pixels.
			e.Graphics.PageUnit = GraphicsUnit.Pixel;

			if (pb == null)
			{
				// First page of a pass: build the breaker. The DPI ratio comes from this pass's
				// Graphics, so preview and printer can get different values.
				localLongerSuit_set(e.Graphics.DpiX/Win32Drawing.DpiX);
				printOptionsHelper.startHelp(e.Graphics);

				if (printOptionsHelper.SettingsFailure)
				{
					// A second attempt with the extra flag. If settings are still invalid, the
					// page is cancelled with a message that differs between printing and preview;
					// otherwise the user is told defaults apply and layout continues.
					printOptionsHelper.startHelp(e.Graphics, true);

					if (printOptionsHelper.SettingsFailure)
					{
						string msg = this.printing?
							ResManager.CallerResourceProvider().GetString("PrintDialog.PaperSizeAndMargins.Print"):
							ResManager.CallerResourceProvider().GetString("PrintDialog.PaperSizeAndMarginsDefault");
							
						MessageBox.Show(msg, ResManager.CallerResourceProvider().GetString("PrintDialog.IncorrectSettings.Caption"));
						e.Cancel=true; 
						return;
					}
					else
					{
						string msg = ResManager.CallerResourceProvider().GetString("PrintDialog.PaperSizeAndMarginsDefault");
						MessageBox.Show(msg, ResManager.CallerResourceProvider().GetString("PrintDialog.IncorrectSettings.Caption"));
					}
				}

				// The preview grid takes its rows and columns from the breaker, so it shows pages
				// laid out as the diagram was split.
				pb = new PageBreaker(printOptionsHelper.Bounds, tgScope, printOptionsHelper.PrintEmpty, ScaleToFitToPage, Zoom, LongerSuit);
				previewBox.Rows = pb.PreviewMatrixSize.Height;
				previewBox.Columns = pb.PreviewMatrixSize.Width;
			}

			// Set on every page because a breaker built during preview may later be used for
			// printing.
			pb.Printing=this.printing;

			// Ends the pass at once, drawing nothing, when there is nothing to print.
			if (pb.NothingToPrint)
			{
				e.HasMorePages = false;
				return;
			}

			// Advances the breaker; a null page, an empty page that is not printed and a drawable
			// page each take a different branch below.
			PageBreaker.Page page = pb.NextPage;
			if (page != null) 
				if (!page.IsEmpty || printOptionsHelper.PrintEmpty){ 
					// not empty or print empty
					// paginator not empty, or empty but we are to print.                

					//print page numbers
					if (printOptionsHelper.PrintNumbers)
					{ 
						e.Graphics.DrawString(page.DiagramPage, printOptionsHelper.PrintFont, textBrush, printOptionsHelper.PageNumberPosition);
					}

					// print header
					if (printOptionsHelper.PrintHeader) 
					{
						e.Graphics.DrawString(printOptionsHelper.getHeader(page.Diagram), printOptionsHelper.PrintFont, textBrush,
							printOptionsHelper.getHeaderPosition(e.Graphics, page.Diagram));
					}
					//print footer
					if (printOptionsHelper.PrintFooter) 
					{ 
						e.Graphics.DrawString(printOptionsHelper.getFooter(page.Diagram), printOptionsHelper.PrintFont, textBrush,
							printOptionsHelper.getFooterPosition(e.Graphics, page.Diagram));
					}

					// print border
					if (printOptionsHelper.PrintBorder) 
					{ 
						e.Graphics.DrawRectangle(borderPen, 
							printOptionsHelper.Bounds.X - 1, printOptionsHelper.Bounds.Y - 1, 
							printOptionsHelper.Bounds.Width + 2, printOptionsHelper.Bounds.Height + 2);
					}


					// Shifts the diagram so the page's top-left corner lands on the top-left of
					// the printable bounds, e.g. PageBounds.X 1000 with Bounds.X 50 translates by
					// -950.
					e.Graphics.TranslateTransform(-page.PageBounds.X+printOptionsHelper.Bounds.X,
						-page.PageBounds.Y+printOptionsHelper.Bounds.Y);
					// The clip is given in translated diagram coordinates and inset one pixel on
					// each side, keeping the diagram inside the border drawn one pixel outside
					// Bounds.
					e.Graphics.SetClip(new RectangleF(page.PageBounds.X+1, page.PageBounds.Y+1, 
						printOptionsHelper.Bounds.Width-2, printOptionsHelper.Bounds.Height-2));

					po.Zoom = page.PageZoom;

					// Without fit-to-page the origin is zero; with it, the diagram's bounds
					// location scaled by the page zoom is subtracted, so its top-left starts at
					// the page origin.
					if (!ScaleToFitToPage )
					{
						po.GraphicsOrigin = System.Drawing.Point.Empty;
					}
					else 
					{
						// (2)- scale is already applied and does not needed to be present in location 
						Point p = page.Diagram.getBounds().Location;
						p =  ZoomHelper.roundScale(p, page.PageZoom);
						po.GraphicsOrigin = new Point(-p.X, -p.Y);				
					}
					// Extra PaintMode bits are added only when printing, when compartments are
					// drawn as lines, and when shadows are turned off.
					if(pb.Printing) po.PaintMode |= 64;
					if (printOptionsHelper.CompartmentAsLine)
					{
						po.PaintMode |= 256;
					}
					// #2155 Fix (set flag for fast printing w/o shadows)
					if( !printOptionsHelper.PrintShadows )
					{
						po.PaintMode |= 2048;
					}
					// Visible-clip use is switched off on preview passes only.
					if(!pb.Printing) po.UseVisibleClip=false;
					// The diagram paints itself with the zoom, origin and mode just prepared.
					page.Diagram.paint( e.Graphics, po, null );
				}
				else{
					// page empty and not to print
					e.Graphics.FillRectangle(emptyPageBrush, e.Graphics.ClipBounds);
				}
			else {
				// page doesn't exist. It is necessary for right correcting of page matrix
				e.Graphics.FillRectangle(nonEmptyPageBrush, e.Graphics.ClipBounds);
			}
			// The breaker decides whether the PrintDocument asks for another page.
			e.HasMorePages = pb.HasMorePages;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Applies the preview zoom: a scale bar value v gives a 1:2^v ratio, so within the bar's
		/// range 0 to 4, value 3 shows 1:8 and sets previewBox.Zoom to 0.125. Auto scale lets the
		/// control fit the pages itself.
		/// </summary>
		private void updateDialog()
		{
			if (!autoScaleCheck.Checked)
			{
				int i = (int)Math.Pow(2, scaleBar.Value);
                scaleLabel.Text = ResManager.CallerResourceProvider().GetString("TgPrintPreviewDialog.zoom1") + " (1:" + i + ")";
				previewBox.AutoZoom = false;
				previewBox.Zoom = 1.0/i;
			} 
			else {
				scaleLabel.Text = ResManager.CallerResourceProvider().GetString("TgPrintPreviewDialog.zoom2");
				previewBox.AutoZoom = true;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TgPrintPreviewDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.scopeBox = new System.Windows.Forms.ComboBox();
			this.cancelBt = new System.Windows.Forms.Button();
			this.helpBt = new System.Windows.Forms.Button();
			this.printBt = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.scaleLabel = new System.Windows.Forms.Label();
			this.scaleBar = new System.Windows.Forms.TrackBar();
			this.autoScaleCheck = new System.Windows.Forms.CheckBox();
			this.previewBox = new PrintPreviewBox();
			this.showPrBtImgList = new System.Windows.Forms.ImageList(this.components);
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.pageSetupBt = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.printZoomBox = new System.Windows.Forms.TextBox();
			this.fitToPageCheck = new System.Windows.Forms.CheckBox();
			this.pdContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.showPrBt = new System.Windows.Forms.Button();
			this.pdBt = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scaleBar)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.scopeBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// scopeBox
			// 
			this.scopeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.scopeBox.FormattingEnabled = true;
            resources.ApplyResources(this.scopeBox, "scopeBox");
            this.scopeBox.Items.AddRange(new object[] {
            resources.GetString("scopeBox.Items"),
            resources.GetString("scopeBox.Items1"),
            resources.GetString("scopeBox.Items2"),
            resources.GetString("scopeBox.Items3")});
			this.scopeBox.Name = "scopeBox";
			this.scopeBox.SelectedIndexChanged += new System.EventHandler(this.scopeBox_SelectedIndexChanged);
			// 
			// cancelBt
			// 
            resources.ApplyResources(this.cancelBt, "cancelBt");
			this.cancelBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBt.Name = "cancelBt";
			// 
			// helpBt
			// 
            resources.ApplyResources(this.helpBt, "helpBt");
			this.helpBt.Name = "helpBt";
			this.helpBt.Click += new System.EventHandler(this.helpBt_Click);
			// 
			// printBt
			// 
            resources.ApplyResources(this.printBt, "printBt");
			this.printBt.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.printBt.Name = "printBt";
			this.printBt.Click += new System.EventHandler(this.printBt_Click);
			// 
			// groupBox2
			// 
            resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.scaleLabel);
			this.groupBox2.Controls.Add(this.scaleBar);
			this.groupBox2.Controls.Add(this.autoScaleCheck);
			this.groupBox2.Controls.Add(this.previewBox);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// scaleLabel
			// 
            resources.ApplyResources(this.scaleLabel, "scaleLabel");
			this.scaleLabel.Name = "scaleLabel";
			// 
			// scaleBar
			// 
            resources.ApplyResources(this.scaleBar, "scaleBar");
			this.scaleBar.LargeChange = 4;
			this.scaleBar.Maximum = 4;
			this.scaleBar.Name = "scaleBar";
			this.scaleBar.ValueChanged += new System.EventHandler(this.scaleBar_ValueChanged);
			// 
			// autoScaleCheck
			// 
            resources.ApplyResources(this.autoScaleCheck, "autoScaleCheck");
			this.autoScaleCheck.Checked = true;
			this.autoScaleCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoScaleCheck.Name = "autoScaleCheck";
			this.autoScaleCheck.CheckedChanged += new System.EventHandler(this.autoScaleCheck_CheckedChanged);
			// 
			// previewBox
			// 
            resources.ApplyResources(this.previewBox, "previewBox");
			this.previewBox.AutoZoom = false;
			this.previewBox.Name = "previewBox";
			this.previewBox.UseAntiAlias = true;
			this.previewBox.Invalidated += new System.Windows.Forms.InvalidateEventHandler(this.previewBox_Invalidated);
			// 
			// showPrBtImgList
			// 
			this.showPrBtImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("showPrBtImgList.ImageStream")));
			this.showPrBtImgList.Images.SetKeyName(0, "");
			this.showPrBtImgList.Images.SetKeyName(1, "");
			this.showPrBtImgList.Images.SetKeyName(2, "");
			this.showPrBtImgList.Images.SetKeyName(3, "");
			this.showPrBtImgList.Images.SetKeyName(4, "");
			// 
			// groupBox3
			// 
            resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// pageSetupBt
			// 
            resources.ApplyResources(this.pageSetupBt, "pageSetupBt");
			this.pageSetupBt.Name = "pageSetupBt";
			this.pageSetupBt.TabStop = false;
			this.pageSetupBt.Click += new System.EventHandler(this.pageSetupBt_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.printZoomBox);
			this.groupBox4.Controls.Add(this.fitToPageCheck);
            resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// printZoomBox
			// 
            resources.ApplyResources(this.printZoomBox, "printZoomBox");
			this.printZoomBox.AcceptsReturn = true;
			this.printZoomBox.Name = "printZoomBox";
			this.printZoomBox.Leave += new System.EventHandler(this.printZoomBox_Leave);
			this.printZoomBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.printZoomBox_KeyDown);
			// 
			// fitToPageCheck
			// 
            resources.ApplyResources(this.fitToPageCheck, "fitToPageCheck");
			this.fitToPageCheck.Name = "fitToPageCheck";
			this.fitToPageCheck.CheckedChanged += new System.EventHandler(this.fitToPageCheck_CheckedChanged);
			// 
			// pdContextMenu
			// 
			this.pdContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
            resources.ApplyResources(this.menuItem1, "menuItem1");
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
            resources.ApplyResources(this.menuItem2, "menuItem2");
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.showPrBt);
            resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.TabStop = true;
			// 
			// showPrBt
			// 
			this.showPrBt.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.showPrBt, "showPrBt");
			this.showPrBt.ImageList = this.showPrBtImgList;
			this.showPrBt.Name = "showPrBt";
			this.showPrBt.UseVisualStyleBackColor = false;
			this.showPrBt.Click += new System.EventHandler(this.showPrBt_Click);
			// 
			// pdBt
			// 
            resources.ApplyResources(this.pdBt, "pdBt");
			this.pdBt.ContextMenu = this.pdContextMenu;
			this.pdBt.ImageList = this.showPrBtImgList;
			this.pdBt.Name = "pdBt";
			this.pdBt.TabStop = false;
			this.pdBt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pdBt_MouseUp);
			// 
			// panel2
			// 
            resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// TgPrintPreviewDialog
			// 
            resources.ApplyResources(this, "$this");
			this.CancelButton = this.cancelBt;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.helpBt);
			this.Controls.Add(this.cancelBt);
			this.Controls.Add(this.pageSetupBt);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.printBt);
			this.Controls.Add(this.pdBt);
			this.Controls.Add(this.groupBox3);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "TgPrintPreviewDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Resize += new System.EventHandler(this.TgPrintPreviewDialog_Resize);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.scaleBar)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Dialog Resize
		/// <summary>
		/// resizeExtended
		/// </summary>
		private void resizeExtended()
		{
			// Shows the preview group and grows the form; MinimumSize is raised before Size is
			// set.
			this.isSizeChangeByUser = true;
            
			this.groupBox2.Visible = true;
			this.MinimumSize = this.maximumExtendedSize;
			this.Size = this.extendedSize;

			this.showPrBt.ImageIndex = 4;
            this.isSizeChangeByUser = false;
			// The preview height is derived from groupBox2 after the form has been resized,
			// leaving space for the scale bar and a 10-pixel margin.
			int h = this.groupBox2.Height; //< #2471 incorrect height in 1st ctr call
			this.previewBox.Height = h - this.previewBox.Location.Y - this.scaleBar.Height - 10;
		}
		/// <summary>
		/// resizeNotExtended
		/// </summary>
		private void resizeNotExtended()
		{
			this.isSizeChangeByUser = true;
            
			// MinimumSize is lowered before Size is set so the form may shrink back to the compact
			// size.
			this.MinimumSize = this.maximumNotExtendedSize;
			this.Size = this.notExtendedSize;

			this.groupBox2.Visible = false;
			this.showPrBt.ImageIndex = 3;
            
			this.isSizeChangeByUser = false;
      }
      
      /// <summary>
      /// changeExtendedTriState
      /// </summary>
      private void changeExtendedTriState()
      {
         // Switches between the two layouts, using groupBox2 visibility as the current mode.
         if(isExtended())
            this.resizeNotExtended();
         else
            this.resizeExtended();
      }

      /// <summary>
      /// isExtended
      /// </summary>
      /// <returns></returns>
      private bool isExtended()
      {
         return this.groupBox2.Visible;
      }
      #endregion

      #region GUI events
      /// <summary>
      /// TgPrintPreviewDialog_Resize
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void TgPrintPreviewDialog_Resize(object sender, System.EventArgs e)
      {
         // Sizes set by resizeExtended or resizeNotExtended are skipped.
         if(this.isSizeChangeByUser)
             return;

         //Compensate windows maximize or restore buttons push correction
         if(this.prevWindowState == this.WindowState)
         {
            // A drag in an unchanged window state: any dimension below the current mode's minimum
            // is raised to it, and the result becomes the remembered size for that mode.
            if(isExtended())
            {
               bool isCorrectionNeed = false;
               System.Drawing.Size newSize = this.Size;
               if(this.Size.Width < this.maximumExtendedSize.Width)
               {
                  newSize.Width = this.maximumExtendedSize.Width;
                  isCorrectionNeed = true;
               }
					
               if(this.Size.Height < this.maximumExtendedSize.Height)
               {
                  newSize.Height = this.maximumExtendedSize.Height;
                  isCorrectionNeed = true;
               }
					
               if(isCorrectionNeed)
                  this.Size = newSize;

               this.extendedSize = this.Size;
            }
            else
            {
               bool isCorrectionNeed = false;
               System.Drawing.Size newSize = this.Size;
               if(this.Size.Width < this.maximumNotExtendedSize.Width)
               {
                  newSize.Width = this.maximumNotExtendedSize.Width;
                  isCorrectionNeed = true;
               }
               if(this.Size.Height < this.maximumNotExtendedSize.Height)
               {
                  newSize.Height = this.maximumNotExtendedSize.Height;
                  isCorrectionNeed = true;
               }
					
               if(isCorrectionNeed)
                  this.Size = newSize;

               this.notExtendedSize = this.Size;
            }
         }
         else
         {
            //Support maximize dialog
            this.prevWindowState = this.WindowState;

            // After a maximize or restore, only the new state is recorded, and the preview zoom is
            // reapplied if the preview is visible.
            if(isExtended())
               this.updateDialog();
         }
      }

      /// <summary>
      /// showPrBt_Click
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void showPrBt_Click(object sender, System.EventArgs e)
      {
         this.changeExtendedTriState();
      }

      /// <summary>
      /// scaleBar_ValueChanged
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void scaleBar_ValueChanged(object sender, System.EventArgs e)
      {
         // Moving the bar turns auto scale off; if the box was checked, its CheckedChanged handler
         // also calls updateDialog, so updateDialog can run twice.
         this.autoScaleCheck.Checked = false;
         this.updateDialog();
      }

      /// <summary>
      /// printBt_Click
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void printBt_Click(object sender, System.EventArgs e)
      {
         // Print runs BeginPrint, PrintPage for each page and EndPrint with printing set; LineZoom
         // holds the print zoom only for that call and is then set back to po.Zoom.
         printing = true;
         po.LineZoom = Zoom;
         this.previewBox.Document.Print();
         po.LineZoom = po.Zoom;
         this.Close();
      }

      /// <summary>
      /// HelpRequested
      /// 
      /// Added OpenApi call for help  
      /// </summary>
      private void HelpRequested ()
      {
          // Looks up the IDE service through the service provider and opens help by keyword.
          IIdeService ids = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;   
                          
          ids.ShowHelpTopicFromKeyword (helpTopic);
      }

      /// <summary>
      /// Support for F1 key
      /// </summary>
      /// <param name="hevent"></param>
      protected override void OnHelpRequested(HelpEventArgs hevent)
      {
          this.HelpRequested ();
          // Marking the event handled keeps the base form from doing its own help handling for F1.
          hevent.Handled = true;
      }
      /// <summary>
      /// helpBt_Click
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void helpBt_Click(object sender, System.EventArgs e)
      {
         this.HelpRequested ();   
      }

      /// <summary>
      /// pageSetupBt_Click
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pageSetupBt_Click(object sender, System.EventArgs e)
      {
         // Page setup edits the same document the preview uses; on OK the helper rereads the page
         // settings and the preview is laid out again.
         PageSetupDialog dlg=new PageSetupDialog();
         dlg.Document=this.previewBox.Document;
         if(dlg.ShowDialog(this)==DialogResult.OK)
         {
            this.printOptionsHelper.updateFromPageSettings();
            update_pb();
            previewBox.InvalidatePreview();
         }
      }

      /// <summary>
      /// scopeBox_SelectedIndexChanged
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void scopeBox_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // The scope decides which diagrams the breaker pages, so the cache is cleared.
         tgScope = scopeBox.SelectedIndex;
         update_pb();
         previewBox.InvalidatePreview();
      }

      /// <summary>
      /// autoScaleCheck_CheckedChanged
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void autoScaleCheck_CheckedChanged(object sender, System.EventArgs e)
      {
         this.updateDialog();
      }

      /// <summary>
      /// fitToPageCheck_CheckedChanged
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void fitToPageCheck_CheckedChanged(object sender, System.EventArgs e)
      {
         // The zoom box can be edited only without fit-to-page; toggling it changes the page
         // layout, so the breaker is rebuilt.
         printZoomBox.Enabled=!fitToPageCheck.Checked;
         update_pb();
         previewBox.InvalidatePreview();
      }

      /// <summary>
      /// decimalSeparator
      /// </summary>
      /// <param name="fString"></param>
      /// <returns></returns>
      private string decimalSeparator(string fString)
      {
         // Maps both '.' and ',' to the current culture's decimal separator, so either form parses
         // with Convert.ToSingle, e.g. under a culture using ',' the text 1.5 becomes 1,5.
         char dSeparator=NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
         return fString.Replace( '.', dSeparator).Replace( ',', dSeparator);
      }

      /// <summary>
      /// printZoomBox_KeyDown
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void printZoomBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if(e.KeyCode == Keys.Return)
         {
            try
            {
               // Enter parses the text, clamps it into minLocalZoom..maxLocalZoom and relays out
               // the preview, e.g. 20 becomes 15.
               localZoom_set((Single)(Convert.ToSingle(decimalSeparator(this.printZoomBox.Text))));
               if(Zoom > maxLocalZoom)
               {
                  localZoom_set(maxLocalZoom);
               }

               if(Zoom < minLocalZoom)
               {
                  localZoom_set(minLocalZoom);
               }

               update_pb();
               previewBox.InvalidatePreview();
            }
            catch(Exception)
            {
               // Text that does not parse is logged, and the box reverts to the last valid zoom.
               DebugMonitor.Trace(this, DebugMonitor.TraceCategory.WARNING, "TgPrintPreviewDialog", "Invalid float value");
               this.printZoomBox.Text=""+Zoom;
            }
         }
         // Every key event is marked handled, Enter or not.
         e.Handled = true;
      }

      /// <summary>
      /// printZoomBox_Leave
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void printZoomBox_Leave(object sender, System.EventArgs e)
      {
         try
         {
            // The same parse, clamp and relayout as on Enter, run when focus leaves the box.
            localZoom_set((Single)(Convert.ToSingle(decimalSeparator(this.printZoomBox.Text))));
            if(Zoom > maxLocalZoom)
            {
               localZoom_set(maxLocalZoom);
            }

            if(Zoom < minLocalZoom)
            {
               localZoom_set(minLocalZoom);
            }

            update_pb();
            previewBox.InvalidatePreview();
         }
         catch(Exception)
         {
            DebugMonitor.Trace(this, DebugMonitor.TraceCategory.WARNING, "TgPrintPreviewDialog", "Invalid float value");
            this.printZoomBox.Text=""+Zoom;
         }
      }

      /// <summary>
      /// onClick_menuItem1
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void menuItem1_Click(object sender, System.EventArgs e)
      {
         // Context-menu entry that prints directly with the same steps as printBt_Click.
         printing = true;
         po.LineZoom = Zoom;
         this.previewBox.Document.Print();
         po.LineZoom = po.Zoom;
         this.Close();
      }

      /// <summary>
      /// onClick_menuItem2
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void menuItem2_Click(object sender, System.EventArgs e)
      {

         // Lets the user choose a printer first; on OK the helper rereads the settings and the
         // breaker is dropped, so pages are rebuilt for that printer before printing. On cancel
         // the dialog stays open.
         PrintDialog dlg=new PrintDialog();
         dlg.Document=this.previewBox.Document;
         if(dlg.ShowDialog()==DialogResult.OK)
         {
            printing = true;
            this.printOptionsHelper.updateFromPageSettings();
            update_pb();
            po.LineZoom = Zoom;
            this.previewBox.Document.Print();
            po.LineZoom = po.Zoom;
            this.Close();
         }

         return;
      }

      /// <summary>
      /// previewBox_Invalidated
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void previewBox_Invalidated(object sender, System.Windows.Forms.InvalidateEventArgs e)
      {
         // Windows 2000: Print Preview does not always appear in Front
         Activate();
      }

      ///<summary>
      ///pdBt_MouseUp
      ///</summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pdBt_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         // pdBt works as a drop-down: when the click leaves it checked, its menu opens offset left
         // by printBt's width and down by its height; it is then unchecked and focus returns to
         // printBt.
         if(this.pdBt.Checked)
         {
            this.pdBt.ContextMenu.Show(this.pdBt, new Point(-this.printBt.Width, this.printBt.Height));
         }

         this.pdBt.Checked = false;
         this.printBt.Focus();
      }

      /// <summary>
      /// pd_BeginPrint
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pd_BeginPrint(object sender, PrintEventArgs e)
      {
         // A breaker kept from an earlier pass is rewound, and the pass is cancelled if it then
         // has no pages. When pb is null the pass continues and pd_PrintPage builds it.
         if(pb != null)
         {
            pb.prepareForUsing();
            e.Cancel = !pb.HasMorePages;
         }

         if(e.Cancel == false)
         {
            textBrush = new SolidBrush(Color.Black);
            borderPen = new Pen(Color.Black);

            // The empty-page brush lightens AppWorkspace by 65 per channel, capped at 255, e.g.
            // (171,171,171) becomes (236,236,236) and a channel of 200 becomes 255.
            const int diffToLight = 65;
            Color c = System.Drawing.SystemColors.AppWorkspace;
            nonEmptyPageBrush = new SolidBrush(c);
            emptyPageBrush = new SolidBrush(Color.FromArgb(Math.Min(c.R + diffToLight, 255),
               Math.Min(c.G + diffToLight, 255), Math.Min(c.B + diffToLight, 255)));

         }
      }

      /// <summary>
      /// pd_EndPrint
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pd_EndPrint(object sender, PrintEventArgs e)
      {
         // Clears the resources created in pd_BeginPrint once the pass ends.
         nonEmptyPageBrush = null;
         textBrush = null;
         emptyPageBrush = null;
         borderPen = null;
      }
      #endregion

      #region PrintPreviewBox class
      /// <summary>
      /// Print preview control that paints a centered message when rendering fails with an
      /// ExternalException, and remembers the zoom at which that happened.
      /// </summary>
      internal class PrintPreviewBox : PrintPreviewControl
      {
         /// <summary>
         /// Zoom at which painting last failed; 0 means no failure is remembered.
         /// </summary>
         double oldZoom;
         /// <summary>
         /// PrintPreviewBox
         /// </summary>
         public PrintPreviewBox()
         {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         }

         /// <summary>
         /// OnPaint
         /// </summary>
         /// <param name="e"></param>
         protected override void OnPaint(PaintEventArgs e)
         {
            // When the zoom is not above the failed one, the normal paint is followed by the
            // message drawn on top; a higher zoom paints normally and forgets the failure. E.g.
            // after a failure at 1.0, zoom 0.5 shows the message and zoom 2.0 clears it.
            try
            {
               //Black squares in screen of Print Prewiew with large zoom
               if(Zoom <= this.oldZoom)
               {
                  base.OnPaint(e);
                  errMethod(e);
               }
               else
               {
                  base.OnPaint(e);
                  this.oldZoom = 0;
               }
            }
            catch(System.Runtime.InteropServices.ExternalException)
            {
               // On failure the message is drawn, and oldZoom keeps the larger of the current and
               // remembered zoom.
               errMethod(e);
               this.oldZoom = Zoom > this.oldZoom ? Zoom : this.oldZoom;
            }
         }

         /// <summary>
         /// errMethod
         /// </summary>
         /// <param name="e"></param>
         private void errMethod(PaintEventArgs e)
         {
            // Fills the visible area with the workspace color and centers the message in it, e.g.
            // a 100-pixel-wide string in a 500-pixel-wide area starts 200 pixels in.
            System.Drawing.Graphics gr = e.Graphics;
            string drawString = ResManager.CallerResourceProvider().GetString("PrintDialog.error.display.preview.text");
            SizeF sizeString = gr.MeasureString (drawString, this.Font);
            float drawStringWidth = sizeString.Width;
            float drawStringHeight = gr.MeasureString (drawString, this.Font).Height;
            RectangleF r = e.Graphics.VisibleClipBounds;

            float x = r.Left + (r.Width - drawStringWidth) / 2;
            float y = r.Top + (r.Height - drawStringHeight) / 2;

            //::P571::bugfix:: Print Preview dialog: large zoom, box is black
            gr.FillRectangle(System.Drawing.SystemBrushes.AppWorkspace, r);
            gr.DrawString(drawString, this.Font, System.Drawing.SystemBrushes.Window, x, y);
         }

         /// <summary>
         /// InvalidatePreview
         /// </summary>
         public new void InvalidatePreview()
         {
            // Forgetting the failed zoom lets the first paint after a relayout try normal
            // rendering again.
            this.oldZoom = 0;
            base.InvalidatePreview();
         }
      }
      #endregion
	}
}
