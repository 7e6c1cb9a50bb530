/*
 * Renders a diagram into an off-screen bitmap at a chosen scale, shows it in a resizable preview
 * and writes it to disk in a format picked in a save dialog. The zoom, width and height boxes act
 * on Return: they set scaleFactor, refreshPreview then sizes the preview pane, and refreshImage
 * paints the diagram again into imageBuffer. The pane's Paint handler draws that bitmap stretched
 * to the pane. Failed renders show a message, fall back to scale 1 and try again, and
 * errorMessageShowed stops this from repeating. InitializeComponent must run before any of this,
 * because every step reads or writes controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.Diagram.Layout;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramExtensions.Export.File
{
	/// <summary>
	/// Summary description for SaveToImageDialog.
	/// </summary>
	public class SaveToImageDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TrackBar scaleBar;
		private System.Windows.Forms.Button cancelBt;
		private System.Windows.Forms.Button helpBt;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button showPrBt;
		private System.Windows.Forms.ImageList showPrBtImgList;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label scaleLabel;
		private System.Windows.Forms.CheckBox autoScaleCheck;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button saveBt;
		private System.Windows.Forms.Panel clientPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox zoomBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox widthBox;
		private System.Windows.Forms.TextBox heightBox;

		/// <summary>
		/// Passing null makes the other constructor use the first entry returned by getDiagrams(0).
		/// </summary>
		public SaveToImageDialog(): this(null)
		{
		}


		public SaveToImageDialog(ReferenceCollection diagram)
		{
			IdeService.Instance.InitLocale(); 
			// Controls must exist before the refresh calls below, which all read or write them.
			InitializeComponent();

			if (diagram != null)
			{
				this.diagram = DiagramDrawingManagerAccess.Manager.getDiagram(diagram);
			}
			else
			{
				this.diagram = DiagramDrawingManagerAccess.Manager.getDiagrams(0)[0];
			}

			errorStringR = OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.ErrorOnPreviewR");
			errorStringI = OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.ErrorOnPreviewI");

			// This order builds the bitmap at scale 1, fits the preview (autoscale is checked by
			// the designer), fills the width and height boxes, and then opens in the small layout
			// with the preview hidden.
			refreshImage();
			refreshPreview();
			setReferenceRatioSize();
			setNormalSize();
			// The starting window state lets the Resize handler tell a maximize or restore apart
			// from a plain drag.
			oldFormState = this.WindowState;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
					cleanImageBuffer();
				}
			}
			base.Dispose( disposing );
		}

		#region NEW METHODS

		/// <summary>
		/// Nulling the field after Dispose makes the Paint handler skip drawing and lets
		/// refreshImage put in a new bitmap.
		/// </summary>
		private void cleanImageBuffer()
		{
			if (imageBuffer!=null) 
			{
				imageBuffer.Dispose();
				imageBuffer = null;
			}
		}

		/// <summary>
		/// This is the recovery path after a failed render or save: scale goes back to 1 and the
		/// preview to fit-to-window. If the box was unchecked, setting Checked also raises
		/// CheckedChanged, which calls refreshPreview as well.
		/// </summary>
		private void setImageAutoscale()
		{
			scaleFactor = 1F;
			zoomBox.Text = scaleFactor.ToString();
			autoScaleCheck.Checked = true;

			refreshPreview();
			setReferenceRatioSize();
		}

		/// <summary>
		/// The zoom, width and height boxes stay enabled, so the user can still enter a smaller
		/// size after a failure.
		/// </summary>
		private void enableControls(bool option)
		{
			saveBt.Enabled = option;
			scaleBar.Enabled = option;
			autoScaleCheck.Enabled = option;
		}


		/// <summary>
		/// The argument is SaveFileDialog.FilterIndex, which is 1-based. The cases must match the
		/// append order in getFilterString.
		/// </summary>
		private ImageFormat getFormat(int formatNumber) 
		{
			switch (formatNumber)
			{
				case 1:
					return ImageFormat.Bmp;

				case 2:
					return ImageFormat.Emf;

				case 3:
					return ImageFormat.Gif;

				case 4:
					return ImageFormat.Jpeg;

				case 5:
					return ImageFormat.Png;

				case 6:
					return ImageFormat.Tiff; 					

				case 7:
					return ImageFormat.Wmf;

				default:
					return null;
			}
		}


		/// <summary>
		/// The append order sets the filter numbering that getFormat reads: BMP is 1 and WMF is 7.
		/// </summary>
		private string getFilterString()
		{
			StringBuilder filter= new StringBuilder();
			filter.Append(OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.Filter.BMP"));
			filter.Append(OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.Filter.EMF"));
			filter.Append(OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.Filter.GIF"));
			filter.Append(OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.Filter.JPG"));
			filter.Append(OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.Filter.PNG"));
			filter.Append(OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.Filter.TIFF"));
			filter.Append(OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.Filter.WMF"));

			return filter.ToString();
		}

		/// <summary>
		/// Returns true only when the bitmap was written. A cancelled dialog or a failed write
		/// returns false, and the form stays open.
		/// </summary>
		private bool SaveAsDialog() 
		{			
			SaveFileDialog fileDialog= new SaveFileDialog();
			fileDialog.Title = OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.saveImage");
			fileDialog.Filter= getFilterString();
			// The suggested file name comes from the diagram's "$name" property.
			fileDialog.FileName = ((PropertyMap)diagram.DiagramReference).getPropertyValue("$name");
			
			if (fileDialog.ShowDialog()== DialogResult.OK) {
				try 
				{
					imageBuffer.Save(fileDialog.FileName, getFormat(fileDialog.FilterIndex));
					return true;
				}
				catch (Exception)
				{
					DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, 
						"SaveToImageDialog", "Image not saved!"); 
					MessageBox.Show(OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.ErrorOnSaving"));
					// After a failed write the controls are disabled and the image is rebuilt at
					// scale 1, as after a failed render.
					enableControls(false);
					setImageAutoscale();
					refreshImage();
					return false;
				}
			}

			return false;
		}
		
		/// <summary>
		/// Returns -1 for text that can't be parsed or is negative. A value of 0 passes the
		/// negative check and is returned, and the callers' greater-than-zero test rejects it.
		/// </summary>
		private float getZoomValue()
		{
			float returnValue = 1;

			///Get value
			try
			{
				// Input such as "1.5" and "1,5" is first changed to the current culture's decimal
				// separator.
				returnValue = Convert.ToSingle(convertNumToCurrentCultureNumFormat(zoomBox.Text));
			}
			catch (Exception)							// Incorrect number.
			{
				DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, "SaveToImageDialog", "Invalid zoom value");

				// Restore previous value.
				zoomBox.Text = "" + scaleFactor;
				// On a bad entry the box shows the last accepted scaleFactor again.
				return -1;
			}

			///Check value
			if (returnValue <0)
			{
				DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, "SaveToImageDialog", "Invalid zoom value. Zoom value must be greater than 0.");

				// Restore previous value.
				zoomBox.Text = "" + scaleFactor;
				return -1;
			}		
			
			return returnValue;
		}


		/// <summary>
		/// Both '.' and ',' are replaced. In a culture whose separator is ',', "2.5" becomes "2,5"
		/// before it is parsed.
		/// </summary>
		private string convertNumToCurrentCultureNumFormat(string inputString)
		{
			char currentNumFormat = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];

			string outPutString = inputString;
			outPutString = outPutString.Replace('.', currentNumFormat);
			outPutString = outPutString.Replace(',', currentNumFormat);

			return outPutString;
		}


		/// <summary>
		/// Same -1 rule as getZoomValue. A bad entry puts the last accepted imageWidth back in the
		/// box.
		/// </summary>
		private int getWidthValue()
		{
			int returnValue = 0;

			///Get value
			try
			{
				returnValue = Convert.ToInt32(widthBox.Text);
			}
			catch (Exception)							// Incorrect number.
			{
				DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, "SaveToImageDialog", "Invalid width value");

				// Restore previous value.
				widthBox.Text = "" + imageWidth;
				return -1;
			}

			///Check value
			if (returnValue <0)
			{
				DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, "SaveToImageDialog", "Invalid width value. Width value must be greater than 0.");

				// Restore previous value.
				widthBox.Text = "" + imageWidth;
				return -1;
			}
			return returnValue;
		}


		/// <summary>
		/// Same -1 rule as getWidthValue, using imageHeight.
		/// </summary>
		private int getHeightValue()
		{
			int returnValue = 0;

			///Get value
			try
			{
				returnValue = Convert.ToInt32(heightBox.Text);
			}
			catch (Exception)							// Incorrect number.
			{
				DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, "SaveToImageDialog", "Invalid height value");

				// Restore previous value.
				heightBox.Text = "" + imageHeight;
				return -1;
			}

			///Check value
			if (returnValue <0)
			{
				DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, "SaveToImageDialog", "Invalid height value. Height value must be greater than 0.");

				// Restore previous value.
				heightBox.Text = "" + imageHeight;
				return -1;
			}
			return returnValue;
		}


		/// <summary>
		/// In manual mode the label shows 1:2^slider, so a slider value of 3 reads 1:8. Autoscale
		/// fits the preview to the panel instead.
		/// </summary>
		private void refreshPreview() 
		{
			if (!autoScaleCheck.Checked) 
			{
				int tmp = (int)Math.Pow(2, scaleBar.Value);
				scaleLabel.Text = OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.zoom1") + " (1:" + tmp + ")";
				scaleRefresh();
			}
			else 
			{
				scaleLabel.Text = OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.zoom2");
				setFitToWindowSize();
			}
		}
		
		
		/// <summary>
		/// Shrinks the scaled image to fit inside the panel less the scroll margins on each side,
		/// then centers the pane.
		/// </summary>
		private void setFitToWindowSize() 
		{
			Size imgSize = ZoomHelper.roundScale(diagram.getSize(), scaleFactor);
			Size paneSize = clientPanel.ClientSize;

			// 2 * the "border"
			paneSize.Width-= clientPanel.AutoScrollMargin.Width*2;
			paneSize.Height-= clientPanel.AutoScrollMargin.Height*2;

			// max value for the scale
			float maxScale = Math.Min((float)paneSize.Width/imgSize.Width, (float)paneSize.Height/imgSize.Height);
			
			// no upper-scaling!
			if (maxScale>1)
				maxScale = 1;
			
			// The cap at 1 above keeps small diagrams at their true size instead of stretching
			// them.
			Size newSize = ZoomHelper.roundScale(imgSize, maxScale);
			imagePane.Size = newSize;

			int cx = (int)(clientPanel.Width/2f - newSize.Width/2f);
			int cy = (int)(clientPanel.Height/2f - newSize.Height/2f);

			imagePane.Location = new Point(cx, cy);		
		}
		
		
		private void scaleRefresh() 
		{
			// The preview starts from the output image size and is then divided by 2 raised to the
			// slider value.
			Size size = ZoomHelper.roundScale(diagram.getSize(), scaleFactor);
			float scale = (float)(1/Math.Pow(2, scaleBar.Value));
			Size newSize = ZoomHelper.roundScale(size, scale);

			bool alreadyShown = false;

			// Each step raises the slider by TickFrequency and halves the preview again until its
			// longer side fits MAXIMUM_PIXEL. For example, a 20000x5000 diagram at slider 0 goes
			// to 10000 at 1 and 5000 at 2. Setting scaleBar.Value raises ValueChanged, which
			// unchecks autoscale and runs refreshPreview again. The steps stop at the slider's
			// maximum, where the preview may still be larger.
			while (Math.Max(newSize.Width, newSize.Height) > MAXIMUM_PIXEL && scaleBar.Value < scaleBar.Maximum)
			{
				scaleBar.Value = scaleBar.Value + scaleBar.TickFrequency;
				scale = (float)(1/Math.Pow(2, scaleBar.Value));
				newSize = ZoomHelper.roundScale(size, scale);
				alreadyShown = true;
			}

			if (alreadyShown)
			{
				int tmp = (int)Math.Pow(2, scaleBar.Value);
				scaleLabel.Text = OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("SaveToImageDialog.zoom1") + " (1:" + tmp + ")";
			}

			imagePane.Size = newSize;
			// Manual mode pins the pane to the top-left corner instead of centering it.
			imagePane.Location = new Point(10, 10);
		}
		

		private void refreshImage() 
		{
			try 
			{				
                Size imageSize = ZoomHelper.roundScale(diagram.getSize(), scaleFactor);
				
				cleanImageBuffer();
				// The bitmap adds 10 pixels to each dimension of the scaled diagram. Very large
				// sizes make the Bitmap constructor throw, and the catch below handles that.
				imageBuffer = new Bitmap(imageSize.Width+ 10, imageSize.Height+ 10);
				Graphics imageSurface = Graphics.FromImage(imageBuffer);
				PaintOptions po = new PaintOptions(scaleFactor, 1);

				// background color
				imageSurface.FillRectangle(new SolidBrush(Color.White), 0, 0, imageBuffer.Width, imageBuffer.Height);

				diagram.paint(imageSurface, po, null);
				// Refreshing the preview.
				imagePane.Invalidate();
				enableControls(true);
				// A successful render clears the flag, so the next failure shows its message
				// again.
				errorMessageShowed=false;
			}
			catch 
			{ 
				// The first failure shows a message, resets to scale 1 and renders again. If that
				// render also fails, the flag is already set, so it only disables controls and the
				// recursion ends.
				if (!errorMessageShowed)  
				{
					errorMessageShowed=true;

					// Scales above 1 get the message in errorStringR; scales of 1 or less get
					// errorStringI.
					if (scaleFactor>1)
					{
						MessageBox.Show(errorStringR);
					}
					else
					{
						MessageBox.Show(errorStringI);
					}

					enableControls(false);
					setImageAutoscale();
					refreshImage();
				}
				else
				{
					enableControls(false);
				}
			}
		}


		/// <summary>
		/// Fills the width and height boxes and the imageWidth and imageHeight fields from the
		/// current scaleFactor, so they stay in step.
		/// </summary>
		private void setReferenceRatioSize() 
		{
            // Prepare data for Scaling
            Size imageSize = ZoomHelper.roundScale(diagram.getSize(), scaleFactor);

			widthBox.Text = "" + imageSize.Width;
			heightBox.Text = "" + imageSize.Height;

			imageWidth = imageSize.Width;
			imageHeight = imageSize.Height;
		}

		/// <summary>
		/// The scale is derived from the width and the height follows from it. For a 400x300
		/// diagram, a width of 800 gives scale 2 and height 600. A width of 40000 gives 100, which
		/// is capped at 50, and the boxes are recomputed from the capped scale.
		/// </summary>
		private void scaleByWidth()
		{
			/// scale by width
			Size scaleSize = diagram.getSize();

			scaleFactor = (float)imageWidth/scaleSize.Width;

			if (scaleFactor>MAXIMUM_SCALE) 
			{
				scaleFactor =  MAXIMUM_SCALE;
				zoomBox.Text = "" + scaleFactor;

				setReferenceRatioSize();
			}
			else 
			{
				zoomBox.Text = "" + scaleFactor;
				// The cast truncates, so 301 * 1.5 = 451.5 becomes 451.
				imageHeight = (int)(scaleSize.Height * scaleFactor);
				heightBox.Text = "" + imageHeight;
			}
		}



		/// <summary>
		/// This mirrors scaleByWidth with the axes swapped: the scale comes from the height, and
		/// the width follows from it.
		/// </summary>
		private void scaleByHeight()
		{
			/// scale by height
			Size scaleSize = diagram.getSize();
			scaleFactor = (float)imageHeight/scaleSize.Height;

			if (scaleFactor>MAXIMUM_SCALE) 
			{
				scaleFactor =  MAXIMUM_SCALE;
				zoomBox.Text = "" + scaleFactor;

				setReferenceRatioSize();
			}
			else 
			{
				zoomBox.Text = "" + scaleFactor;
				imageWidth = (int)(scaleSize.Width * scaleFactor);
				widthBox.Text = "" + imageWidth;
			}
		}


		#endregion NEW METHODS

		#region Fields
		/// <summary>
		/// The scale ceiling, applied to zoomBox entries and to scales derived from width or
		/// height.
		/// </summary>
		private float MAXIMUM_SCALE = 50F;
		/// <summary>
		/// The output scale of the saved bitmap. It also chooses which error message a failure
		/// shows.
		/// </summary>
		private float scaleFactor = 1F;
		/// <summary>
		/// The last accepted width, put back in the box when an entry is rejected.
		/// </summary>
		private int imageWidth;
		private string errorStringR;
		private string errorStringI;
		/// <summary>
		/// Set after the first render failure so a second failure does not show another message or
		/// retry again.
		/// </summary>
		private bool errorMessageShowed;
		/// <summary>
		/// The form owns this bitmap. Each refreshImage replaces it, and it is what gets saved.
		/// </summary>
		private System.Drawing.Image imageBuffer;
		/// <summary>
		/// Set while setBigSize or setNormalSize change Size, so the Resize handler does not record
		/// those sizes as user choices.
		/// </summary>
		private bool updating;
		private Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram;
		#endregion Fields
		
		#region Constants
		/// <summary>
		/// The Resize handler updates this after user drags, so toggling back to the preview
		/// restores the user's size.
		/// </summary>
		private Size showPreviewSize = new Size(704, 528);
		private Size showSmallSize = new Size(408, 144);
		private Size minPreviewSize = new Size(504, 256);
		private Size minSmallSize = new Size(408, 144);
		private int imageHeight;
		private MyImagePane imagePane;
		/// <summary>
		/// The largest preview side allowed in manual mode before scaleRefresh moves the slider to
		/// a coarser step.
		/// </summary>
		private int MAXIMUM_PIXEL=9000;
		private FormWindowState oldFormState = FormWindowState.Normal;
		private string helpTopic = "Help.Topic.ExportToImageDialog";
		#endregion Constants


		#region Methods
		
		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveToImageDialog));
			this.cancelBt = new System.Windows.Forms.Button();
			this.helpBt = new System.Windows.Forms.Button();
			this.saveBt = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.clientPanel = new System.Windows.Forms.Panel();
			this.imagePane = new Elrevia.Together.DiagramExtensions.Export.File.MyImagePane();
			this.autoScaleCheck = new System.Windows.Forms.CheckBox();
			this.scaleLabel = new System.Windows.Forms.Label();
			this.scaleBar = new System.Windows.Forms.TrackBar();
			this.showPrBt = new System.Windows.Forms.Button();
			this.showPrBtImgList = new System.Windows.Forms.ImageList(this.components);
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.heightBox = new System.Windows.Forms.TextBox();
			this.widthBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.zoomBox = new System.Windows.Forms.TextBox();
			this.groupBox2.SuspendLayout();
			this.clientPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scaleBar)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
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
			// saveBt
			// 
			resources.ApplyResources(this.saveBt, "saveBt");
			this.saveBt.DialogResult = System.Windows.Forms.DialogResult.None;
			this.saveBt.Name = "saveBt";
			this.saveBt.Click += new System.EventHandler(this.saveBt_Click);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.clientPanel);
			this.groupBox2.Controls.Add(this.autoScaleCheck);
			this.groupBox2.Controls.Add(this.scaleLabel);
			this.groupBox2.Controls.Add(this.scaleBar);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// clientPanel
			// 
			resources.ApplyResources(this.clientPanel, "clientPanel");
			this.clientPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.clientPanel.Controls.Add(this.imagePane);
			this.clientPanel.Name = "clientPanel";
			// 
			// imagePane
			// 
			this.imagePane.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.imagePane, "imagePane");
			this.imagePane.Name = "imagePane";
			this.imagePane.LocationChanged += new System.EventHandler(this.myImagePane1_LocationChanged);
			this.imagePane.Paint += new System.Windows.Forms.PaintEventHandler(this.imagePane_Paint);
			this.imagePane.SizeChanged += new System.EventHandler(this.imagePane_SizeChanged);
			// 
			// autoScaleCheck
			// 
			resources.ApplyResources(this.autoScaleCheck, "autoScaleCheck");
			this.autoScaleCheck.Checked = true;
			this.autoScaleCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoScaleCheck.Name = "autoScaleCheck";
			this.autoScaleCheck.CheckedChanged += new System.EventHandler(this.scaleCheck_CheckedChanged);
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
			// showPrBt
			// 
			this.showPrBt.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.showPrBt, "showPrBt");
			this.showPrBt.ImageList = this.showPrBtImgList;
			this.showPrBt.Name = "showPrBt";
			this.showPrBt.UseVisualStyleBackColor = false;
			this.showPrBt.Click += new System.EventHandler(this.showPrBt_Click);
			// 
			// showPrBtImgList
			// 
			this.showPrBtImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("showPrBtImgList.ImageStream")));
			this.showPrBtImgList.Images.SetKeyName(0, "");
			this.showPrBtImgList.Images.SetKeyName(1, "");
			this.showPrBtImgList.Images.SetKeyName(2, "");
			this.showPrBtImgList.Images.SetKeyName(3, "");
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.heightBox);
			this.groupBox4.Controls.Add(this.widthBox);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.zoomBox);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// heightBox
			// 
			resources.ApplyResources(this.heightBox, "heightBox");
			this.heightBox.Name = "heightBox";
			this.heightBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.heightBox_KeyDown);
			// 
			// widthBox
			// 
			resources.ApplyResources(this.widthBox, "widthBox");
			this.widthBox.Name = "widthBox";
			this.widthBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.widthBox_KeyDown);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// zoomBox
			// 
			this.zoomBox.AcceptsReturn = true;
			resources.ApplyResources(this.zoomBox, "zoomBox");
			this.zoomBox.Name = "zoomBox";
			this.zoomBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.zoomBox_KeyDown);
			// 
			// SaveToImageDialog
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.cancelBt;
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.showPrBt);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.saveBt);
			this.Controls.Add(this.helpBt);
			this.Controls.Add(this.cancelBt);
			this.Controls.Add(this.groupBox3);
			this.MinimizeBox = false;
			this.Name = "SaveToImageDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Resize += new System.EventHandler(this.SaveToImageDialog_Resize);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.clientPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scaleBar)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent

		#region previewSetup
		/// <summary>
		/// The preview refresh runs after updating is cleared, so the panel already has its final
		/// size.
		/// </summary>
		private void setBigSize()
		{
			updating = true;
			groupBox2.Visible = true;
			MinimumSize = minPreviewSize;
			Size = showPreviewSize;
			showPrBt.ImageIndex = 3;
			updating = false;
			refreshPreview();
		}

		private void setNormalSize()
		{
			updating = true;
			groupBox2.Visible = false;
			MinimumSize = minSmallSize;
			Size = showSmallSize;
			showPrBt.ImageIndex = 2;
			updating = false;
		}

		/// <summary>
		/// Toggles between the two layouts. The visibility of groupBox2 is the only record of which
		/// layout is active.
		/// </summary>
		private void doPreferredSize()
		{
			if (isBigSize())
			{
				setNormalSize();
				return;
			}
			setBigSize();
		}

		private bool isBigSize()
		{
			return groupBox2.Visible;
		}
		#endregion previewSetup

		#region eventListeners
		private void SaveToImageDialog_Resize(object sender, System.EventArgs e)
		{
			if (updating) return;
			// An unchanged window state means the user dragged the border, so that size is
			// remembered for the current layout. A maximize or restore only refreshes the preview.
			if (WindowState == oldFormState) 
			{

				oldFormState = WindowState;
				if (isBigSize())
				{
					showPreviewSize = Size;
					refreshPreview();
				}
				else
					showSmallSize = Size;
				return;
			}
			oldFormState = WindowState;

			if (isBigSize())
				refreshPreview();
		}

		private void showPrBt_Click(object sender, System.EventArgs e)
		{
			doPreferredSize();
		}

		private void scaleBar_ValueChanged(object sender, System.EventArgs e)
		{
			// When the box was checked, unchecking it raises CheckedChanged, so refreshPreview
			// runs twice. The bitmap is not painted again.
			autoScaleCheck.Checked=false;
			refreshPreview(); // Only preview will change.
		}

		private void getHelp()
		{
			IIdeService ideInterface = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
			ideInterface.ShowHelpTopicFromKeyword(helpTopic);
		}

		/// <summary>
		/// F1 shows the same topic as the Help button. Setting Handled stops any further processing
		/// of the request.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			getHelp();
			hevent.Handled=true;
		}

		private void helpBt_Click(object sender, System.EventArgs e)
		{
			getHelp();
		}
    
		private void scaleCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			refreshPreview();
		}

		/// <summary>
		/// Only Return applies an entry. Other keys just edit the text.
		/// </summary>
		private void zoomBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return) { 
				return;
			}

			float newScale = getZoomValue();

			if (newScale > MAXIMUM_SCALE) 
			{
				newScale = MAXIMUM_SCALE;
				zoomBox.Text = "" + newScale;
			}

			if (newScale>0)
			{		
				scaleFactor = newScale;
				// Updating the width and height boxes before the refreshes keeps them matched with
				// the new scale. refreshImage then paints the output bitmap again.
				setReferenceRatioSize();

				refreshPreview();
				refreshImage();
			}			
		}


		/// <summary>
		/// A valid width sets the scale, the height follows from it, and then the preview and
		/// bitmap are rebuilt.
		/// </summary>
		private void widthBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return) 
				return;

			int newWidth = getWidthValue();

			if (newWidth>0)
			{
				imageWidth = newWidth;			

				scaleByWidth();
	
				refreshPreview();
				refreshImage();
			}
		}
		
		
		/// <summary>
		/// This mirrors widthBox_KeyDown, with the width derived from the height.
		/// </summary>
		private void heightBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return) 
				return;

			int newHeight = getHeightValue();

			if (newHeight>0)
			{
				imageHeight = newHeight;
				scaleByHeight();

				
				refreshPreview();
				refreshImage();
			}
		}

		/// <summary>
		/// The zoom box is read again, so text typed without pressing Return is still applied. The
		/// bitmap must be rebuilt before SaveAsDialog, because that method saves imageBuffer. The
		/// designer sets this button's DialogResult to None, so only a successful save closes the
		/// form.
		/// </summary>
		private void saveBt_Click(object sender, System.EventArgs e)
		{
			float newScale = getZoomValue();

			if (newScale>0) 
			{
				scaleFactor = newScale;
				setReferenceRatioSize();
				
				refreshPreview();
				refreshImage();

				/// SAVE HERE
				if (SaveAsDialog()) 
				{
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
					Close();
				}
			}
		}
		
		/// <summary>
		/// The full bitmap is drawn stretched into the pane, so the preview is a scaled copy of the
		/// output image.
		/// </summary>
		private void imagePane_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try 
			{
				if (imageBuffer!=null)
				{
					e.Graphics.DrawImage(imageBuffer, 0, 0, imagePane.Width, imagePane.Height);
				}
			}
			catch (Exception)
			{
				if (scaleFactor>1)
				{
					MessageBox.Show(errorStringR);
				}
				else
				{
					MessageBox.Show(errorStringI);
				}

				enableControls(false);
				setImageAutoscale();
				refreshImage();
			}
		}

		private void myImagePane1_LocationChanged(object sender, System.EventArgs e)
		{	
		}

		/// <summary>
		/// The stretched drawing depends on the pane size, so any size change needs a repaint.
		/// </summary>
		private void imagePane_SizeChanged(object sender, System.EventArgs e)
		{
			imagePane.Invalidate();
		}
		#endregion eventListeners
		#endregion Methods

	}

	#region inner classes
	/// <summary>
	/// A panel with user painting and optimized double buffering, so the stretched bitmap draws
	/// without flicker.
	/// </summary>
	internal class MyImagePane : System.Windows.Forms.Panel
	{
		public MyImagePane()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
	
	#endregion inner classes
}
