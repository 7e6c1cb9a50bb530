/*
 * Declares the module's two layout options, node positioning strategy and distance between
 * elements, as static descriptors and serves them through ModuleProperties. init fills in their
 * values, names, descriptions and limits and adds them to a static collection. isInited treats a
 * non-empty collection as initialized, and properties runs init lazily before returning an
 * iterator over that collection. getPropertyDescriptor looks the descriptors up by option name.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.tormera.modules.nlayout.adjustment;

namespace com.tormera.modules.impl.nlayout.alg.orthogonal
{
	[JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/ModuleProperties;")]
	public class Keys : ModuleProperties
	{
		public const string MODULE_NAME = "com.tormera.modules.impl.nlayout.alg.orthogonal";

		/// <summary>
		/// Filled only by init; its size doubles as the initialized flag, so anything else added to
		/// it would make init skip.
		/// </summary>
		public static java.util.ArrayList ourPorpertiesCollection = new java.util.ArrayList();

		/// <summary>
		/// Keys ending in ON identify the descriptors; those ending in OPN, OD and DESCRIPTION are
		/// the strings passed as public name and description.
		/// </summary>
		public const string DISTANCE_BETWEEN_ELEMENTS_ON = "option.layout.orthogonal.distance";

		public const string DISTANCE_BETWEEN_ELEMENTS_OPN = "option.layout.orthogonal.distance.publicname";

		public const string DISTANCE_BETWEEN_ELEMENTS_OD = "option.layout.orthogonal.distance.description";

		public readonly static IntPropertyDescriptor DISTANCE_BETWEEN_ELEMENTS = new com.tormera.modules.impl.nlayout.adjustment.property.IntPropertyDescriptorImpl(DISTANCE_BETWEEN_ELEMENTS_ON);

		/// <summary>
		/// init uses this as the minimum and the next value as the default; the maximum is
		/// int.MaxValue.
		/// </summary>
		public const int DISTANCE_BETWEEN_ELEMENTS_MIN = 10;

		public const int DISTANCE_BETWEEN_ELEMENTS_DF = 30;

		public const string MAIN_STRATEGY_ON = "option.layout.orthogonal.nodePositioningStrategy";

		public const string MAIN_STRATEGY_OPN = "option.layout.orthogonal.nodePositioningStrategy.publicname";

		public const string MAIN_STRATEGY_DESCRIPTION = "option.layout.orthogonal.nodePositioningStrategy.description";

		public static SelectPropertyDescriptor MAIN_STRATEGY = new com.tormera.modules.impl.nlayout.adjustment.property.SelectPropertyDescriptorImpl(MAIN_STRATEGY_ON);

		/// <summary>
		/// The three choices, in the order init lists them; index 0, Smart, is the default.
		/// </summary>
		public const string SMART = "Smart";

		public const string TREE = "Tree";

		public const string BALANCED = "Balanced";

		public static void init()
		{
			if(!isInited())
			{
				var arrayList = new java.util.ArrayList(3);
				arrayList.add("Smart");
				arrayList.add("Tree");
				arrayList.add("Balanced");
				Keys.MAIN_STRATEGY.setValues(arrayList);
				Keys.MAIN_STRATEGY.setDefaultValueIndex(0);
				Keys.MAIN_STRATEGY.setPublicName("option.layout.orthogonal.nodePositioningStrategy.publicname");
				Keys.MAIN_STRATEGY.setDescription("option.layout.orthogonal.nodePositioningStrategy.description");
				// MAIN_STRATEGY is added before DISTANCE_BETWEEN_ELEMENTS, so properties yields
				// them in that order.
				Keys.ourPorpertiesCollection.add(Keys.MAIN_STRATEGY);
				Keys.DISTANCE_BETWEEN_ELEMENTS.setDescription("option.layout.orthogonal.distance.description");
				Keys.DISTANCE_BETWEEN_ELEMENTS.setPublicName("option.layout.orthogonal.distance.publicname");
				Keys.DISTANCE_BETWEEN_ELEMENTS.setMinValue(10);
				Keys.DISTANCE_BETWEEN_ELEMENTS.setMaxValue((0x7fffffff));
				Keys.DISTANCE_BETWEEN_ELEMENTS.setDefaultValue(30);
				Keys.ourPorpertiesCollection.add((object)Keys.DISTANCE_BETWEEN_ELEMENTS);
			}
		}

		public static bool isInited()
		{
			var flag = Keys.ourPorpertiesCollection.size() != 0;
			if(!flag)
			{
				return false;
			}
			return true;
		}

		public virtual java.util.Iterator properties()
		{
			if(!Keys.isInited())
			{
				Keys.init();
			}
			return ((java.util.AbstractList)Keys.ourPorpertiesCollection).iterator();
		}

		/// <summary>
		/// Only the two ON keys match, exactly; any other name returns null. This does not trigger
		/// init.
		/// </summary>
		public virtual PropertyDescriptor getPropertyDescriptor(string optionName)
		{
			if(StringImpl.equals("option.layout.orthogonal.nodePositioningStrategy", (object)optionName))
			{
				return Keys.MAIN_STRATEGY;
			}
			if(StringImpl.equals("option.layout.orthogonal.distance", (object)optionName))
			{
				return Keys.DISTANCE_BETWEEN_ELEMENTS;
			}
			return null;
		}

		public virtual string getModuleName()
		{
			return "com.tormera.modules.impl.nlayout.alg.orthogonal";
		}

		public Keys()
		{
		}

		/// <summary>
		/// Invokes the runtime's clone hook before the CLR memberwise copy.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString((object)this);
		}
	}
}
