using System;

using System.Collections;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Model3.Uniquename;

namespace Elrevia.Together.Model3.Elements.Updaters {
		
	/// <summary>
	/// Abhängigkeiten eines Reference Clients aktualisieren
	/// </summary>
	internal class ReferenceUpdater : AbstractAutoRefUpdater {
			
		/// <summary>
		/// Der Reference "Client"
		/// </summary>
        private ReferenceImpl m_Ref;
			
		/// <summary>
		/// Aktualisiere einen ReferenceClient
		/// </summary>
		/// <param name="objClient"></param>
		public static void Update(ReferenceImpl objClient){
			// Exceptions are swallowed and the transaction is committed only when Process
			// completes, else it is rolled back.
			bool started = false;
			try {
				// Wirklich nur bei Erfolg
				if (objClient.ModelRef.BeginTransaction()) {
					started = true;
					ReferenceUpdater updater = new ReferenceUpdater(objClient);
					updater.Process();										
					started = false;
					objClient.ModelRef.CommitTransaction();
				}
			}  catch (Exception)  {
				if (started) {
					objClient.ModelRef.RollbackTransaction();
				}
			}
		}	
			
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="objClient"></param>
        public ReferenceUpdater(ReferenceImpl objClient)  : base(objClient.getColMetaClient(), objClient.ModelRef) {
			m_Ref = objClient;
		}
			
		protected override EntityEnumeration GetAutoOrigins() {
			ArrayList arrOrigins = new ArrayList();
			// The single origin is the referenced entity; if it is not an EntityImpl, null is
			// added.
			arrOrigins.Add(m_Ref.getEntity() as EntityImpl);					            
			return EnumerationConverter.CreateEntityEnumeration(arrOrigins); 			
		}
	}
}
