using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

namespace Elrevia.Studio.Host.Serialization
{
	/// <summary>
	/// The DesignerSerializationService implements the standard IDesignerSerialization service outlined
	/// in the .NET Framework.
	/// </summary>
	public class DesignerSerializationService : IDesignerSerializationService
	{
		/// <summary>
		/// The constructor takes a CodeDomManager and a designer serialization manager.
		/// </summary>
		/// <param name="codeDomManager">Codedom manager that manages the designer.</param>
		/// <param name="manager">Serialization manager to use when serializing and deserializing.</param>
		public DesignerSerializationService(CodeDomManager codeDomManager, IDesignerSerializationManager manager) 
		{
			this.manager = manager;
			this.codeDomManager = codeDomManager;
		}

		#region IDesignerSerializationService Members

		/// <summary>
		/// We use this flag to indicate if newly deserialized data should ultimately set the
		/// current designer selection and modify the underyling designer container.
		/// </summary>
		public bool AddComponentWhenDeserialize
		{
			set { addComponentsWhenDeserialize = value; }
		}

		/// <summary>
		/// Deserialize one or more objects.
		/// </summary>
		/// <param name="serializationData">Serialization data to be deserialized.</param>
		/// <returns></returns>
		public ICollection Deserialize(object serializationData)
		{
		    // Data that is not a DesignerSerializationObject is ignored and yields null.
		    DesignerSerializationObject serializedObject = serializationData as DesignerSerializationObject;
		    if (serializedObject == null)
		        return null;

		    CodeDomSerializer rootSerializer = codeDomManager.GetRootSerializer();
		    if (rootSerializer == null)
		        return null;
		    ICollection collection = serializedObject.DeserializeObjects(rootSerializer, manager);
		    // Components are added to the host and selected only when AddComponentWhenDeserialize
		    // was set to true; by default they are only deserialized.
		    if (addComponentsWhenDeserialize)
		    {
		        ArrayList componentList = new ArrayList();
		        foreach (object c in collection) 
		        {
		            IComponent component = c as IComponent;
		            if (component != null)
		            {
		                // Components are added only if the manager can supply a designer host;
		                // without one, nothing is added or selected.
		                IDesignerHost designerHost = (IDesignerHost)manager.GetService(typeof(IDesignerHost));
		                if (designerHost != null)
		                {
		                    designerHost.Container.Add(component);
		                    componentList.Add(component);
		                }
		            }
		        }

		        if (componentList.Count > 0)
				{
					ISelectionService selService = (ISelectionService)manager.GetService(typeof(ISelectionService));

					if (selService != null)
					{
						selService.SetSelectedComponents(componentList);
					}
				}
		    }
		    // The deserialized objects are returned whether or not they were added to the host.
		    return collection;
		}

		/// <summary>
		/// Serialize the given objects.
		/// </summary>
		/// <param name="objects">Objects to be serialized.</param>
		/// <returns>Serialized data.</returns>
		public object Serialize(ICollection objects)
		{
			CodeDomSerializer rootSerializer = codeDomManager.GetRootSerializer();
            if (rootSerializer != null)
            {
                // A null root serializer makes Serialize return null instead of throwing.
                return new DesignerSerializationObject(objects, rootSerializer, manager);
            }
            return null;
		}

		#endregion

		#region Member Data
		private bool addComponentsWhenDeserialize; 
		private CodeDomManager			       codeDomManager;
		private IDesignerSerializationManager  manager;
		#endregion
	}
}
