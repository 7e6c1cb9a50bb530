using System;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

namespace Elrevia.Studio.Host.Serialization
{
	/// <summary>
	/// DesignerSerializationObject implements ISerializable to provide custom serialization for a 
	/// container's objects.
	/// </summary>
	[Serializable]
	public class DesignerSerializationObject : AbstractDesignerSerializationManager, ISerializable, IResourceService
	{
		/// <summary>
		/// The constructor takes a collection and a rootSerializer.  The rootSerializer is used at
		/// serialization time to do the actual object-to-code transformation.
		/// </summary>
		/// <param name="collection">Collection of components to serialize.</param>
		/// <param name="rootSerializer">Root serializer to use to serialize the collection.</param>
		/// <param name="manager">Serialization manager in use.</param>
		public DesignerSerializationObject(ICollection collection, CodeDomSerializer rootSerializer, IDesignerSerializationManager manager)
		{
			// The collection is copied, so later changes to the caller's collection do not affect
			// what gets serialized.
			this.collection = new ArrayList(collection);
			this.manager = manager;
			SerializeComponents(rootSerializer, manager);
		}

		#region IResourceService Members

		IResourceReader IResourceService.GetResourceReader(System.Globalization.CultureInfo info)
		{
			// This returns null until a writer has been requested or a resource service has been
			// restored by deserialization.
			return resService;
		}

		IResourceWriter IResourceService.GetResourceWriter(System.Globalization.CultureInfo info)
		{
			// The writer is created lazily, so GetObjectData stores resources only when
			// serialization actually wrote some.
			if (resService == null)
				resService = new MemoryResourceService();
			return resService;
		}

		#endregion
		
		/// <summary>
		/// Implementation of the GetService method in abstract class AbstractDesignerSerializationManager.
		/// </summary>
		/// <param name="serviceType">Type of service being requested.</param>
		/// <returns>If available, the requested service.</returns>
		protected override object GetService(System.Type serviceType)
		{
			// The parent container is built on first use and chained to the manager's
			// IServiceContainer, so any service not answered here falls through to the host.
			if (parentContainer == null)
			{
				if (manager != null)
				{
					parentContainer = new ServiceContainer((IServiceProvider)manager.GetService(typeof(IServiceContainer)));
				}
				else
				{
					parentContainer = new ServiceContainer();
				}
			}

			if (serviceType == typeof(IServiceContainer))
			{
				return parentContainer;
			}

			// Serializers that request resources are handed this object, so what they write lands
			// in resService and travels with the serialized data.
			if (serviceType == typeof(IResourceService))
			{
				return this;
			}

			return parentContainer.GetService(serviceType);
		}

		/// <summary>
		/// Implementation of the GetType method in abstract class AbstractDesignerSerializationManager.
		/// In the case of serialization, we don't really need to do anything.  Just pass the request on to
		/// the manager.
		/// </summary>
		/// <param name="typeName">Name of the type to be loaded.</param>
		/// <returns>System type representing the name, or null type cannot be found.</returns>
		public override System.Type GetType(string typeName)
		{
			// BasicContainer is resolved here directly, so the container recorded in the code can
			// be recreated even when the manager cannot find its type.
			if( typeName == typeof(BasicContainer).FullName  )
				return typeof(BasicContainer );

			if( manager != null )
				return manager.GetType( typeName );

			return null;
		}

		/// <summary>
		/// Implementation of the CreateInContainer method in abstract class AbstractDesignerSerializationManager.
		/// </summary>
		/// <param name="type">Type of object to be created.</param>
		/// <param name="name">Site name of the object.</param>
		/// <returns>Suitably created object that is also parented in the serialization container.</returns>
		protected override object CreateInContainer(Type type, string name)
		{
            // The first BasicContainer created during deserialization becomes the container that
            // all later created objects are added to.
            IComponent componentObject = (IComponent)CreationManager.CreateObject(type, null, null, false);

            if ((serializeContainer == null) && (type == typeof(BasicContainer)))
            {
                serializeContainer = (BasicContainer)componentObject;
            }

            // This relies on the BasicContainer being created before any other object; otherwise
            // serializeContainer is still null here.
            serializeContainer.Add(componentObject, name);

			return componentObject;
		}

		/// <summary>
		/// Implementation of the FindSerializer method in abstract class AbstractDesignerSerializationManager.
		/// In the case of serialization, we don't really need to do anything.  Just pass the request on to
		/// the manager.
		/// </summary>
		/// <param name="objectType">Type of the object being serialized.</param>
		/// <param name="serializerType">Type of serializer being requested.</param>
		/// <returns>Suitable object that implements the serializer stype in serializerType.</returns>
		protected override object FindSerializer(System.Type objectType, Type serializerType)
		{
			return manager.GetSerializer(objectType, serializerType);
		}

		/// <summary>
		/// Implementation of GetInstance that first looks the name up in the serialization
		/// container and falls back to the base class GetInstance.
		/// </summary>
		/// <param name="name">Name of object to retrieve.</param>
		/// <returns>Named served object instance.</returns>
		protected override object GetInstance(string name)
		{
            object instance = null;

            if (serializeContainer != null)
            {
                // Names are looked up in the serialization container first, so references between
                // the serialized components resolve to those instances.
                instance = serializeContainer.Components[name];
            }

			if (instance == null)
			{
				instance = base.GetInstance(name);
			}

			return instance;
		}

