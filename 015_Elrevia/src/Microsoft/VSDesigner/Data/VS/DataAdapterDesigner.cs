namespace Microsoft.VSDesigner.Data.VS
{
	using System;
	using System.Text;
	using System.Design;
    using System.Runtime.CompilerServices;
	using System.Collections;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using System.Data;
	using Elrevia.Studio.TypeMappings;
	using System.Data.OleDb;
	using System.Data.Odbc;
	using System.Data.OracleClient;

    using System;
    using System.ComponentModel;

	/// <summary>
	/// Converter for SqlCommand so properties would appear without expanding
	/// </summary>
	class SqlCommandTypeConverter : ComponentConverter
	{
		public SqlCommandTypeConverter()
			: base(typeof(SqlCommand))
		{
		}

		// This method indicates whether this converter can convert an object
		// of the given type to the type of this converter.
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}

	/// <summary>
	/// Converter for OleDbCommand so properties would appear without expanding
	/// </summary>
	class OleDbCommandTypeConverter : ComponentConverter
	{
		public OleDbCommandTypeConverter()
			: base(typeof(OleDbCommand))
		{
		}

		// This method indicates whether this converter can convert an object
		// of the given type to the type of this converter.
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}

	/// <summary>
	/// Converter for OdbcCommand so properties would appear without expanding
	/// </summary>
	class OdbcCommandTypeConverter : ComponentConverter
	{
		public OdbcCommandTypeConverter()
			: base(typeof(OdbcCommand))
		{
		}

		// This method indicates whether this converter can convert an object
		// of the given type to the type of this converter.
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}

	/// <summary>
	/// Converter for OracleCommand so properties would appear without expanding
	/// </summary>
	class OracleCommandTypeConverter : ComponentConverter
	{
		public OracleCommandTypeConverter()
			: base(typeof(OracleCommand))
		{
		}

		// This method indicates whether this converter can convert an object
		// of the given type to the type of this converter.
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}

	/// <summary>
	/// designer for classic data adapters
	/// </summary>
	internal abstract partial class DataAdapterDesigner : ComponentDesigner, IExtenderProvider
	{
		/// <summary>
		/// Held so Dispose can unsubscribe the same handlers it added in Initialize.
		/// </summary>
		IComponentChangeService		changeService;
		ComponentEventHandler		onRemovedHandler;
		ComponentChangedEventHandler    onChangedHandler;
		DesignerVerbCollection      verbs;
		string						associatedDataSet;

		public abstract DataAdapterConfiguration Configuration
		{
			get;
		}

		[Browsable(false)]
		internal DataSet Schema
		{
			get
			{
				// Built fresh on every read, so each access runs a schema fill against the
				// adapter; cache the result if it is read repeatedly.
				DataSet schema = new DataSet();
				DataDesignerUtil.DataAdapterFillSchema(
					Component as IDataAdapter, schema, SchemaType.Source, Component.Site
					);

				return schema;
			}
		}

        public string AdapterName
        {
            get
            {
                return Component.Site.Name;
            }
            set
            {
                Component.Site.Name = value;
            }
        }

		/// <summary>
		/// specifies associated commands.
		/// That means that instead of deserializing these commands (and
		/// their properties as well) separately, they will be associated
		/// with adapter and serialized in a cascade.
		/// </summary>
		public override System.Collections.ICollection AssociatedComponents
		{
			get
			{
				// Non-command adapters, or adapters with no commands set, fall back to the base
				// list rather than returning an empty one.
				IDbDataAdapter adapter = Component as IDbDataAdapter;

				if(adapter != null)
				{
					ArrayList components = new ArrayList();

					if(adapter.SelectCommand != null)
						components.Add(adapter.SelectCommand);

					if(adapter.InsertCommand != null)
						components.Add(adapter.InsertCommand);

					if(adapter.UpdateCommand != null)
						components.Add(adapter.UpdateCommand);

					if(adapter.DeleteCommand != null)
						components.Add(adapter.DeleteCommand);

					if(components.Count > 0)
						return components;
				}

				return base.AssociatedComponents;
			}
		}

		/// <summary>
		/// use this method to associate your own dataset with an adapter
		/// </summary>
		public string AssociatedDataSetName
		{
			get
			{
				return associatedDataSet;
			}
			set
			{
				associatedDataSet = value;
			}
		}


		/// <summary>
		/// this property registers menu items for the designer actions.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// Created once and reused, so the verb list keeps the same instance for the
				// designer's lifetime.
				if(verbs == null)
				{
					verbs = new DesignerVerbCollection();
					verbs.Add(
						new DesignerVerb(
							RM.GetString("DAD_GenerateDataset"), 
							new EventHandler(this.OnGenerateDataSet)
							)
						);
				}

				return verbs;
			}
		}

		/// <summary>
		/// Tidies-up the resources used by the designer
		/// </summary>
		/// <param name="disposing">true to indicate that internal used components should be released as well</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Unsubscribe first, so nulling the adapter's commands below does not trigger
				// OnComponentChanged disposing them a second time.
				if(changeService != null)
				{
					changeService.ComponentRemoved -= onRemovedHandler;
					onRemovedHandler = null;
					changeService.ComponentChanged -= onChangedHandler;
					onChangedHandler = null;
				}

				// Assumes the component is an IDbDataAdapter; any other component throws here when
				// disposing.
				IDbDataAdapter adapter = this.Component as IDbDataAdapter;
				IComponent component = (IComponent)adapter.SelectCommand;

				if(component != null)
				{
					// The command is detached from the adapter before its removal, so the adapter
					// never holds a command that has left the container.
					adapter.SelectCommand = null;
					Dispose(component);
				}
			
				component = (IComponent)adapter.InsertCommand;
				if(component != null)
				{
					adapter.InsertCommand = null;
					Dispose(component);
				}

				component = (IComponent)adapter.UpdateCommand;
				if(component != null)
				{
					adapter.UpdateCommand = null;
					Dispose(component);
				}
				
				component = (IComponent)adapter.DeleteCommand;
				if(component != null)
				{
					adapter.DeleteCommand = null;
					Dispose(component);
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// initializes the designer with the specified service
		/// </summary>
		/// <param name="component">component to initialize with this designer</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);


			changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));

			if(changeService != null)
			{
				// Handlers are kept in fields so the exact delegates can be removed in Dispose.
				onRemovedHandler	+= new ComponentEventHandler(OnComponentRemoved);
				changeService.ComponentRemoved += onRemovedHandler;
				
				onChangedHandler	+= new ComponentChangedEventHandler(OnComponentChanged);
				changeService.ComponentChanged += onChangedHandler;
			}
		}

		/// <summary>
		/// event method for the menu item responsible for generating data set
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		public void OnGenerateDataSet(object sender, EventArgs e)
		{
            try
            {
                SchemaGeneratorDialog schemaGeneratorDialog = new SchemaGeneratorDialog((IServiceProvider)this.Component.Site);
                schemaGeneratorDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                // Exceptions with an empty message are swallowed; all others are rethrown, which
                // resets their stack trace.
                if (ex.Message != string.Empty)
                    throw ex;
            }
		}

		public void OnPreview(object sender, EventArgs e)
		{
		}

		public bool CanExtend(object component)
		{
			return component == Component;
		}

		void OnDispose(object sender, System.EventArgs e)
		{
			nz();
		}

		internal void nz()
		{
		}

		/// <summary>
		/// catches changes in the container 's designer that may be involved with this component
		/// </summary>
		/// <param name="sender">this designer</param>
		/// <param name="e">onchange event parameters list</param>
		internal void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			// Only commands matter: a removed command must be cleared from whichever adapter slots
			// still point at it.
			if(this.Component != null && e.Component != null && e.Component is IDbCommand)
			{
				IDbDataAdapter adapter = this.Component as IDbDataAdapter;

				if(e.Component is IDbCommand)
				{
                    // Each slot is checked separately because one command may fill several slots.
                    // The property is set through a helper rather than directly, so the change
                    // goes through the designer.
                    if (adapter.SelectCommand == e.Component)
                        DesignerUtil.SetPropertyValue(adapter, "SelectCommand", null);
					if (adapter.InsertCommand == e.Component)
                        DesignerUtil.SetPropertyValue(adapter, "InsertCommand", null);
					if (adapter.UpdateCommand == e.Component)
                        DesignerUtil.SetPropertyValue(adapter, "UpdateCommand", null);
					if (adapter.DeleteCommand == e.Component)
                        DesignerUtil.SetPropertyValue(adapter, "DeleteCommand", null);
				}
			}
		}

		internal void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			// commands are changed
			if(e.Member != null					&&
				e.Component != null				&&
				e.Component == this.Component
				)
			{
				string nameOfMember = e.Member.Name;
				if(nameOfMember == "SelectCommand"	||
					nameOfMember == "InsertCommand"	||
					nameOfMember == "UpdateCommand"	||
					nameOfMember == "DeleteCommand"
					)
				{
					IComponent oldComponent = e.OldValue as IComponent;
					IComponent newComponent = e.NewValue as IComponent;

					// ultimately old object will be disposed if not assigned as
					// adapter command
					if(oldComponent != null		&&
						oldComponent != newComponent
						)
					{
						Dispose(oldComponent);
					}
				}
			}
		}

		/// <summary>
		/// disposes all sub-objects of this one
		/// </summary>
		/// <param name="toDispose">object to dispose</param>
		private void Dispose(IComponent toDispose)
		{
			// in case of IDacCommand the type descriptor uses only 
			// properties defined by this interface
			AttributeCollection atts = TypeDescriptor.GetAttributes(toDispose);
			// Commands marked visible at design time stay in the container and are removed only by
			// the user; hidden ones go with the adapter.
			if(!atts.Contains(DesignTimeVisibleAttribute.Yes))
			{
				// but a container (or even a designer) might be used to.
				Component.Site.Container.Remove(toDispose);
			}
		}

		protected void DoPreFilterProperties(System.Collections.IDictionary properties, Type adapterType, Type converterType)
		{
			// Runs the base filter first so the command descriptors exist before they are
			// replaced.
			base.PreFilterProperties(properties);

			string[] names = new string[]{
											  "SelectCommand", 
											  "InsertCommand", 
											  "UpdateCommand", 
											  "DeleteCommand"
										  };

			foreach(string name in names)
			{
				PropertyDescriptor p = properties[name] as PropertyDescriptor;

				if(p != null)
				{
					Attribute[] newAttributes = new Attribute[]{
																   new TypeConverterAttribute(converterType)
															   };
					// Re-creates each command property with the provider's converter so its
					// sub-properties show without expanding. Missing properties are left alone.
					p = TypeDescriptor.CreateProperty(adapterType, p, newAttributes);
					properties[name] = p;
				}
			}
		}
	}

	/// <summary>
	/// designer for OleDbDataAdapter
	/// </summary>
	internal class OleDbDataAdapterDesigner : DataAdapterDesigner
	{
		public override DataAdapterConfiguration Configuration
		{
			get
			{
				// None of the four designers supplies a configuration; callers must handle null.
				return null;
			}
		}

		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			DoPreFilterProperties(properties, typeof(OleDbDataAdapter), typeof(OleDbCommandTypeConverter));
		}
	}

	/// <summary>
	/// designer for SqlDataAdapter
	/// </summary>
	internal class SqlDataAdapterDesigner : DataAdapterDesigner
	{
		public override DataAdapterConfiguration Configuration
		{
			get
			{
				return null;
			}
		}

		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			DoPreFilterProperties(properties, typeof(SqlDataAdapter), typeof(SqlCommandTypeConverter));
		}
	}

	/// <summary>
	/// designer for OdbcDataAdapter
	/// </summary>
	internal class OdbcDataAdapterDesigner : DataAdapterDesigner
	{
		public override DataAdapterConfiguration Configuration
		{
			get
			{
				return null;
			}
		}

		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			DoPreFilterProperties(properties, typeof(OdbcDataAdapter), typeof(OdbcCommandTypeConverter));
		}
	}

	/// <summary>
	/// designer for OracleDataAdapter
	/// </summary>
	internal class OracleDataAdapterDesigner : DataAdapterDesigner
	{
		public override DataAdapterConfiguration Configuration
		{
			get
			{
				return null;
			}
		}

		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			DoPreFilterProperties(properties, typeof(OracleDataAdapter), typeof(OracleCommandTypeConverter));
		}
	}
}
