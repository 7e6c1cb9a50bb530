/*
 * Holds Paint delegates grouped by integer layer number. The SortedList keeps the keys in
 * ascending order, and layer 0 is created in the constructor and never removed. As a result,
 * getMinLevel is at most 0, getMaxLevel is at least 0, and their Count==0 branches are never
 * reached.
 */
using System.Collections;

namespace Elrevia.Together.DrawingSurface.Drawing
{
   internal class LayerSet : ILayerSet
   {
      private ArrayList paintsInLayer0 = new ArrayList();
      private SortedList layers = new SortedList();

      internal LayerSet()
      {
         this.layers.Add(0, this.paintsInLayer0);
      }

      public void put(Paint p)
      {
         this.paintsInLayer0.Add(p);
      }
      /// <summary>
      /// A layer's list is created the first time that layer is used; layer 0 always uses the list
      /// made in the constructor.
      /// </summary>
      public void put(Paint p, int layerNumber)
      {
         if (layerNumber == 0)
         {
            this.put(p);
            return;
         }
         ArrayList ls = this.layers[layerNumber] as ArrayList; 
         if (ls == null)
         {
            ls = new ArrayList();
            this.layers.Add(layerNumber, ls);
         }
         ls.Add(p);
      }

      
      public int getMinLevel()
      {
         if (this.layers.Count == 0)
            return 0;
         return (int)this.layers.GetKey(0); 
      }
      public int getMaxLevel()
      {
         if (this.layers.Count == 0)
            return 0;
         return (int)this.layers.GetKey(this.layers.Count - 1);
      }
      
      internal ICollection getLayers()
      {
         return this.layers.Keys;
      }

      /// <summary>
      /// Returns null for a layer with no entry; Drawing.paint only asks for keys taken from
      /// getLayers.
      /// </summary>
      internal ICollection getPaintsInLayer(int layerNo)
      {
         return layers[layerNo] as ICollection;
      }
   }
}
