/*
 * Builds and holds the descriptor set for the Sugiyama layout options. The constructor asks the
 * layout framework's property descriptor factory for three select descriptors, one double
 * descriptor and two int descriptors. It sets each one's description and public-name keys, its
 * values or range and its default, then stores it in a map keyed by the descriptor's own name.
 * Callers list the descriptors or look one up by name, and both paths rebuild the map first if it
 * is null. ToString dumps the map as text for debugging.
 */
using System;
using System.Collections;
using System.Text;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using IO = System.IO;
using System.Drawing.Drawing2D;
using java.lang;
using java.util;
using java.io;
using com.tormera.modules.nlayout.adjustment;

namespace com.tormera.modules.impl.nlayout.alg.old
{
	public class SugiyamaOptionsContainer
	{
		/// <summary>
		/// Maps each descriptor name to its descriptor; only initSrategis fills it.
		/// </summary>
		private java.util.HashMap sm;
		
		public SugiyamaOptionsContainer()
		{
			sm = null;
		    initSrategis();
		}
		
		/// <summary>
		/// Reuses and clears an existing map rather than allocating a new one, then registers all
		/// six descriptors again; a repeated name would overwrite the earlier entry.
		/// </summary>
		private void  initSrategis()
		{
			if (sm == null)
			{
				sm = new java.util.HashMap();
			}
			else
			{
				sm.clear();
			}
			// LayoutAccess must already hold a factory manager when this runs, because every
			// descriptor comes from its factory.
			com.tormera.modules.nlayout.adjustment.PropertyDescriptorFactory propertyDescriptorFactory = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getPropertyDescriptorFactory();
			SelectPropertyDescriptor sheet;

			sheet = propertyDescriptorFactory.createSelectPropertyDescriptor("option.justification");
			sheet.setDescription("option.justification.description");
			sheet.setPublicName("option.justification.publicname");
			java.util.ArrayList v = new java.util.ArrayList(3);
			v.add("Top");
			v.add("Center");
			v.add("Bottom");
			sheet.setValues(v);
			// Index 1 of Top, Center, Bottom makes Center the default.
			sheet.setDefaultValueIndex(1);
			sm.put(sheet.getName(), sheet);
			
			sheet = propertyDescriptorFactory.createSelectPropertyDescriptor("option.inheritance");
			sheet.setDescription("option.inheritance.description");
			sheet.setPublicName("option.inheritance.publicname");
			v = new java.util.ArrayList();
			v.add("Vertical");
			v.add("Horizontal");
			sheet.setValues(v);
			// Index 0 makes Vertical the default.
			sheet.setDefaultValueIndex(0);
			sm.put(sheet.getName(), sheet);

			sheet = propertyDescriptorFactory.createSelectPropertyDescriptor("option.layout.sugiyama.layerOrderingHeuristics");
			sheet.setDescription("option.layout.sugiyama.layerOrderingHeuristics.description");
			sheet.setPublicName("option.layout.sugiyama.layerOrderingHeuristics.publicname");
			v = new java.util.ArrayList();
			v.add("Barycenter");
			v.add("Median");
			v.add("Hybrid");
			sheet.setValues(v);
			// Index 0 makes Barycenter the default.
			sheet.setDefaultValueIndex(0);
			sm.put(sheet.getName(), sheet);

			DoublePropertyDescriptor dsheet;

			dsheet = propertyDescriptorFactory.createDoublePropertyDescriptor("option.layout.sugiyama.hybridProportionParameter");
			dsheet.setDescription("option.layout.sugiyama.hybridProportionParameter.description");
			dsheet.setPublicName("option.layout.sugiyama.hybridProportionParameter.publicname");
			// The hybrid proportion is limited to the range 0.0 to 1.0, with a default of 0.7.
			dsheet.setMaxValue(1.0);
			dsheet.setMinValue(0.0);
			dsheet.setDefaultValue(0.7);
			sm.put(dsheet.getName(), dsheet);

			IntPropertyDescriptor isheet;

			isheet = propertyDescriptorFactory.createIntPropertyDescriptor("option.layout.sugiyama.minVerticalDistance");
			isheet.setDescription("option.layout.sugiyama.minVerticalDistance.description");
			isheet.setPublicName("option.layout.sugiyama.minVerticalDistance.publicname");
			// Both distance options allow 20 to 1000, with a default of 60.
			isheet.setMaxValue(1000);
			isheet.setMinValue(20);
			isheet.setDefaultValue(60);
			sm.put(isheet.getName(), isheet);

			isheet = propertyDescriptorFactory.createIntPropertyDescriptor("option.layout.sugiyama.minHorizontalDistance");
			isheet.setDescription("option.layout.sugiyama.minHorizontalDistance.description");
			isheet.setPublicName("option.layout.sugiyama.minHorizontalDistance.publicname");
			isheet.setMaxValue(1000);
			isheet.setMinValue(20);
			isheet.setDefaultValue(60);
			sm.put(isheet.getName(), isheet);
		}
		
		public virtual java.util.Iterator getPropertyDescriptors()
		{
			if (sm == null)
			{
				initSrategis();
			}
			
			// Iteration follows HashMap order, not the order of registration.
			return sm.values().iterator();
		}
		
		public virtual PropertyDescriptor getPropertyDescriptor(System.String propertyName)
		{
			if (sm == null)
			{
				initSrategis();
			}
			// Returns null for a name that was never registered.
			return (PropertyDescriptor) sm.get(propertyName);
		}
		
		public override System.String ToString()
		{
			System.Text.StringBuilder val = new System.Text.StringBuilder("sugiyama options:");
			if (sm == null)
			{
				val.Append("null");
			}
			else 
			{
				val.Append('\n');

				// Writes one "key, value" line per entry, using each descriptor's own string form.
				java.util.Iterator it = sm.keySet().iterator();
				while(it.hasNext())
				{
                    object key = it.next();
					val.Append(key);
					val.Append(", ");
					val.Append(sm.get(key));
					val.Append('\n');
				}
			}
			return val.ToString();
		}
	}
}
