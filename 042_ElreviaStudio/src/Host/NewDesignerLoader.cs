/*
 * CodeDom designer loader that hands parsing, writing, type resolution, the code provider and
 * reload decisions to a NewCodeDomManager. It also acts as the serialization service,
 * deserializing stores into the loader's container. During load and unload it unhooks component
 * change events and disables the undo engine. After a successful load it re-enables undo and
 * subscribes to change events, which mark the manager dirty or report removed component names.
 * Flush writes through the base class, then forces a reload if the manager asks for one.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using Elrevia.Studio.Host.Serialization;

namespace Elrevia.Studio.Host
{
	public class NewDesignerLoader: System.ComponentModel.Design.Serialization.CodeDomDesignerLoader, IDesignerSerializationService 
	{
		private readonly NewCodeDomManager codeDomManager;
		private NewUndoRedo undoEngine;
		/// <summary>
		/// OnBeginLoad runs for every load and reload; this flag keeps the localization provider
		/// from being registered more than once.
		/// </summary>
		private bool localizationProviderAdded;

		public NewDesignerLoader(NewCodeDomManager codeDomManager)
		{
			this.codeDomManager = codeDomManager;
		}

		ICollection IDesignerSerializationService.Deserialize(object serializationData)
		{
			// Only a SerializationStore is accepted; anything else throws ArgumentException, with
			// the same key as its message and HelpLink.
			if (!(serializationData is SerializationStore))
			{
				ArgumentException e = new System.ArgumentException("CodeDomDesignerLoaderBadSerializationObject");
				e.HelpLink = "CodeDomDesignerLoaderBadSerializationObject";
				throw e;
			}
			
			ComponentSerializationService componentSerializationService = this.GetService(typeof(ComponentSerializationService)) as ComponentSerializationService;
			if (componentSerializationService == null)
				throw new System.Exception("ComponentSerializationService");
			
			// Deserialized components are placed into the loader host's container.
			return componentSerializationService.Deserialize((SerializationStore)serializationData, this.LoaderHost.Container);
			
		}

		/// <summary>
		/// Assigned from outside and may stay null; the load, unload and dispose paths then skip
		/// all undo handling.
		/// </summary>
		internal NewUndoRedo UndoEngine
		{
			get
			{
				return this.undoEngine;
			}
			set
			{
				this.undoEngine = value;
			}
		}

		protected override ITypeResolutionService TypeResolutionService
		{
			get
			{
				return codeDomManager.TypeResolutionService;
			}
		}

		protected override CodeDomProvider CodeDomProvider
		{
			get
			{
				return codeDomManager.CodeDomProvider;
			}
		}

		protected override CodeCompileUnit Parse()
		{
			return codeDomManager.DesignerLoaderParse();
		}

		public override void Flush()
		{
			base.Flush();
			// The base Flush writes the code through Write first, and the manager is asked
			// afterward, so a reload reflects what it now holds.
			if (codeDomManager.IsReloadNeeded())
			{
				this.Reload(ReloadOptions.Force);
			}
		}

		protected override void Write(CodeCompileUnit unit)
		{
			codeDomManager.DesignerLoaderWrite(unit);
		}

		protected override bool IsReloadNeeded()
		{
			return codeDomManager.IsReloadNeeded();
		}

		protected override void OnBeginLoad()
		{
			// Unhooking before the load keeps components created while loading from marking the
			// designer dirty. Disabling undo keeps the load itself from being recorded.
			HookChangeEventsToCodeDom(false);

			if (undoEngine != null)
			{
				this.undoEngine.Enabled = false;
			}

			IDesignerSerializationManager manager =
					this.GetService(typeof(IDesignerSerializationManager)) as IDesignerSerializationManager;

			if (!localizationProviderAdded)
			{
				// Registered on the designer serialization manager with the PropertyReflection
				// localization model.
				manager.AddSerializationProvider(
					new CodeDomLocalizationProvider(this.LoaderHost, CodeDomLocalizationModel.PropertyReflection));

				localizationProviderAdded = true;
			}

			base.OnBeginLoad();
		}

		protected override void OnBeginUnload()
		{
			HookChangeEventsToCodeDom(false);
			if (undoEngine != null)
			{
				this.undoEngine.Enabled = false;
				// History is cleared so undo steps from the unloaded design do not carry into the
				// next load.
				this.undoEngine.Clear();
			}

			base.OnBeginUnload();
		}

		protected override void OnEndLoad(bool successful, ICollection errors)
		{
			// Undo is re-enabled whether or not the load succeeded.
			if (undoEngine != null)
				this.undoEngine.Enabled = true;

			base.OnEndLoad(successful, errors);

			// Change tracking is hooked only after a successful load; after a failed load it stays
			// off until a later load succeeds.
			if (successful)
			{
				HookChangeEventsToCodeDom(true);
			}
		}

		public override void Dispose()
		{
			HookChangeEventsToCodeDom(false);
			undoEngine = null;

			base.Dispose();
		}

		/// <summary>
		/// Adding and removing use the same handler methods, so removal matches earlier additions,
		/// and removing when not subscribed has no effect. Because OnBeginLoad always unhooks
		/// first, successive loads do not subscribe twice.
		/// </summary>
		private void HookChangeEventsToCodeDom(bool hooking)
		{
			// There is nothing to hook until the loader has a host, or when the host offers no
			// change service.
			if (this.LoaderHost == null)
				return;
			
			IComponentChangeService componentChangeService = 
				this.LoaderHost.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

			if (componentChangeService == null)
				return;

			if (hooking)
			{
				componentChangeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
				componentChangeService.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
				componentChangeService.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
				componentChangeService.ComponentRename += new ComponentRenameEventHandler(OnComponentRename);
			}
			else
			{
				componentChangeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
				componentChangeService.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
				componentChangeService.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
				componentChangeService.ComponentRename -= new ComponentRenameEventHandler(OnComponentRename);
			}
		}

		private void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
		{
			codeDomManager.DesignerDirty = true;
		}

		private void OnComponentAdded(object sender, ComponentEventArgs ce)
		{
			codeDomManager.DesignerDirty = true;
		}

		private void OnComponentRename(object sender, ComponentRenameEventArgs args)
		{
			codeDomManager.DesignerDirty = true;
		}

		private void OnComponentRemoved(object sender, ComponentEventArgs ce)
		{
			System.ComponentModel.ISite site = ce.Component.Site;
			
			// Unlike the other handlers, removal passes the component's site name to the manager
			// instead of only setting the dirty flag.
			codeDomManager.ComponentRemoved(site.Name);
		}
	}
}