		#region Private functions

		/// <summary>
		/// This method does the serialization work of the serializationObject.
		/// </summary>
		/// <param name="rootSerializer">Rool serialization object.</param>
		/// <param name="manager">Designer serialization manager.</param>
		private void SerializeComponents(CodeDomSerializer rootSerializer, IDesignerSerializationManager manager)
		{
            // Serialization runs at most once and only when there is a collection to serialize.
            if ((serializedCode == null) && (collection != null))
            {
                this.manager = manager;
                try
                {
                    this.serializeContainer = new BasicContainer();
                    serializableObjects = new ArrayList();
                    foreach (object obj in collection)
                    {
                        IComponent component = obj as IComponent;
                        // Sited components go into the temporary container under their site names;
                        // unsited objects are kept only if they are ISerializable, and anything
                        // else is dropped.
                        if (component != null && component.Site != null)
                        {
                            this.serializeContainer.Add(component, component.Site.Name);
                        }
                        else if (obj is ISerializable)
                        {
                            serializableObjects.Add(obj);
                        }
                    }

                    // The container adds itself under a fixed name so the root serializer emits
                    // it, and so CreateInContainer can recreate it first on deserialization.
                    this.serializeContainer.Add(this.serializeContainer, "ElreviaSerializerContainer" );

                    serializedCode = (CodeObject)rootSerializer.Serialize(this, this.serializeContainer);
                }
                finally
                {
                    // The container is removed from itself even when serialization throws, so it
                    // no longer holds a reference to itself.
                    this.serializeContainer.Remove(this.serializeContainer);	// Remove self-referencing
                    this.serializeContainer = null;
                }
		    }
		}

		#region ISerializable, deserialization constructor, other data

		/// <summary>
		/// ISerializable constructor used when serialization is used as a cut and paste mechanism.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected DesignerSerializationObject(SerializationInfo info, StreamingContext context)
		{
			// The deserialized object leaves collection null, so DeserializeObjects does its work
			// on the first call.
			serializedCode = (CodeObject)info.GetValue(strCode, typeof(CodeObject));
			serializableObjects = (ArrayList)info.GetValue(strObjects, typeof(ArrayList));
			// Resources are optional because GetObjectData adds them only when a writer was used,
			// so a missing entry is ignored.
			try
			{
				resService = (MemoryResourceService)info.GetValue( strResService, typeof( MemoryResourceService ) );
			}
			catch{}
		}

		/// <summary>
		/// On this implementation of the ISerializable interface functions, we provide a surrogation for
		/// the native objects that don't have serializable stuff.  At this time, surrogation is not available
		/// for placing these objects in the DesignerSerializationObject, so only fully serializable objects
		/// can be placed in the container we serialize.  The outer container can be a BasicContainer instance
		/// that is not serializable, and this can be handled at runtime, for instance, by DesignerSerializationService.
		/// </summary>
		/// <param name="info">Serialized information that is placed in the result collection.</param>
		/// <param name="context">Streaming context to guide placement.</param>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(strObjects, serializableObjects);
			info.AddValue(strCode, serializedCode);
			if (resService!=null)
				info.AddValue( strResService, resService );
		}

		#endregion

		/// <summary>
		/// Deserialize the collection.
		/// </summary>
		/// <param name="rootSerializer">Root CodeDomSerializer to use for deserialization.</param>
		/// <param name="manager">Designer serialization manager in use.</param>
		/// <returns></returns>
		public ICollection DeserializeObjects(CodeDomSerializer rootSerializer, IDesignerSerializationManager manager)
		{
			// Deserialization runs at most once; later calls return the same cached collection.
			if ((serializedCode != null) && (collection == null))
			{
				this.manager = manager;
				collection = new ArrayList();
				if (serializableObjects != null)
				{
					foreach (object obj in serializableObjects)
					{
						collection.Add(obj);
					}
				}
				IContainer deserializedContainer = rootSerializer.Deserialize(this, serializedCode) as IContainer;
				if(deserializedContainer != null )
				{
					foreach (IComponent c in deserializedContainer.Components)
					{
						// The recreated container contains itself, so it is skipped and only the
						// pasted components are returned.
						if (c != deserializedContainer)
						{
							collection.Add(c);
						}
					}
				}
			}

			return collection;
		}

		#endregion

		#region Member Data

		/// <summary>
		/// These keys must match between GetObjectData and the deserialization constructor.
		/// </summary>
		private const string strObjects = "SerializableObjects";
		private const string strCode = "SerializableCode";
		private const string strResService = "SerializableRes";


		private ArrayList				  collection;
		private IDesignerSerializationManager manager;
        private BasicContainer serializeContainer;
		private CodeObject			      serializedCode;
		private ArrayList                 serializableObjects;
        private MemoryResourceService resService;

  		private IServiceContainer		  parentContainer;

		#endregion
	}
}
