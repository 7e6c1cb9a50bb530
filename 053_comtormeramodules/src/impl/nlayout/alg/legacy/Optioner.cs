/*
 * Holds the numeric and boolean settings that the legacy layout code reads, starting from the
 * field defaults. The constructor fixes the link style, which sets bOrthogonalMode and the dummy
 * spacings. setLayoutQuality then reads bOrthogonalMode to choose phase arrays, iteration counts
 * and routing flags, so it relies on the constructor having run first. The other setters store
 * their arguments unchecked, except that setPrintGrid also turns paging on.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{
   sealed public class Optioner : com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions
   {
      /// <summary>
      /// Private codes for the constructor's linksType argument and for the layoutType and quality
      /// values that setLayoutQuality tests.
      /// </summary>
      private const int LINKS_STRAIGHT = 1, LINKS_ORTHOGONAL = 2;
      private const int LAYOUT_DIRECTED = 1, LAYOUT_UNDIRECTED = 2;
      private const int QUALITY_LOW = 1, QUALITY_MEDIUM = 2, QUALITY_HIGH = 3, QUALITY_VERYHIGH = 4;
      
      /// <summary>
      /// The constructor replaces this with its argument, so the -1 default is never seen through a
      /// constructed object.
      /// </summary>
      public int layoutType = - 1;
      public bool bOrthogonalMode = true,
         adjustComponents, addNearInjectionsOrders = true, addStrongOrders = true,
         incrementAfterAuto, optimizeBends = true, pagingFlag, separateNearInjections = true,
         smartLevels = true, stupidIcons, fineTuneLevels = true;
      /// <summary>
      /// nDummiesSpaceH and nDummySpaceH stay 0 until the constructor sets them, and the
      /// constructor sets startX and startY to pageMargin.
      /// </summary>
      public int nSpaceH = 20, nSpaceV = 40, nLinesSpace = 10, nRectanglesSpace = 10, nIconsSpace,
         nDummiesSpaceH, nDummySpaceH, nComponentsSpace = 20, nMinComponentsSpace = 10,
         rightBoundStep = 20, nOutermostSpacePercents = 20, selfConnectYLinkSize = 40,
         nInjectionChangeThreshold = 30, noIconsExt = 10, minExpandPipe = 40, minFirstSegLength = 10,
         mediumIconAdd = 20, levelsJustification = 4, pageWidth = 1000, pageHeight = 1400, pageMargin = 10, startX,
         startY, orientation = 1, semiautoNodeLayoutStep = 10,
         semiautoNodeLayoutMinLinkedDistance = 20, pointsCellSize = 300, linesCellSize = 300,
         rectanglesCellSize = 300, gRectanglesCellSize = 300, nXCoordsPhase1Iterations = 2,
         nXCoordsPhase2Iterations = 1, nInjectionsAssignerPasses = 1, routingFlags;
      /// <summary>
      /// These stay null until setLayoutQuality runs for layout type 1 or 2. Low, medium and high
      /// quality give arrays of 2, 5 and 10 entries, and in each case all three arrays have the
      /// same length.
      /// </summary>
      public bool[] BCMethodPhasesDirected, BCMethodPhasesHOrdering,
         BCMethodPhasesMixing;
      public int nIconsShiftStep = 5, userFocusX, userFocusY;
      /// <summary>
      /// False for a semi-automatic layout, which lays out only layoutNodes and layoutLinks.
      /// </summary>
      public bool layout = true;
      /// <summary>
      /// Nodes and links for a semi-automatic layout; nothing in this class fills them, and the
      /// getters return the stored references.
      /// </summary>
      public java.util.Vector layoutNodes, layoutLinks;

      public java.util.Vector getlayoutNodes()
      {
         return layoutNodes;
      }

      public java.util.Vector getlayoutLinks()
      {
         return layoutLinks;
      }
      public Optioner(int layoutType, int linksType)
      {
         // startX and startY copy pageMargin's value here, so a later change to pageMargin does
         // not move them; setStartOffset replaces them.
         startX = pageMargin;
         startY = pageMargin;
         this.layoutType = layoutType;
         layout = layoutType != com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions.SemiautomaticLayout;
         switch(linksType)
         {
            case LINKS_STRAIGHT: 
               bOrthogonalMode = false;
               // Straight links space dummies by nSpaceH, 20 by default, for both values.
               nDummiesSpaceH = nSpaceH;
               nDummySpaceH = nSpaceH; 
               break;
            case LINKS_ORTHOGONAL: 
               bOrthogonalMode = true;
               // Orthogonal links pack dummies at the line spacing, 10 by default, while a single
               // dummy gets nSpaceH / 2, also 10 with the defaults.
               nDummiesSpaceH = nLinesSpace;
               nDummySpaceH = nSpaceH / 2; 
               break;
            default: 
               // Any linksType other than 1 or 2 aborts construction.
               throw new java.lang.RuntimeException("OPTN001");
         }
      }

      /// <summary>
      /// Only layout types 1 and 2 are adjusted; for any other layoutType nothing changes and
      /// quality is not checked. Within those types an unknown quality throws before any field is
      /// assigned.
      /// </summary>
      public void  setLayoutQuality(int quality)
      {
         switch(layoutType)
         {
            case LAYOUT_DIRECTED: 
            case LAYOUT_UNDIRECTED: 
               switch(quality)
               {
                  case QUALITY_LOW: 
                     adjustComponents = false;
                     fineTuneLevels = false;
                     BCMethodPhasesDirected = new bool[]{true, false};
                     BCMethodPhasesHOrdering = new bool[]{false, false};
                     BCMethodPhasesMixing = new bool[]{false, false};
                     nXCoordsPhase1Iterations = 1;
                     nXCoordsPhase2Iterations = 0;
                     nInjectionsAssignerPasses = 1;
                     // In orthogonal mode, low quality also turns off addNearInjectionsOrders; the
                     // straight branch leaves it at its current value.
                     if(bOrthogonalMode)
                     {
                        routingFlags = 0xFFFFF;
                        addStrongOrders = false;
                        addNearInjectionsOrders = false;
                        optimizeBends = false;
                        stupidIcons = true;
                     }
			else
			{
                        routingFlags = 0xBF0FF;
                        addStrongOrders = false;
                        optimizeBends = false;
                        stupidIcons = true;
			}
                     break;
                  
                  case QUALITY_MEDIUM: 
                     adjustComponents = true;
                     fineTuneLevels = false;
                     BCMethodPhasesDirected = new bool[]{true, true, true, false, false};
                     BCMethodPhasesHOrdering = new bool[]{false, true, false, true, true};
                     BCMethodPhasesMixing = new bool[]{false, true, false, true, false};
                     nXCoordsPhase1Iterations = 1;
                     nXCoordsPhase2Iterations = 1;
                     nInjectionsAssignerPasses = 1;
                     if(bOrthogonalMode)
                     {
                        routingFlags = 0xFFFFF;
                        addStrongOrders = true;
                        addNearInjectionsOrders = true;
                        // separateNearInjections is set only in the orthogonal branches; straight
                        // links keep whatever value it already had.
                        separateNearInjections = true;
                        optimizeBends = false;
                        stupidIcons = true;
                     }
                else
                {
                        routingFlags = 0x20;
                        addStrongOrders = true;
                        optimizeBends = false;
                        stupidIcons = true;
                }
                     break;
                  
                  case QUALITY_HIGH: 
                  // High and very high share every setting here; very high differs only by
                  // incrementAfterAuto below, and only for directed layouts.
                  case QUALITY_VERYHIGH: 
                  
                     adjustComponents = true;
                     fineTuneLevels = true;
                     BCMethodPhasesDirected = new bool[]{true, true, true, true, true, false, false, false, false, false};
                     BCMethodPhasesHOrdering = new bool[]{true, true, true, true, false, true, true, true, true, true};
                     BCMethodPhasesMixing = new bool[]{false, true, true, true, false, false, true, true, false, false};
                     nXCoordsPhase1Iterations = 2;
                     nXCoordsPhase2Iterations = 2;
                     nInjectionsAssignerPasses = 2;
                     if(bOrthogonalMode)
                     {
                        routingFlags = 0xFFFFF;
                        addStrongOrders = true;
                        addNearInjectionsOrders = true;
                        separateNearInjections = true;
                        optimizeBends = true;
                        stupidIcons = false;
                     }
                else
                {
                        routingFlags = 0;
                        addStrongOrders = true;
                        optimizeBends = true;
                        stupidIcons = false;
                }
                     break;
                  
                  default: 
                     throw new java.lang.RuntimeException("OPTN002");
               
               }
               break;
            }
         
         // Nothing in this class sets incrementAfterAuto back to false, so it stays on even if a
         // later call picks a lower quality.
         if(layoutType == LAYOUT_DIRECTED && quality == QUALITY_VERYHIGH)
            incrementAfterAuto = true;
      }

      public void  setVerticalDirection(int direction)
      {
         orientation = direction;
      }
      
      public void  setNodeJustification(int just)
      {
         levelsJustification = just;
      }
      
      /// <summary>
      /// Paging.paginate throws unless this has been called, because pagingFlag is set only here.
      /// </summary>
      public void  setPrintGrid(int w, int h)
      {
         pagingFlag = true;
         pageWidth = w;
         pageHeight = h;
      }
      
      public void  setStartOffset(int x, int y)
      {
         startX = x;
         startY = y;
      }
      
      public void  setUserFocus(int x, int y)
      {
         userFocusX = x;
         userFocusY = y;
      }
   }
}
