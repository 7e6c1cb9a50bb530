/*
 * Prepares edges for icon placement and then hands them to IconsPlacer. doLayout first clears
 * every edge's group. Then, for each selected icon, it resets the icon's segment to -1. The first
 * time a selected icon is found on an ungrouped groupable edge, it also groups every edge that
 * shares that edge's group id.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.semiauto
{
   using System;
   using System.Collections;
   using com.tormera.modules.impl.nlayout.alg.legacy;
   using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
   
   sealed public class IconsLayouter : Object
   {
      private Optioner optioner;
      private LinesManager linesManager;
      private IconsPlacer iconsPlacer;
      private java.util.Vector edgesArray;
      public IconsLayouter(Optioner optioner, LinesManager linesManager, bool transponate)
      {
         edgesArray = null;
         this.optioner = optioner;
         this.linesManager = linesManager;
         this.iconsPlacer = new IconsPlacer(this.optioner, this.linesManager, transponate);
      }
      
      /// <summary>
      /// All groups are cleared before any are built, so groups from an earlier call never survive;
      /// the edges are kept so groupIcons can search them.
      /// </summary>
      public void  doLayout(java.util.Vector edgesArray)
      {
         this.edgesArray = edgesArray;
         for (int i = 0; i < this.edgesArray.size(); i++)
            ((Edge) this.edgesArray.elementAt(i)).myGroup = null;
         for (int i = 0; i < this.edgesArray.size(); i++)
         {
            Edge edge = (Edge) this.edgesArray.elementAt(i);
            for (int j = 0; j < edge.getIconCount(); j++)
            {
               Icon icon = edge.getIconAt(j);
               if (icon.isSelected())
               {
                  icon.setSegment(- 1);
                  if (edge.isGroupable() && edge.myGroup == null)
                     groupIcons(edge);
               }
            }
         }
         iconsPlacer.placeIcons(this.edgesArray);
      }

      /// <summary>
      /// Collects every edge with the same group id, groupable or not, into one EdgesGroup and
      /// points each edge's myGroup at it, so later selected icons on those edges skip regrouping.
      /// </summary>
      private void  groupIcons(Edge e)
      {
         int id = e.getGroupId();
         System.Collections.ArrayList ga = new System.Collections.ArrayList();
         for (int i = 0; i < this.edgesArray.size(); i++)
         {
            Edge ee = (Edge) this.edgesArray.elementAt(i);
            if (ee.getGroupId() == id)
               ga.Add(ee);
         }
         Edge[] group = new Edge[ga.Count];
         EdgesGroup egr = new EdgesGroup();
         egr.id = id;
         egr.myEdges = group;
         for (int i = 0; i < ga.Count; i++)
         {
            group[i] = (Edge) ga[i];
            group[i].myGroup = egr;
         }
      }
   }
}
