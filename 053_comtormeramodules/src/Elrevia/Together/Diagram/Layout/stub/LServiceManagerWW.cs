/*
 * Holds the lookup tables the nlayout engine uses to find implementation classes and layout
 * algorithms, and answers its queries from them. The constructor calls init, which fills the
 * static map from each nlayout interface Class to the Class that implements it. It also builds one
 * list of five AlgorithmLService entries and stores it in the static hash under the Algorithm
 * interface. services wraps that list in a new ServiceEnumeration, and getImplementation creates a
 * fresh object of the mapped class by reflection on every call. hash is null until a constructor
 * has run, so an instance must exist before services is used.
 */
using System;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;
using com.ms.vjsharp.cor;
using com.tormera.modules.nlayout;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.impl.nlayout;

namespace Elrevia.Together.Diagram.Layout.stub
{
public class LServiceManagerWW : LServiceManager
{
	/// <summary>
	/// Keys and values are java.lang.Class objects. A repeated put of the same key replaces the
	/// earlier value, so the last registration for an interface wins.
	/// </summary>
	private static HashMap map = new HashMap();   //maps nlayout interface and impl
	/// <summary>
	/// Assigned a new HashMap on every construction. Its only key is the Algorithm interface, and
	/// the value is an ArrayList of AlgorithmLService.
	/// </summary>
	private static HashMap hash;  //maps algorithm interface to a list of lservices

	public LServiceManagerWW() : base()
	{
		// Both tables are static, so each new instance fills them again.
		init();
	}
	
	public override Enumeration services(java.lang.Class serviceClass)
	{
		// A null class gives null, while a class that has no entry gives the shared empty
		// enumeration.
		if (serviceClass == null)
			return null;
		
		ArrayList list = (ArrayList)hash.get(serviceClass);
		if (list == null)
			return CollectionUtil.EMPTY_ENUMERATION;
		// Each call starts a new iteration over the same list, not a copy of it, in the order init
		// added the entries.
		return new LServiceManagerWW.ServiceEnumeration(this, list);
	}
	
	//implemented service
	public override object getImplementation(java.lang.Class classToImplement)
	{
		if (classToImplement == null)
			return null;
		
		Class jClazz = (Class)map.get(classToImplement);
		object theObject = null;
		try {
			// Uses the class's no-argument constructor. The two caught exceptions are swallowed,
			// and theObject then stays null.
			theObject = jClazz.newInstance();
		}
		catch (IllegalAccessException) {
		}
		catch (InstantiationException) {
		}
		return theObject;
	}
	
