using System;
using System.Reflection;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using IO = System.IO;
using System.Drawing.Drawing2D;
using java.lang;
using java.util;
using com.tormera.modules.nlayout.adjustment;

namespace com.tormera.modules.impl.nlayout.alg.old
{
	/// <summary> This module tells its predefined options to the layout framework module,
	/// and the framework module is IN CHARGE of choosing proper options within
	/// stady states.
	/// Nevertheless, we could choose or create proper display and set of properties
	/// to be set by the user and adjust.The Central Repository could then manage all
	/// the diferent loaded modules' sets of options.
	/// </summary>
	public class SugiyamaPropertyProvider : ModuleProperties
	{
		
		/// <summary>
		/// Shared by every instance and created lazily on first use.
		/// </summary>
		private static SugiyamaOptionsContainer strategieContainer;
		/// <summary> This method must return the options' objects that can be
		/// visualized with a GUI.
		/// The name and description of each property will be taken NO
		/// MATTER WHAT from the bundle's file at the name com.tormera.modules.nlayout.alg.sugiyama
		/// </summary>
		public virtual java.util.Iterator properties()
		{
			// Creates the shared container if needed before anything is read from it.
			initStrategies();
			return strategieContainer.getPropertyDescriptors();
		}
		
		public virtual com.tormera.modules.nlayout.adjustment.PropertyDescriptor getPropertyDescriptor(System.String propertyName)
		{
			return getProperty(propertyName);
		}

        /// <summary>
        /// Module name must be:
        ///     relatedmodulename + ".sugiyama"
        /// </summary>
		public const System.String MODULE_NAME = "com.tormera.modules.impl.nlayout.alg.sugiyama";

		public virtual System.String getModuleName()
		{
			return MODULE_NAME;
		}
		
		private static com.tormera.modules.nlayout.adjustment.PropertyManager propertyCentral = null;

		/// <summary>
		/// Gives the stored value when a property manager is set, otherwise the descriptor's
		/// default, parsed by the descriptor into its typed value.
		/// </summary>
		public static System.Object getPropertyValue(System.String propertyName)
		{
			initStrategies();

			com.tormera.modules.nlayout.adjustment.PropertyDescriptor property = strategieContainer.getPropertyDescriptor(propertyName);
			if (property == null)
			{
				// An unknown name returns the string "oops" instead of a parsed value, so callers
				// that cast the result will fail on a misspelt option name.
				return "oops";
			}

			System.String defaultVal = property.getDefaultValueString();
			System.String val;
			if (propertyCentral != null)
			{
				// The default is passed as the fallback, so an option with no stored value still
				// parses.
				val = propertyCentral.getValue(property.getName(), property.getDefaultValueString());
			}
			else
			{
				val = defaultVal;
			}
			return property.parseValue(val);
		}
		
		/// <summary> This method must return the options' objects that can be visualized
		/// with a GUI.
		/// finds strategys in the sugiyama options container
		/// </summary>
		private static com.tormera.modules.nlayout.adjustment.PropertyDescriptor getProperty(System.String propertyName)
		{
			initStrategies();
			
			return strategieContainer.getPropertyDescriptor(propertyName);
		}
		
		/// <summary>
		/// The null check is not synchronized, so two threads calling this at once could each build
		/// a container.
		/// </summary>
		private static void  initStrategies()
		{
			if (strategieContainer == null)
			{
				strategieContainer = new SugiyamaOptionsContainer();
			}
		}

		/// <summary>
		/// Until this is called every option reads as its default; passing null brings back that
		/// default-only behaviour.
		/// </summary>
		public static void setPropertyManager(com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager)
		{
			propertyCentral = propertyManager;
		}
	}
}
