/*
 * Exposes a whole model as a bridge namespace whose entities are the model's direct child
 * entities. These are loaded lazily on the first getEntities call and then kept.
 */
using uk.ac.kent.cs.ocl20;
using bridge = uk.ac.kent.cs.ocl20.semantics.bridge;
using openApi = Elrevia.Together.OpenAPI3;

namespace com.tormera.modules.impl.ocl.gdmBridge
{
	using System;
	using System.Collections;
    
	public class ModelNamespaceImpl : NamespaceImpl
	{
    
		private openApi.Model.Elements.Model model;
    
		private openApi.Model.Elements.Entity[] entities;
    
		public ModelNamespaceImpl(openApi.Model.Elements.Model model, OclProcessor processor):base( null, processor )
		{
			this.entities = null;
			this.model = model ;
		}
    
		public override string getFullName(string sep)
		{
			// The namespace representing the model itself has an empty full name, whatever the
			// separator.
			return "";
		}
    
		public override System.Object accept(uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor v, System.Object obj)
		{
			// The cast selects the Namespace overload of visit.
			return v.visit((bridge.Namespace)this, obj);
		}
    
		public override openApi.Model.Elements.Entity[] getEntities()
		{    
			if( this.entities == null ){
				// Runs only while the cache is empty, so entities added to the model afterwards
				// are not picked up.
				this.sync();
			}
			return this.entities;
		}
    
		private void  sync()
		{
			ArrayList list = new ArrayList();
			openApi.Model.Enums.EntityEnumeration entityList = ((openApi.Model.Elements.Container)this.model).childEntities() ;
			while( entityList.hasMoreElements() ){                
				openApi.Model.Elements.Entity checkEntry = entityList.next() ;
				// Null entries are skipped, and the Contains check drops duplicates while keeping
				// first-seen order.
				if(checkEntry == null){
					continue;
				}
				if( !list.Contains(checkEntry) ){
					list.Add(checkEntry);
				}
			}
			this.entities = (openApi.Model.Elements.Entity[])list.ToArray(typeof(Elrevia.Together.OpenAPI3.Model.Elements.Entity)) ;
		}
	}
}
