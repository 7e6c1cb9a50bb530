/*
 * Collects diagram print settings from a designer configuration, writes them into a
 * PrintDocument's default page settings, and works out where the drawing area, page numbers,
 * header and footer fall on a page. A constructor picks the configuration (from the first diagram
 * of a scope, or from an entity's project, else the default), reads each present Print.* item into
 * the fields, then copies paper, margins and orientation into the document. Before drawing, a
 * caller runs startHelp with the printing Graphics. Only after that do Bounds, PageNumberPosition
 * and the header and footer positions hold measured values, and SettingsFailure say whether any
 * printable area is left. Header and footer texts are templates whose %-delimited tokens are
 * expanded on each request. The static size methods read a diagram's own options instead and need
 * no instance.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.Diagram.Basics.Util
{
  /// <summary>
  /// handles settings for printing diagram in PrintPreviewForm,PrintPreviewControl
  /// and in internal action.
  /// </summary>
  public class PrintOptionsHelper
  {
    private bool bPrintEmpty = false;
    private bool bFitToPage = false;
    private RectangleF boundsRect;
    private float captionHeight;
    private IDesignerConfig config;
    private float printZoom = 1.0f;
    private Font printFont = new Font("Microsoft Sans Serif", 9.75f);
    private bool printBorder = true;
    /// <summary>
    /// 1 means portrait and 2 landscape, the codes updateFromPageSettings writes and
    /// updatePageSettings reads.
    /// </summary>
    private int printOrientation = 1;
    /// <summary>
    /// 1-based index into TgPaperSize.ITEMS: the default 6 selects A4, and 1 selects CUSTOM, which
    /// takes its dimensions from the two fields below.
    /// </summary>
    private int printPaperSize = 6;
    /// <summary>
    /// Custom paper dimensions in inches, used only when the paper index selects the entry with an
    /// empty size.
    /// </summary>
    private float customPaperWidth = 8.4f;
    private float customPaperHeight = 11.88f;
    private bool printPageNrs = true;
    /// <summary>
    /// Alignment codes for getStringPositionX: 2 centers, 3 right-aligns, anything else keeps the
    /// left edge.
    /// </summary>
    private int pageNrsAlign = 1;
    private bool printHeading = true;
    /// <summary>
    /// Templates for MacroReplace; the text between percent signs is matched against token names
    /// without regard to case.
    /// </summary>
    private string heading = "%PROJECT%, %DiAgraM%";
    private int headingAlign = 1;
    private bool printCaption = true;
    private string caption = "Printed by %user% (%longdate%)";
    private int captionAlign = 1;
    private PrintDocument document;
    /// <summary>
    /// Margins are kept in inches, while PrintDocument stores hundredths of an inch, so every
    /// conversion multiplies or divides by 100.
    /// </summary>
    private float printMarginLeft = 1.0f;
    private float printMarginRight = 1.0f;
    private float printMarginTop = 1.0f;
    private float printMarginBottom = 1.0f;
    private bool compartmentPrintAsLine = true;
    private bool printShadows = true;
    /// <summary>
    /// Set by checkMargins and calcPrintRect when margins and text lines leave no printable area;
    /// read through SettingsFailure.
    /// </summary>
    private bool badSettings = false;
    /// <summary>
    /// Stays empty until calcPrintRect runs with page numbers enabled.
    /// </summary>
    private PointF pageNumberPos = PointF.Empty;
    private PointF captionPos = PointF.Empty;
    private PointF headingPos = PointF.Empty;

    // DPI

    /// <summary>
    /// dots per inch -- horizontal resolution
    /// </summary>
    public static float DPIX
    {
      get
      {
        // 72 is the unit of the TgPaperSize dimensions, so getPageSize divides those by it to get
        // inches.
        return 72.0f;
      }
    }

    /// <summary>
    /// dots per inch -- vertical resolution
    /// </summary>
    public static float DPIY
    {
      get
      {
        return 72.0f;
      }
    }

    // constructors

    /// <summary>
    /// View variant for Print Preview
    /// </summary>
    /// <param name="scope">0 - get options from a diagram, 1 - from a project</param>
    public PrintOptionsHelper(PrintDocument document, int scope)
    {
      this.document = document;
      // With scope 0 the first diagram's own config is used; any other scope uses its project's
      // config; without diagrams the default config applies.
      this.config = getConfig(scope);
      // setOptions fills the fields from config and must run before updatePageSettings, which
      // copies those fields into the document.
      setOptions();
      this.updatePageSettings();
    }

    /// <summary>
    /// ModelView variant
    /// </summary>
    /// <param name="entity">an entity with requested diagrams</param>
    public PrintOptionsHelper(PrintDocument document, Entity entity)
    {
      this.document = document;
      // A null entity, or one without a parent project, gets the default config.
      this.config = getConfig(entity);
      setOptions();
      this.updatePageSettings();
    }


    /// <summary>
    /// call before print operations
    /// </summary>
    public void startHelp(Graphics g)
    {
      // Drops any failure checkMargins left during construction, so afterwards SettingsFailure
      // reflects only the bounds check in calcPrintRect.
      this.badSettings = false;
      // Passing true keeps the margins as read from config or from updateFromPageSettings.
      this.calcPrintRect(g, true);
    }

    // levers for override default global settings before calling startHelp

    /// <summary>
    /// resets the margins to their defaults and calculates the print rectangle;
    /// forceOptions is not used.
    /// </summary>
    /// <param name="forceOptions">not used</param>
    public void startHelp(Graphics g, bool forceOptions)
    {
      this.badSettings = false;
      // Through initMargins this also reruns checkMargins, which may set the failure flag before
      // the bounds check does.
      this.calcPrintRect(g, false);
    }

    // medium for writing changed page settings

    public void updateFromPageSettings()
    {
      // Casting before dividing keeps the fraction: 75 hundredths become 0.75 inch rather than 0.
      this.printMarginLeft = ((float)document.DefaultPageSettings.Margins.Left) / 100;
      this.printMarginTop = ((float)document.DefaultPageSettings.Margins.Top) / 100;
      this.printMarginRight = ((float)document.DefaultPageSettings.Margins.Right) / 100;
      this.printMarginBottom = ((float)document.DefaultPageSettings.Margins.Bottom) / 100;
      // Only margins and orientation are read back; the paper index is left as configured and no
      // margin check is repeated.
      this.printOrientation = document.DefaultPageSettings.Landscape ? 2 : 1;
    }


    /// <summary>
    /// apply options to PrintDocument variable
    /// </summary>
    private void updatePageSettings()
    {
      // The index is 1-based, so the default 6 yields ITEMS[5], which is A4; an index outside 1 to
      // 12 makes the array access throw.
      TgPaperSize size = TgPaperSize.getPaperSize(printPaperSize);
      // Only CUSTOM has an empty size, so this branch builds the paper from the custom inches,
      // truncated to whole hundredths.
      if (size.Size.IsEmpty)
      {
        document.DefaultPageSettings.PaperSize =
          new PaperSize(size.Name, (int)(customPaperWidth * 100), (int)(customPaperHeight * 100));
      }
      else
      {
        // Standard sizes are in points; InchWidth and InchHeight convert them to hundredths of an
        // inch, so A4's 595 x 841 becomes 826 x 1168.
        document.DefaultPageSettings.PaperSize =
          new PaperSize(size.Name, size.InchWidth, size.InchHeight);
      }
      // Margins takes left, right, top and bottom in that order, each in hundredths of an inch.
      document.DefaultPageSettings.Margins =
        new Margins((int)(printMarginLeft * 100),
                    (int)(printMarginRight * 100),
                    (int)(printMarginTop * 100),
                    (int)(printMarginBottom * 100));

      // The paper keeps its portrait dimensions and orientation is expressed only by this flag;
      // any value other than 2 gives portrait.
      document.DefaultPageSettings.Landscape = (printOrientation == 2);
    }

    /// <summary>
    /// return the config of the entity's project or the default config
    /// </summary>
    static private IDesignerConfig getConfig(Entity entity)
    {
      if (entity == null)
      {
        return TogetherConfigManagerAccess.Instance.GetDefaultConfig();
      }

      IDesignerConfig config = null;
      // Walks up from the entity to the enclosing element of metaclass Project, whose $name
      // selects the project config.
      Element project = ModelSearchHelper.FindParentByMetaclass(entity, "Project");
      if (project != null)
      {
        config = TogetherConfigManagerAccess.Instance.GetConfigForProject(
                   project.getPropertyValue("$name"));
      }
      else
      {
        config = TogetherConfigManagerAccess.Instance.GetDefaultConfig();
      }
      return config;
    }

    /// <summary>
    /// return the config of the first diagram or of its project, or the default config
    /// </summary>
    /// <param name="scope">0 - diagram, 1 - project</param>
    static private IDesignerConfig getConfig(int scope)
    {
      // Only the first returned diagram decides the config, even when the scope yields several.
      IDiagramDrawing[] dds = DiagramDrawingManagerAccess.Manager.getDiagrams(scope);
      if (dds == null || dds.Length == 0)
      {
        return TogetherConfigManagerAccess.Instance.GetDefaultConfig();
      }
      else
      {
        IDiagramDrawing dd = dds[0];
        IDesignerConfig diagramConfig = null;

        // Any scope value other than 0 takes the project branch.
        if (scope == 0)
        {
          // individual diagram preferences
          diagramConfig = TogetherConfigManagerAccess.Instance.GetConfigForDiagram(
                            dd.DiagramReference.getUniqueName().getUin());
        }
        else
        {
          // custom project settings
          Element projectEl = ModelSearchHelper.FindParentByMetaclass(
                                dd.DiagramReference, "Project");
          if (projectEl != null)
          {
            diagramConfig = TogetherConfigManagerAccess.Instance.GetConfigForProject(
                              projectEl.getPropertyValue("$name"));
          }
          else
          {
            diagramConfig = TogetherConfigManagerAccess.Instance.GetDefaultConfig();
          }
        }

        return diagramConfig;
      }
    }

    /// <summary>
    /// set up all options held by this class
    /// </summary>
    private void setOptions()
    {
      IDesignerConfigItem item;

      // Each item is optional, and a null item leaves the field's default in place. Values are
      // unboxed directly, so an item of another type throws InvalidCastException; only the font is
      // type-checked first.
      item = config.Items["Print.EmptyPages"];
      if (item != null)
      {
        bPrintEmpty = (bool)item.Value;
      }

      item = this.config.Items["Print.FitToPage"];
      if (item != null)
      {
        bFitToPage = (bool)item.Value;
      }

      item = this.config.Items["Print.Zoom"];
      if (item != null)
      {
        printZoom = (float)item.Value;
      }

      item = this.config.Items["Print.Font"];
      if ((item != null) && (item.Value is Font))
      {
        printFont = (Font)item.Value;
      }

      item = this.config.Items["Print.PrintBorder"];
      if (item != null)
      {
        printBorder = (bool)item.Value;
      }

      item = this.config.Items["Print.Orientation"];
      if (item != null)
      {
        printOrientation = (int)item.Value;
      }

      item = this.config.Items["Print.PaperSize"];
      if (item != null)
      {
        printPaperSize = (int)item.Value;
      }

      item = this.config.Items["Print.CustomWidth"];
      // Custom dimensions must be positive to be taken; zero or a negative value keeps the
      // previous one.
      if ((item != null) && (((float)item.Value) > 0))
      {
        customPaperWidth = (float)item.Value;
      }

      item = this.config.Items["Print.CustomHeight"];
      if ((item != null) && (((float)item.Value>0)) )
      {
        customPaperHeight = (float)item.Value;
      }
      
      item = this.config.Items["Print.PrintPageNumbers"];
      if (item != null)
      {
        printPageNrs = (bool)item.Value;
      }
      item = this.config.Items["Print.PageNumbersAlign"];
      if (item != null)
      {
        pageNrsAlign = (int)item.Value;
      }

      item = this.config.Items["Print.PrintHeader"];
      if (item != null)
      {
        printHeading = (bool)item.Value;
      }

      item = this.config.Items["Print.Header"];
      if (item != null)
      {
        heading = item.Value as string;
      }

      item = this.config.Items["Print.HeaderAlign"];
      if (item != null)
      {
        headingAlign = (int)item.Value;
      }

      item = this.config.Items["Print.PrintFooter"];
      if (item != null)
      {
        printCaption = (bool)item.Value;
      }

      item = this.config.Items["Print.Footer"];
      if (item != null)
      {
        caption = item.Value as string;
      }

      item = this.config.Items["Print.FooterAlign"];
      if (item != null)
      {
        captionAlign = (int)item.Value;
      }

      item = this.config.Items["Print.MarginLeft"];
      // Margins accept zero but not negative values.
      if ((item != null) && (((float)item.Value) >= 0))
      {
        printMarginLeft = (float)item.Value;
      }

      item = this.config.Items["Print.MarginRight"];
      if ((item != null) && (((float)item.Value) >= 0) )
      {
        printMarginRight = (float)item.Value;
      }

      item = this.config.Items["Print.MarginTop"];
      if ((item != null) && (((float)item.Value) >= 0))
      {
        printMarginTop = (float)item.Value;
      }

      item = this.config.Items["Print.MarginBottom"];
      if ((item != null) && (((float)item.Value) >= 0))
      {
        printMarginBottom = (float)item.Value;
      }

      // Placed here because it needs the font, the page-number, header and footer flags and all
      // four margins, each read above.
      this.checkMargins();

      item = this.config.Items["Print.CompartmentAsLine"];
      if (item != null)
      {
        compartmentPrintAsLine = (bool)item.Value;
      }

      item = this.config.Items["Print.Shadows"];
      if (item != null)
      {
        printShadows = (bool)item.Value;
      }
    }

    /// <summary>
    /// sets the failure flag to true if the margins do not fit the paper
    /// </summary>
    private void checkMargins()
    {
      badSettings = false;
      float width = printMarginLeft + printMarginRight;
      float height = printMarginBottom + printMarginTop;
      // GetHeight at a resolution of 1 dot per inch yields the font's line spacing in inches, the
      // same unit as the margins.
      float texth = printFont.GetHeight(1.0f); // 1.0f - a coef to inch
      if (PrintNumbers)
      {
        // Page numbers reserve two text lines in this check; header and footer reserve one each.
        height += (texth * 2);
      }
      if (PrintHeader)
      {
        height += texth;
      }
      if (PrintFooter)
      {
        height += texth;
      }
      // Paper dimensions are stored in hundredths of an inch, so A4's 826 x 1168 compares as 8.26
      // x 11.68 inches, and 1-inch margins leave plenty of room.
      if ((this.document.DefaultPageSettings.PaperSize.Width / 100.0f < width) ||
          (this.document.DefaultPageSettings.PaperSize.Height / 100.0f < height))
      {
        badSettings = true;
      }
    }

    /// <summary>
    /// init margin country
    /// </summary>
    public void initMargins()
    {
      this.printMarginLeft = 1.0f;
      this.printMarginTop = 1.0f;
      this.printMarginRight = 1.0f;
      this.printMarginBottom = 1.0f;
      // Rechecking right after the reset makes the failure flag match these defaults.
      checkMargins();
    }

    /// <summary>
    /// acts for all actions -- calc its print drawing rect
    /// </summary>
    /// <param name="g">draw graphics</param>
    /// <param name="forceSets">false -- reset the margins to their defaults first</param>
    private void calcPrintRect(Graphics g, bool forceSets)
    {
      if (!forceSets)
        initMargins();

      //prepare min print rectangle
      if (printOrientation == 1)
      {
        // Paper hundredths of an inch become Graphics units, so letter's 850 hundredths at 100 DPI
        // give a width of 850. Orientation 1 keeps the portrait dimensions; any other value swaps
        // them.
        this.boundsRect = new RectangleF(
          0,
          0,
          document.DefaultPageSettings.PaperSize.Width / 100.0f * g.DpiX,
          document.DefaultPageSettings.PaperSize.Height / 100.0f * g.DpiY);
      }
      else
      {
        this.boundsRect = new RectangleF(
          0,
          0,
          document.DefaultPageSettings.PaperSize.Height / 100.0f * g.DpiX,
          document.DefaultPageSettings.PaperSize.Width / 100.0f * g.DpiY);
      }
      // With 100 DPI and 1-inch margins, a letter page of 850 x 1100 becomes X 100, Y 100 with a
      // size of 650 x 900.
      boundsRect.X += this.printMarginLeft * g.DpiX;
      boundsRect.Width -= (this.printMarginLeft + this.printMarginRight) * g.DpiX;
      boundsRect.Y += this.printMarginTop * g.DpiY;
      boundsRect.Height -= (this.printMarginTop + this.printMarginBottom) * g.DpiY;

      //count caption height
      captionHeight = g.MeasureString("1234567890ABCDEF", printFont).Height;

      //get subtractions by activating print params
      if (PrintNumbers)
      {
        // Each enabled line takes one captionHeight, measured from a fixed sample string rather
        // than the real text. Page numbers take the top line: Y moves down one line and the number
        // is placed in the slot just vacated, with its width measured from the sample "9.99".
        this.boundsRect.Y += captionHeight;
        this.boundsRect.Height -= captionHeight;
        pageNumberPos = new PointF(
          getStringPositionX(g, "9.99", boundsRect, this.pageNrsAlign),
          this.boundsRect.Y - this.captionHeight);
      }
      if (PrintHeader)
      {
        // The header is reserved after the page numbers, so its slot (Y minus one line, as
        // getHeaderPosition computes) lies directly below the page-number line; swapping these
        // blocks swaps the two lines.
        this.boundsRect.Y += captionHeight;
        this.boundsRect.Height -= captionHeight;
      }
      if (PrintFooter)
      {
        // The footer only takes height from the bottom; getFooterPosition places its text at
        // Bounds.Bottom, inside that freed slot.
        this.boundsRect.Height -= captionHeight;
      }

      // No positive width or height means the margins and text lines use up the whole page.
      if ((boundsRect.X < 0) || (boundsRect.Y < 0) ||
          (boundsRect.Width <= 0) || (boundsRect.Height <= 0))
      {
        badSettings = true;
      }
    }

    /// <summary>
    /// replaces atomic words in text to an appropriate text
    /// </summary>
    /// <returns>input text with words replaced</returns>
    private string MacroReplace(string text, Entity entity)
    {
      // The template is split at every percent sign and each piece is compared, upper-cased, with
      // the token names, so the template's percent signs are dropped. For "Printed by %user%
      // (%longdate%)" the pieces are "Printed by ", "user", " (", "longdate" and ")", and the
      // second and fourth are replaced. A piece equal to a token is replaced even when no percent
      // signs surrounded it, so "Date%x" expands Date.
      StringBuilder builder = new StringBuilder();
      string[] statics = text.Split(new char[] { '%' });

      for (int i = 0; i < statics.Length; i++)
      {
        switch (statics[i].ToUpper())
        {
          case "TIME":
            builder.Append(DateTime.Now.ToShortTimeString());
            break;
          case "LONGTIME":
            builder.Append(DateTime.Now.ToLongTimeString());
            break;
          case "DATE":
            builder.Append(DateTime.Today.ToShortDateString());
            break;
          case "LONGDATE":
            builder.Append(DateTime.Today.ToLongDateString());
            break;
          case "PROJECT":
          {
            if (entity == null)
            {
              // Without an entity, PROJECT and NAME add nothing; continue moves on to the next
              // piece.
              continue;
            }
            Element project = ModelSearchHelper.FindParentByMetaclass(entity, "Project");
            // Nothing is appended if the entity has no parent project.
            if (project != null)
              builder.Append(project.getPropertyValue("$name"));
          }
            break;
          case "NAME":
          {
            if (entity == null)
            {
              continue;
            }
            // NAME expands to the entity's own $name.
            builder.Append(entity.getPropertyValue("$name"));
          }
            break;
          case "USER":
            builder.Append(SystemInformation.UserName);
            break;
          case "COMP":
            builder.Append(SystemInformation.ComputerName);
            break;
          default:
            builder.Append(statics[i]);
            break;
        }
      }

      return builder.ToString();
    }

    /// <summary>
    /// replaces atomic words in text to an appropriate text
    /// </summary>
    /// <returns>input text with words replaced</returns>
    private string MacroReplace(string text, IDiagramDrawing dd)
    {
      // Uses the same splitting as the Entity overload, but PROJECT and DIAGRAM come from the
      // drawing's diagram reference and there is no NAME token. dd is dereferenced only for those
      // two tokens, so it must be non-null when the text contains them.
      StringBuilder builder = new StringBuilder();
      string[] statics = text.Split(new char[] { '%' });

      for (int i = 0; i < statics.Length; i++)
      {
        switch (statics[i].ToUpper())
        {
          case "TIME":
            builder.Append(DateTime.Now.ToShortTimeString());
            break;
          case "LONGTIME":
            builder.Append(DateTime.Now.ToLongTimeString());
            break;
          case "DATE":
            builder.Append(DateTime.Today.ToShortDateString());
            break;
          case "LONGDATE":
            builder.Append(DateTime.Today.ToLongDateString());
            break;
          case "PROJECT":
          {
            Element project = ModelSearchHelper.FindParentByMetaclass(dd.DiagramReference, "Project");
            if (project != null)
              builder.Append(project.getPropertyValue("$name"));
          }
            break;
          case "DIAGRAM":
            builder.Append(dd.DiagramReference.getPropertyValue("$name"));
            break;
          case "USER":
            builder.Append(SystemInformation.UserName);
            break;
          case "COMP":
            builder.Append(SystemInformation.ComputerName);
            break;
          default:
            builder.Append(statics[i]);
            break;
        }
      }
      return builder.ToString();
    }

    /// <summary>
    /// find out where the print stirng begins
    /// </summary>
    /// <param name="g">graphics which is used for printing</param>
    /// <param name="text">string to be printed</param>
    /// <param name="layout">rectangle of a line slot</param>
    /// <param name="alignment">0,1 - left, 2 - center, 3 right</param>
    private float getStringPositionX(Graphics g, String text, RectangleF layout, int alignment)
    {
      // Codes 0 and 1 and any unknown code keep the slot's left edge.
      float xPos = layout.X;
      switch (alignment)
      {
        case 2:
          float stringWidth = g.MeasureString(text, this.PrintFont).Width;
          // For a slot at X 100 that is 650 wide and a text 50 wide, centering gives 100 + 325 -
          // 25 = 400, and right alignment gives 750 - 50 = 700.
          xPos = layout.X + (layout.Width / 2) - (stringWidth / 2);
          break;
        case 3:
          float rStringWidth = g.MeasureString(text, this.PrintFont).Width;
          xPos = layout.Right - rStringWidth;
          break;
        default:
          /*case 0, 1*/// don't change init value
          break;
      }
      return xPos;
    }

    /// <summary>
    /// Expands s with no entity, so PROJECT and NAME vanish. The result is meaningful only after
    /// startHelp, since Bounds and the line height are zero until then.
    /// </summary>
    public PointF getHeaderPosition(Graphics g, String s)
    {
      return new PointF(
        this.getStringPositionX(g, this.MacroReplace(s, (Entity)null), this.boundsRect, this.headingAlign),
        this.boundsRect.Y - this.captionHeight);
    }

    /// <summary>
    /// Measures the same expanded text getHeader returns, so the x position fits what is actually
    /// drawn.
    /// </summary>
    public PointF getHeaderPosition(Graphics g, Entity entity)
    {
      return new PointF(
        this.getStringPositionX(g, this.getHeader(entity), this.boundsRect, this.headingAlign),
        this.boundsRect.Y - this.captionHeight);
    }

    public PointF getHeaderPosition(Graphics g, IDiagramDrawing ds)
    {
      return new PointF(
        this.getStringPositionX(g, this.getHeader(ds), this.boundsRect, this.headingAlign),
        this.boundsRect.Y - this.captionHeight);
    }

    /// <summary>
    /// Expansion runs on each call, so time and date tokens show the moment of that call.
    /// </summary>
    public string getHeader(Entity entity)
    {
      return this.MacroReplace(this.heading, entity);
    }

    public string getHeader(IDiagramDrawing ds)
    {
      return this.MacroReplace(this.heading, ds);
    }

    /// <summary>
    /// The y value is Bounds.Bottom, the top of the line slot calcPrintRect took from the bottom
    /// when footers are enabled.
    /// </summary>
    public PointF getFooterPosition(Graphics g, String s)
    {
      return new PointF(
        this.getStringPositionX(g, this.MacroReplace(s, (Entity)null), this.boundsRect, this.captionAlign),
        this.boundsRect.Bottom);
    }

    public PointF getFooterPosition(Graphics g, Entity entity)
    {
      return new PointF(
        this.getStringPositionX(g, this.getFooter(entity), this.boundsRect, this.captionAlign),
        this.boundsRect.Bottom);
    }

    public PointF getFooterPosition(Graphics g, IDiagramDrawing ds)
    {
      return new PointF(
        this.getStringPositionX(g, this.getFooter(ds), this.boundsRect, this.captionAlign),
        this.boundsRect.Bottom);
    }

    public string getFooter(Entity entity)
    {
      return this.MacroReplace(this.caption, entity);
    }

    public string getFooter(IDiagramDrawing ds)
    {
      return this.MacroReplace(this.caption, ds);
    }

    /// <summary>
    /// calculates page size out of diagram options in pixel size with respect to margins
    /// </summary>
    static public SizeF getPageSizeInPixels(IDiagramDrawing ds, IDrawingGraphics g)
    {
      // Inches left after margins and text lines, multiplied by the Graphics resolution to give
      // device pixels.
      SizeF size = getPageSize(ds, g);
      return new SizeF(size.Width * g.DpiX, size.Height * g.DpiY);
    }

    /// <summary>
    /// calculates sum of margins out of diagram options in pixel size
    /// </summary>
    static public SizeF getMarginSizeInPixels(IDiagramDrawing ds, IDrawingGraphics g)
    {
      SizeF size = getMarginsSize(ds, g);
      return new SizeF(size.Width * g.DpiX, size.Height * g.DpiY);
    }

    /// <summary>
    /// calculates size out of diagram options in inch size with respect to margins
    /// </summary>
    static public SizeF getPageSize(IDiagramDrawing ds, IDrawingGraphics g)
    {
      // These defaults match the instance fields: index 6 is A4 and the custom size is 8.4 x 11.88
      // inches.
      int paperSizeIdx = 6;
      float paperWidth = 8.4f;
      float paperHeight = 11.88f;
      PrintOrientation orientation = PrintOrientation.Portrait;

      Object opt = ds.getOption("Print.PaperSize");
      if (opt != null)
        paperSizeIdx = (int)opt;
      opt = ds.getOption("Print.CustomWidth");
      if ((opt != null) && (((float)opt)>0))
        paperWidth = (float)opt;
      opt = ds.getOption("Print.CustomHeight");
      if ((opt != null) && (((float)opt) > 0))
        paperHeight = (float)opt;

      opt = ds.getOption("Print.Orientation");
      // Only 1 and 2 are accepted; any other number keeps portrait.
      if ((opt != null) && (((int)opt) > 0) && (((int)opt) <= 2))
        orientation = (PrintOrientation)opt;

      SizeF paperSize = System.Drawing.SizeF.Empty;
      TgPaperSize tgSize = TgPaperSize.getPaperSize(paperSizeIdx);
      if (tgSize.Size.IsEmpty)
      {
        if (PrintOrientation.Landscape == orientation)
        {
          paperSize = new System.Drawing.SizeF(paperHeight, paperWidth);
        }
        else
        {
          paperSize = new System.Drawing.SizeF(paperWidth, paperHeight);
        }
      }
      else
      {
        if (PrintOrientation.Landscape == orientation)
        {
          // Standard sizes are in points, so dividing by 72 gives inches, for A4 in portrait about
          // 8.26 x 11.68; landscape swaps the two.
          paperSize = new SizeF((tgSize.Height / DPIX), (tgSize.Width / DPIY));
        }
        else
        {
          paperSize = new SizeF((tgSize.Width / DPIX), (tgSize.Height / DPIY));
        }
      }
      // The returned size has the summed margins and text lines removed.
      return getPageMarginsSize(ds, paperSize, g);
    }

    /// <summary>
    /// gives the sum of margins from diagram options in inch size
    /// </summary>
    static private SizeF getMarginsSize(IDiagramDrawing ds, IDrawingGraphics g)
    {
      // Reads the diagram's own options rather than an instance config; the defaults match the
      // instance field defaults.
      Font bigPrintFont = new Font("Microsoft Sans Serif", 9.75f);
      bool printPageNumbers = true;
      bool printHeader = true;
      bool printFooter = true;
      float printMarginLeft = 1.0f;
      float printMarginRight = 1.0f;
      float printMarginTop = 1.0f;
      float printMarginBottom = 1.0f;
      Object opt = ds.getOption("Print.Font");
      if (opt != null)
      {
        bigPrintFont = (Font)opt;
      }
      opt = ds.getOption("Print.PrintPageNumbers");
      if (opt != null)
      {
        printPageNumbers = (bool)opt;
      }
      opt = ds.getOption("Print.PrintHeader");
      if (opt != null)
      {
        printHeader = (bool)opt;
      }
      opt = ds.getOption("Print.PrintFooter");
      if (opt != null)
      {
        printFooter = (bool)opt;
      }
      opt = ds.getOption("Print.MarginLeft");
      if ((opt != null) && (((float)opt) >= 0))
      {
        printMarginLeft = (float)opt;
      }
      opt = ds.getOption("Print.MarginRight");
      if ((opt != null) && (((float)opt) >= 0))
      {
        printMarginRight = (float)opt;
      }
      opt = ds.getOption("Print.MarginTop");
      if ((opt != null) && (((float)opt) >= 0))
      {
        printMarginTop = (float)opt;
      }
      opt = ds.getOption("Print.MarginBottom");
      if ((opt != null) && (((float)opt) >= 0))
      {
        printMarginBottom = (float)opt;
      }

      float width = printMarginLeft + printMarginRight;
      float height = printMarginTop + printMarginBottom;
      // One measured text line, divided by the vertical resolution to get inches. Each enabled
      // page-number, header or footer line adds one, so 1-inch margins with three 0.2-inch lines
      // give 2 x 2.6 inches.
      float texth = g.MeasureString("0123456789", bigPrintFont).Height / g.DpiY;
      if (printPageNumbers)
      {
        height += texth;
      }
      if (printHeader)
      {
        height += texth;
      }
      if (printFooter)
      {
        height += texth;
      }
      return new SizeF(width, height);
    }

    /// <summary>
    /// some change for syntax sugar
    /// </summary>
    /// <returns>clear page minus margins size in inch size</returns>
    static private SizeF getPageMarginsSize(IDiagramDrawing ds, SizeF size, IDrawingGraphics g)
    {
      // SizeF is a struct, so size is a copy and the caller's value is unchanged. A4 portrait at
      // 8.26 x 11.68 minus 2 x 2.6 leaves 6.26 x 9.08 inches.
      SizeF margins = getMarginsSize(ds, g);
      size.Width -= margins.Width;
      size.Height -= margins.Height;
      return size;
    }

    /// <summary>
    /// Reflects the last run of checkMargins or calcPrintRect; read it after startHelp.
    /// </summary>
    public bool SettingsFailure
    {
      get
      {
        return badSettings;
      }
    }

    public bool PrintHeader
    {
      get
      {
        return printHeading;
      }
    }

    public bool PrintFooter
    {
      get
      {
        return printCaption;
      }
    }

    public bool PrintBorder
    {
      get
      {
        return printBorder;
      }
    }

    public bool PrintNumbers
    {
      get
      {
        return printPageNrs;
      }
    }

    public bool PrintEmpty
    {
      get
      {
        return bPrintEmpty;
      }
    }

    /// <summary>
    /// Either the configured font or the built-in 9.75-point default; checkMargins and every text
    /// measurement here use it.
    /// </summary>
    public Font PrintFont
    {
      get
      {
        return printFont;
      }
    }

    public bool FitToPage
    {
      get
      {
        return bFitToPage;
      }
    }

    /// <summary>
    /// Defaults to 1.0 when Print.Zoom is absent.
    /// </summary>
    public float Zoom
    {
      get
      {
        return printZoom;
      }
    }

    /// <returns>page number position</returns>
    public PointF PageNumberPosition
    {
      get
      {
        return this.pageNumberPos;
      }
    }

    public bool CompartmentAsLine
    {
      get
      {
        return this.compartmentPrintAsLine;
      }
    }

    public bool PrintShadows
    {
      get
      {
        return this.printShadows;
      }
    }
    /// <summary>
    /// Printable area in the Graphics units of the last startHelp call, after margins and the
    /// page-number, header and footer slots; all zero until then.
    /// </summary>
    public RectangleF Bounds
    {
      get
      {
        return this.boundsRect;
      }
    }
  }
}