	private void  init()
	{
		map.put(java.lang.Class.FromType(typeof(LayoutFactoryManager)), java.lang.Class.FromType(typeof(LayoutFactoryManagerImpl)));
		map.put(java.lang.Class.FromType(typeof(UtilManager)), java.lang.Class.FromType(typeof(UtilManagerImpl)));
		map.put(java.lang.Class.FromType(typeof(LayoutFactoryManager)), java.lang.Class.FromType(typeof(LayoutFactoryManagerImpl)));
		
		// These keys are the nested Creator factory interfaces, each paired with its
		// implementation's nested Creator.
		map.put(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.graph.Shape.Creator)), java.lang.Class.FromType(typeof(ShapeImpl.Creator)));
		map.put(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo)), java.lang.Class.FromType(typeof(ModulePropertiesInfoImpl)));
		map.put(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.graph.AffineTransform.Creator)), java.lang.Class.FromType(typeof(AffineTransformImpl.Creator)));
		map.put(java.lang.Class.FromType(typeof(Logger.Creator)), java.lang.Class.FromType(typeof(LoggerImpl.Creator)));
		map.put(java.lang.Class.FromType(typeof(Test.Creator)), java.lang.Class.FromType(typeof(TestImpl.Creator)));
		
		// Despite the name, this one list holds all five algorithms, in the order sugiyama,
		// spring_embedder, tree, orthogonal, legacy.
		ArrayList sugiyamaList = new ArrayList();
		// The second argument is what getLocalisedPropertyValue returns for "algname". The
		// "algname" entry stored by putProperty below is a different string, read through
		// getPropertyValue.
		LServiceManagerWW.AlgorithmLService sugiyamaService = new LServiceManagerWW.AlgorithmLService(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.old.SugiyamaAlgorithm)), "sugiyama");
		sugiyamaService.putProperty("layoutquality", "80 50");
		sugiyamaService.putProperty("layouttype", "CLASS ANY");
		sugiyamaService.putProperty("algname", "algorithm_sugiyama_name");
		// The handler value matches the name that PropertyManagerImpl.ConvertFromConfigType
		// returns for the configured algorithm, for example Hierarchical gives "sugiyama".
		sugiyamaService.putProperty("handler", "sugiyama");
		sugiyamaList.add(sugiyamaService);
        
		LServiceManagerWW.AlgorithmLService se_service = new LServiceManagerWW.AlgorithmLService(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.old.SpringEmbedder)), "spring_embedder");
		se_service.putProperty("layoutquality", "80 30");
		se_service.putProperty("layouttype", "CLASS ANY");
		se_service.putProperty("algname", "spring_embedder_name");
		se_service.putProperty("handler", "spring_embedder");
		sugiyamaList.add(se_service);
		
		LServiceManagerWW.AlgorithmLService treeService = new LServiceManagerWW.AlgorithmLService(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.tree.TreeAlgorithm)), "tree");
		treeService.putProperty("layoutquality", "90 70 30");
		treeService.putProperty("layouttype", "USECASE CLASS ANY");
		treeService.putProperty("algname", "algorithm_tree_name");
		treeService.putProperty("handler", "tree");
		sugiyamaList.add(treeService);
		
		LServiceManagerWW.AlgorithmLService orthogonalService = new LServiceManagerWW.AlgorithmLService(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.orthogonal.OrthogonalAlgorithm)), "orthogonal");
		orthogonalService.putProperty("layoutquality", "96 70 49");
		orthogonalService.putProperty("layouttype", "CLASS COMPONENT ANY");
		orthogonalService.putProperty("algname", "algorithm_orthogonal_name");
		orthogonalService.putProperty("handler", "orthogonal");
		sugiyamaList.add(orthogonalService);
		
		// PropertyManagerImpl maps both Automatic and Together to "legacy", and its
		// getDefaultAlgorithm returns this name.
		LServiceManagerWW.AlgorithmLService legacyService = new LServiceManagerWW.AlgorithmLService(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.legacy.LegacyAlgorithm)), "legacy");
		legacyService.putProperty("layoutquality", "99 70");
		legacyService.putProperty("layouttype", "CLASS ANY");
		legacyService.putProperty("algname", "algorithm_legacy_name");
		legacyService.putProperty("handler", "legacy");
		sugiyamaList.add(legacyService);
		
		hash = new HashMap();
		// Algorithm is the only interface with services, so services returns the empty enumeration
		// for every other class.
		hash.put(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.algorithm.Algorithm)), sugiyamaList);
	}
	
	[JavaFlags(42)]
	[JavaInterfaces("1;com/tormera/modules/nlayout/LService;")]
	private class AlgorithmLService : LService
	{
		private java.lang.Class service;
		private HashMap map;
		private System.String localisedAlgorithmName;
		
		public AlgorithmLService(java.lang.Class algorithmClass, System.String localizedAlgorithmName)
		{
			this.service = null;
			this.map = new HashMap();
			this.service = algorithmClass;
			this.localisedAlgorithmName = localizedAlgorithmName;
		}
		
		//comes from LService
		public virtual System.String getLocalisedPropertyValue(System.String name)
		{
			// Only "algname" is answered here; any other name, or null, gives null.
			return ((name != null) && (name.Equals("algname")))?this.localisedAlgorithmName:null;
        }
		
		//comes from LService
		public virtual System.String getPropertyValue(System.String name)
		{
			// A null name or a name that was never stored gives null.
			return (name == null)?null:((System.String) this.map.get(name));
		}
		
		//comes from LService
		public virtual java.lang.Class getServiceClass()
		{
			return this.service;
		}
		
		//comes from LService
		public virtual void putProperty(System.String name, System.String value)
		{
			// A null name is ignored, but a null value is stored.
			if (name != null)
				this.map.put(name, value);
		}
	}
	
	[JavaFlags(32)]
	[JavaInterfaces("1;java/util/Enumeration;")]
	[InnerAttribute()]
	public class ServiceEnumeration : java.util.Enumeration
	{
		private java.util.Iterator iterator;
		private LServiceManagerWW enclosing_instance;
		public readonly java.util.ArrayList list;

		public ServiceEnumeration(LServiceManagerWW paramrw, java.util.ArrayList list) : base()
		{
			enclosing_instance = paramrw;
			this.list = list;
			// The iterator is made once, here, so each enumeration can be walked only once.
			this.iterator = this.list.iterator();
		}

		//comes from Enumeration
		public virtual bool hasMoreElements()
		{
			return this.iterator.hasNext();
		}
		
		//comes from Enumeration
		public virtual System.Object nextElement()
		{
			// Past the end the iterator throws, so callers check hasMoreElements first.
			return this.iterator.next();
		}
	}
}
}
