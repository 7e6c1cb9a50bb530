/*
 * Connects one IDE module for an ASP.NET page, user control or component to a .NET design surface,
 * and answers the HTML editor's requests about the controls on that surface. The constructor gets
 * the module's ASP.NET services. CreateCodeDomManager and CreateDesignerLoader then pick a
 * matching new or old code DOM manager and loader, and AddAdditionalServices registers most
 * page-design services only when the module is an HTML markup module. Most interface members look
 * up a designer service from the surface on every call and forward to it, returning false or null
 * when it is absent. A partial HTML reload is a two-call sequence, BeginReloadHtml then
 * EndReloadHtml, which share a parse-error flag and a snapshot of event bindings held in fields.
 * Component changes are written back into the markup under a reentrancy flag, and
 * BeginDesignerChange/EndDesignerChange keep a nesting count that IsDesignerModifying reports.
 */
using System;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Data;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.CodeDom;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;

using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Host;
using Microsoft.VisualStudio.Web.WebForms;

using Elrevia.mshtml;

using Control = System.Web.UI.Control;

namespace Elrevia.Studio.AspInterop
{
   /// <summary>
   /// This is the implement of the Form Acess interface in the tool dll.
   /// Tool dll can GetService of FormAccess by LookupService in the tool
   /// entry point
   /// </summary>
   //=================================================================
   //PERMISION ALERT:
   //PERMISION ALERT:  !!!   Check out AspContentInteropFile as well.
   //PERMISION ALERT:
   //=================================================================
   [PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
   class AspInteropFile : InteropFile, IAspInteropFile, IAspInteropFileEventsService
   {
      /// <summary>
      /// Chooses the new code DOM manager and loader for non-HTML modules. CreateCodeDomManager and
      /// CreateDesignerLoader both read it and must agree, because the loader receives
      /// CodeDomManager through an "as" cast, which yields null when the manager is of the other
      /// kind.
      /// </summary>
      private static bool useNewComponentLoader = true;

      /// <summary>
      /// Set only through IAspInteropFileEventsService.DesignerCreated, read by AspInteropDesigner
      /// and cleared in Dispose; it stays null until the module reports a designer.
      /// </summary>
      private IOTAAspDotNetHtmlDesigner aspDesigner = null;
      /// <summary>
      /// Fetched from the file module in the constructor. MarkupFileType reads it with no null
      /// check, and AddAdditionalServices registers it for removal when the file is disposed.
      /// </summary>
      private IOTAAspDotNetModule aspDotNetModule = null;
      /// <summary>
      /// Null when the file module is not an HTML markup module. Its being non-null is the test for
      /// an HTML file throughout the class: it gates the extra services, the write-back of
      /// component changes, the reload validity check and the error report.
      /// </summary>
      private IOTAAspDotNetHtmlModule aspDotNetHtmlModule = null;

      /// <summary>
      /// Reentrancy guard for DesignerHost_ComponentChanged: while one control's content is being
      /// saved, any ComponentChanged raised by that save or by the module's notification is ignored
      /// instead of starting another save.
      /// </summary>
      private bool savingContent = false;
      /// <summary>
      /// Nesting depth of designer-driven changes. For example two BeginDesignerChange calls and
      /// one EndDesignerChange leave 1, so IsDesignerModifying still reports true until the second
      /// End brings it back to 0.
      /// </summary>
      private int designerChangeCount = 0;

      /// <summary>
      ///  The NamingContainerEventsFilter filters events on behalf of 
      ///  the Host that are to be handled in the CodeDomManger and it's
      ///  derived class AspNewCodeDomManager.
      /// </summary>
      private AspNamingContainerEventsFilter aspNamingContainerEventsFilter = null;
      /// <summary>
      /// The root designer last passed to SetDesigner, kept so a repeat call with the same designer
      /// does not reload the HTML again.
      /// </summary>
      private IRootDesigner currentRootDesigner;

      /// <summary>
      /// True from the start of BeginReloadHtml until the start of EndReloadHtml.
      /// </summary>
      private bool inReloadHtml = false;
      /// <summary>
      /// Event bindings captured by BeginReloadHtml: keys are control IDs, values are dictionaries
      /// from event property name to handler method name. It stays null when no captured control
      /// had a bound handler.
      /// </summary>
      private IDictionary reloadComponentEvents = null;
      /// <summary>
      /// Result of the parse check in BeginReloadHtml; when true, EndReloadHtml neither recreates
      /// controls nor restores events.
      /// </summary>
      private bool reloadParseError = false;

      //************************************************************************
      public AspInteropFile( IOTACodeDomFile codeDomFile, IOTAProject projectOwner,
         IOTAModule fileModule )
            : base( codeDomFile, projectOwner, fileModule )
      {
         // Both lookups cast the module to IOTAServiceProvider, so a module that does not
         // implement it throws InvalidCastException here.
         aspDotNetModule = (IOTAAspDotNetModule)((IOTAServiceProvider)fileModule).
            GetService( typeof( IOTAAspDotNetModule ) );
         // Null for modules that are not HTML markup modules; that null is what later separates
         // the component path from the HTML path.
         aspDotNetHtmlModule = (IOTAAspDotNetHtmlModule)((IOTAServiceProvider)fileModule).
            GetService( typeof( IOTAAspDotNetHtmlModule ) );

         // Unsubscribed in Dispose with a new delegate instance, which removes this one because
         // delegate removal matches on target object and method.
         fileModule.Modified += new EventHandler( OnFileModified );
      }

      //*************************************************************************
      private void OnFileModified( object sender, EventArgs args )
      {
      }

      //********************************************************************
      private static bool UseNewHtmlModuleLoader
      {
         get
         {
            // HTML modules follow the shared designer utilities' setting, while non-HTML modules
            // follow the static useNewComponentLoader flag.
            return WebFormDesignerUtils.UseNewDesignerLoader;
         }
      }

      //***************************************************************
      protected override CodeDomManager CreateCodeDomManager( IServiceProvider servicePrivider,
         IOTACodeDomFile codeDomFile, IOTACodeDomGeneratorOptions generatorOptions )
      {
         // The HTML test here asks the file module for its HTML service directly instead of
         // reading aspDotNetHtmlModule.
         bool htmlFile = ((IOTAServiceProvider)FileModule).GetService(
            typeof( IOTAAspDotNetHtmlModule ) ) != null;

         // New manager when the module is HTML and the shared new-loader setting is on, or when it
         // is not HTML and useNewComponentLoader is on. For example an HTML file with the shared
         // setting off gets OldCodeDomManager even though useNewComponentLoader is true.
         if ((htmlFile && UseNewHtmlModuleLoader)
         ||  (!htmlFile && useNewComponentLoader))
            return new NewCodeDomManager( servicePrivider, codeDomFile, generatorOptions );

         return new OldCodeDomManager( servicePrivider, codeDomFile, generatorOptions );
      }

      /// <summary>
      /// Add some additional tool services by the interop file
      /// remove it if there is a confict. 
      /// We can make the point for example, if tool has the 
      /// IFormAccessExtenesionService, when we replace some
      /// of the tool services, please keep the implement for the
      /// IFormAccess we are also using, and set a flag in IDesignerserver
      /// to let the tool decide if it comes from us.
      /// </summary>
      //***************************************************************
      protected override void AddAdditionalServices()
      {
         // The base services are registered first; everything below adds to them, and the extender
         // providers at the end are added for every module kind.
         base.AddAdditionalServices();

         // Add any Asp specific services that the interop file should know about.
         // The RemoveDisposableServices removes them.
         AddMustRemoveService( typeof( IAspInteropFileEventsService ), this );
         // Both interfaces resolve to this same object, so a caller asking for either the events
         // service or the file interface reaches this instance.
         AddMustRemoveService( typeof( IAspInteropFile ), this );

         // We're just using this to remove it when we are disposed.
         AddMustRemoveService( typeof( IOTAAspDotNetModule ), aspDotNetModule );

         // Everything in this block runs only for HTML markup modules; a component-only module
         // gets none of these services, only the extender providers added after the block.
         if (aspDotNetHtmlModule != null)
         {
            // The change service and rename service are cast and used without a null check, so the
            // surface must provide both for HTML modules or a NullReferenceException is thrown
            // here.
            IComponentChangeService componentChangeService = (IComponentChangeService)
               base.DesignSurface.GetService( typeof( IComponentChangeService ) );
            // Routes each component change into DesignerHost_ComponentChanged, which writes the
            // changed control back into the markup; Dispose removes the handler.
            componentChangeService.ComponentChanged +=
               new ComponentChangedEventHandler( DesignerHost_ComponentChanged );

            IRefactorRenameService refactorService = (IRefactorRenameService)
               DesignSurface.GetService( typeof( IRefactorRenameService ) );
            // A refactoring rename is mirrored onto the web control's ID by
            // DesignerHost_RefactorRename.
            refactorService.RefactorRename += new ComponentRenameEventHandler( DesignerHost_RefactorRename );

            // We're just using this to remove it when we are disposed.
            AddMustRemoveService( typeof( IOTAAspDotNetHtmlModule ), aspDotNetHtmlModule );

            // Correct implementatiion of IWebFormReferenceManger
            ElreviaWebFormReferenceManager referenceManger =
               new ElreviaWebFormReferenceManager( base.DesignerHost, base.CodeDomManager );

            // The same reference manager instance is registered both as
            // IElreviaWebFormReferenceManager (our extension) and as
            // IWebFormReferenceManager.
            AddDisposableService( typeof( IElreviaWebFormReferenceManager ), referenceManger );
            // The reference manager is registered as disposable under one key and only for removal
            // under the other, so one registration governs its lifetime while both keys find it.
            AddMustRemoveService( typeof( IWebFormReferenceManager ), referenceManger );

            // Create the selection management service so that the behaviors 
            // use the correct behavior service for the job.
            IElreviaWebFormSelectionManager elreviaWebFormSelectionManager =
               new ElreviaWebFormSelectionManager( DesignerHost );
            // Registered only here, for HTML modules, so SelectManagedObjects and SelectElements
            // return false for component modules.
            AddDisposableService( typeof( IElreviaWebFormSelectionManager ), elreviaWebFormSelectionManager );

            // Create our web forms builder UI service.
            IWebFormsBuilderUIService builderUIService = new WebFormsBuilderUIService( base.DesignerHost );
            AddDisposableService( typeof( IWebFormsBuilderUIService ), builderUIService );

            // Create our web forms document service.
            IWebFormsDocumentService webFormsDocumentService =
               new WebFormsDocumentService( base.DesignerHost );
            AddDisposableService( typeof( IWebFormsDocumentService ), webFormsDocumentService );

            // Create our extended prop insp list service.
            IPropInspExtendedListService aspPropInspExtendedListService = new AspPropInspExtendedListService(
               base.DesignerHost, aspDotNetHtmlModule );

            AddDisposableService( typeof( IPropInspExtendedListService ), aspPropInspExtendedListService );

            // Create the data environment service.
            IDataEnvironment dataEnvironment = new DataEnvironment( this.DesignerHost );
            AddDisposableService( typeof( IDataEnvironment ), dataEnvironment );

            // The component designer state service
            ComponentDesignerStateService componentDesignerStateService =
               new ComponentDesignerStateService( base.DesignerHost );
            AddDisposableService( typeof( IComponentDesignerStateService ), componentDesignerStateService );

            //*********************************
            //The register directive service
            RegisterDirectiveService registerDirectiveService = new RegisterDirectiveService( base.DesignerHost );
            // Used later by GetNewDirectives, GetPersistChildren, the copy/paste of control
            // mappings and the AddRegisterDirectives calls, each of which checks for its absence.
            AddDisposableService( typeof( IRegisterDirectiveService ), registerDirectiveService );

            // The web administration service.
            WebAdministrationService webAdministrationService = new WebAdministrationService( base.DesignerHost );
            AddDisposableService( typeof( IWebAdministrationService ), webAdministrationService );

            IDesignTimeResourceProviderFactoryService designTimeResourceProviderFactoryService =
               new DummyDesignTimeResourceProviderFactoryService();
            AddDisposableService( typeof( IDesignTimeResourceProviderFactoryService ),
               designTimeResourceProviderFactoryService );

            IThemeResolutionService designTimeThemeService = new DesignTimeThemeService( this.DesignerHost );
            AddDisposableService( typeof( IThemeResolutionService ), designTimeThemeService );

            // Create the Document Directive Service
            DocumentDirectiveService documentDirectiveService = new DocumentDirectiveService();
            // Plain holder for the page's Theme and StyleSheetTheme, filled by
            // LoadDocumentDirectiveAttributes.
            AddDisposableService( typeof( IDocumentDirectiveService ), documentDirectiveService );

            //************************************************************************
            // Create the ElreviaDesignerLoaderHost Instance for ASP
            AspDesignerLoaderHost aspDesignerLoaderHost = new AspDesignerLoaderHost( this );
            // The loader host keeps a reference back to this file so its OverrideReload can ask
            // CanReloadDesigner and report a load error through the HTML module.
            AddDisposableService( typeof( IElreviaDesignerLoaderHost ), aspDesignerLoaderHost );
            //************************************************************************
            //************************************************************************

            // Filter some events and forward them on 
            // to the other Hosts and subscribers to events.
            aspNamingContainerEventsFilter = new AspNamingContainerEventsFilter( base.DesignerHost );
            // Created only for HTML modules, which is why Dispose checks it for null before
            // disposing it.
            aspNamingContainerEventsFilter.AddService();
         }

         //************************************************************************
         //Additional HOST services
         IExtenderProviderService extenderProviderService = (IExtenderProviderService)
            base.DesignerHost.GetService( typeof( IExtenderProviderService ) );
         // The extender provider service is used without a null check, so every design surface
         // that reaches this point must supply it.
         extenderProviderService.AddExtenderProvider( (IExtenderProvider)
            new NameExtenderProvider( base.DesignerHost ) );
         extenderProviderService.AddExtenderProvider( (IExtenderProvider)
            new InheritedNameExtenderProvider( base.DesignerHost ) );
      }

      //***************************************************************
      protected override DesignerLoader CreateDesignerLoader()
      {
         DesignerLoader designerLoader;

         // Same four-way rule as CreateCodeDomManager, but here the HTML test reads the field that
         // the constructor filled.
         bool htmlFile = aspDotNetHtmlModule != null;

         if ((htmlFile && UseNewHtmlModuleLoader)
         || (!htmlFile && useNewComponentLoader))
         {
            // The new loaders get the manager through "as NewCodeDomManager"; the same flags chose
            // that manager type, so the cast finds it.
            if (htmlFile)
               designerLoader = new NewAspHtmlDesignerLoader(
                  CodeDomManager as NewCodeDomManager );
            else
               designerLoader = new NewAspDesignerLoader(
                  CodeDomManager as NewCodeDomManager );
         }
         else
         {
            // The old loaders take both the old manager and the design surface.
            if (htmlFile)
               designerLoader = new AspHtmlDesignerLoader(
                  CodeDomManager as OldCodeDomManager, DesignSurface );
            else
               designerLoader = new AspDesignerLoader(
                  CodeDomManager as OldCodeDomManager, DesignSurface );

            // set the designer specific loader (overrides the CodeDomManager's DesignerLoader service)
            AddMustRemoveService( typeof( IDesignerLoaderService ),
               (IDesignerLoaderService)designerLoader );
         }

         // The Unloading handler removes surface state the loader added; it is attached each time
         // a loader is created here.
         DesignSurface.Unloading += DesignSurface_Unloading;

         // The loader is returned without being loaded; the caller drives the load.
         return designerLoader;
      }

      private void DesignSurface_Unloading( object sender, EventArgs e )
      {
         // The host is cast and used without a null check, so the surface must still provide a
         // designer host while unloading.
         IDesignerHost host = (IDesignerHost)DesignSurface.GetService(
            typeof( IDesignerHost ) );

         IComponent root = host.RootComponent;

         // Only an HttpApplication root is taken out of the container before unloading; a page or
         // control root stays where it is.
         if (root is System.Web.HttpApplication)
            host.Container.Remove( root );

         IExtenderProviderService eps = (IExtenderProviderService)
            host.GetService( typeof( IExtenderProviderService ) );
         // Without an extender provider service, nothing beyond the root removal is done.
         if (eps != null)
         {
            // Runs after the root removal, so an HttpApplication root's designer is no longer
            // among the components visited here.
            foreach (IComponent comp in host.Container.Components)
            {
               IDesigner compDesigner = host.GetDesigner( comp );
               // Only designers that are themselves extender providers are unregistered; other
               // designers are skipped.
               IExtenderProvider extender = compDesigner as IExtenderProvider;

               if (extender != null)
               {
                  eps.RemoveExtenderProvider( extender );
               }
            }
         }
      }

      //***************************************************************
      private void DesignerHost_ComponentChanged( object sender,
            ComponentChangedEventArgs ce )
      {
         // Set while an earlier change is being saved, so changes raised by that save return here
         // at once.
         if (savingContent) return;

         // Only web controls on an HTML module are written back; other components and
         // component-only modules are ignored.
         if (aspDotNetHtmlModule != null
         &&  ce.Component is System.Web.UI.Control)
         {
            IElreviaWebFormDesigner webFormDesigner = (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );
            // The write-back needs a ControlDesigner whose behavior is an InteropBehavior;
            // controls without such a behavior produce no markup update.
            IDesigner d = DesignerHost.GetDesigner( (IComponent)ce.Component );
            if (d is System.Web.UI.Design.ControlDesigner)
            {
               Object oBehavior = ((System.Web.UI.Design.ControlDesigner)d).Behavior;
               if (oBehavior is InteropBehavior)
               {
                  // The flag is raised before saving and cleared in finally, so an exception from
                  // SaveContent or the module notification does not leave all later changes
                  // ignored.
                  savingContent = true;
                  try
                  {
                     ((InteropBehavior)oBehavior).SaveContent( ce );
                     // The module is told of the change only after the behavior has saved the
                     // control's new content.
                     aspDotNetHtmlModule.HtmlComponentChanged();
                  }
                  finally
                  {
                     savingContent = false;
                  }
               }
            }
         }
      }

      private void DesignerHost_RefactorRename( object sender,
         ComponentRenameEventArgs ce )
      {
         // Only web controls are renamed; their ID is set to the new component name so the two
         // stay equal.
         if (ce.Component is Control)
            ((Control)ce.Component).ID = ce.NewName;
      }

      //*************************************************************
      protected override bool CanReloadDesigner
      {
         get
         {
            // False only when an HTML module reports that its HTML is invalid; component modules
            // can always reload. AspDesignerLoaderHost.OverrideReload relies on this answer.
            if (aspDotNetHtmlModule != null)
            {
               if (aspDotNetHtmlModule.IsValidHtml() == false)
               {
                  return false;
               }
            }
            return true;
         }
      }

      /// <summary>
      /// Does nothing for component modules, which have no HTML module to report to.
      /// </summary>
      private void LoadHtmlDesignerError()
      {
         if (aspDotNetHtmlModule != null)
            aspDotNetHtmlModule.LoadHtmlDesignerError();
      }

      //***********************************************************
      protected override bool IsDesignerModifying
      {
         get
         {
            // True while any BeginDesignerChange is unmatched, or whenever the base class reports
            // a modification.
            return (designerChangeCount > 0) || base.IsDesignerModifying;
         }
      }

      //***************************************************************
      protected override void Dispose()
      {
         // The filter exists only for HTML modules, so it is null for component modules and
         // skipped.
         if (aspNamingContainerEventsFilter != null)
         {
            aspNamingContainerEventsFilter.Dispose();
            aspNamingContainerEventsFilter = null;
         }
         if (FileModule != null)
         {
            // Removes the Modified handler added in the constructor.
            FileModule.Modified -= new EventHandler( OnFileModified );
         }
         // The change and rename handlers were only added for HTML modules; each service is looked
         // up again and checked for null before its handler is removed.
         if (DesignSurface != null)
         {
            IComponentChangeService componentChangeService = (IComponentChangeService)
               DesignSurface.GetService( typeof( IComponentChangeService ) );
            if (componentChangeService != null)
            {
               componentChangeService.ComponentChanged -=
                  new ComponentChangedEventHandler( DesignerHost_ComponentChanged );
            }

            IRefactorRenameService refactorService = (IRefactorRenameService)
               DesignSurface.GetService( typeof( IRefactorRenameService ) );
            if (refactorService != null)
            {
               refactorService.RefactorRename -=
                  new ComponentRenameEventHandler( DesignerHost_RefactorRename );
            }
         }
         // Drops the module designer before the base class disposes the rest of the file.
         aspDesigner = null;
         base.Dispose();
      }

      //********************************************************************
      #region IAspInteropFileEventsService Members

      //************************************************************
      void IAspInteropFileEventsService.DesignerCreated( IOTAAspDotNetHtmlDesigner aspDesigner )
      {
         // Remembered so AspInteropDesigner can return it to callers later.
         this.aspDesigner = aspDesigner;
      }

      void IAspInteropFileEventsService.SetDesigner( IRootDesigner rootDesigner )
      {
         // Component modules ignore root designer changes entirely.
         if (aspDotNetHtmlModule != null)
         {
            // The previous designer is kept before overwriting the field so the change can be
            // detected.
            IRootDesigner oldRootDesigner = currentRootDesigner;
            currentRootDesigner = rootDesigner;
            if (rootDesigner != null)
            {
               // HTML is loaded only when a different, non-null designer arrives. For example,
               // passing the same designer twice loads the HTML once, and passing null then the
               // same designer loads it again.
               if (oldRootDesigner != rootDesigner)
               {
                  aspDotNetHtmlModule.LoadHtml();
               }
            }
            else
            {
               // A null designer is reported to the module instead of loading anything.
               aspDotNetHtmlModule.RootDesignerIsNull();
            }
         }
      }

      bool IAspInteropFile.GetRegionContainerElement( IHTMLElement containedElement,
         out IHTMLElement containerElement, out IHTMLElement containerRegionElement )
      {
         // The designer access service is cast without a null check and handed to the helper that
         // locates the region.
         IWebFormDesignerAccess webFormDesignerAccess = (IWebFormDesignerAccess)
            DesignSurface.GetService( typeof( IWebFormDesignerAccess ) );

         // Both out parameters are assigned on every path: the container starts as null and the
         // region comes from the helper, so a false return leaves both null only if the helper
         // returned null.
         containerElement = null;

         int controlOffset;
         Control controlParent;

         containerRegionElement = BehaviorUtils.GetRegionAndParentControlFromElement(
            webFormDesignerAccess, containedElement, out controlOffset, out controlParent );

         if (containerRegionElement != null)
         {
            containerElement = null;
            // The parent control's behavior must implement IHTMLBehaviorAccess; the cast throws
            // InvalidCastException otherwise.
            IControlBehaviorAccess aspController = BehaviorUtils.GetBehaviorFromControl( controlParent );
            containerElement = ((IHTMLBehaviorAccess)(aspController)).HTMLElement;

            // True means an editable region was found and containerElement holds the HTML element
            // of the control that owns it.
            return true;
         }
         return false;
      }

      //*************************************************************
      IOTAAspDotNetHtmlDesigner IAspInteropFile.AspInteropDesigner
      {
         get
         {
            // Null until DesignerCreated has been called, and again after Dispose.
            return aspDesigner;
         }
      }

      //*************************************************************
      IAspInteropBehavior IAspInteropFile.NewInteropBehavior()
      {
         // Each call creates a new behavior bound to the current designer host; nothing is cached
         // or reused.
         return new InteropBehavior( DesignerHost );
      }

      //*************************************************************
      IAspInteropBehavior IAspInteropFile.NewInteropContentBehavior()
      {
         // Same as NewInteropBehavior, but creating the content-region variant of the behavior.
         return new InteropContentBehavior( DesignerHost );
      }

      //*************************************************************
      void IAspInteropFile.OnLoadComplete()
      {
         // The web-form designer service is looked up on every call rather than cached; when the
         // surface has none, the notification is dropped.
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );
         if (elreviaDesigner != null)
            elreviaDesigner.OnLoadComplete();
      }

      //*************************************************************
      void IAspInteropFile.OnLoadStart( AspContentPageInfo contentPageInfo )
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );
         if (elreviaDesigner != null)
            elreviaDesigner.OnLoadStart( contentPageInfo );
      }

      //*************************************************************
      void IAspInteropFile.OnScrollDesigner()
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );
         if (elreviaDesigner != null)
            elreviaDesigner.OnScrollDesigner();
      }

      //************************************************************
      void IAspInteropFile.ClearSelection()
      {
         // An empty array clears the selection; without a selection service the call does nothing.
         ISelectionService selectionService = (ISelectionService)
            DesignSurface.GetService( typeof( ISelectionService ) );
         if (selectionService != null)
            selectionService.SetSelectedComponents( new object[ 0 ] );
      }

      //*****************************************************************
      public AspInteropMarkupFileType MarkupFileType
      {
         get
         {
            // Read from the module without a null check; the constructor must have found the
            // ASP.NET module service.
            return aspDotNetModule.MarkupFileType;
         }
      }
      //*****************************************************************
      string IAspInteropFile.GetNewDirectives( bool clear )
      {
         // Returns null when there is no surface or no register directive service; the clear
         // argument is passed through unchanged.
         if (DesignSurface != null)
         {
            IRegisterDirectiveService aspDirectiveService =
               (IRegisterDirectiveService)DesignSurface.GetService(
                  typeof( IRegisterDirectiveService ) );

            if (aspDirectiveService != null)
               return aspDirectiveService.GetNewDirectives( clear );
         }
         return null;
      }

      //************************************************************
      bool IAspInteropFile.GetPersistChildren( string tagPrefix, string tagName )
      {
         // This can be called while HTML errors are causing controls not to be
         // created
         try
         {
            // Any exception, including one from a missing surface, gives false, the same answer as
            // when the service is absent.
            IRegisterDirectiveService aspDirectiveService =
               (IRegisterDirectiveService)DesignSurface.GetService(
                  typeof( IRegisterDirectiveService ) );

            if (aspDirectiveService != null)
               return aspDirectiveService.GetPersistChildren( tagPrefix, tagName );
            else
               return false;
         }
         catch
         {
            return false;
         }
      }

      //*****************************************************************
      bool IAspInteropFile.CanDragDropToolboxItem()
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         // False when there is no web-form designer service, otherwise the designer's own answer.
         return elreviaDesigner != null &&
                elreviaDesigner.CanDragDropToolboxItem();
      }

      //*****************************************************************
      bool IAspInteropFile.InsertingToolboxItemHtml
      {
         get
         {
            // Both accessors use the designer service without a null check, so the surface must
            // provide one or a NullReferenceException is thrown.
            IElreviaWebFormDesigner elreviaDesigner =
               (IElreviaWebFormDesigner)DesignSurface.GetService(
                  typeof( IElreviaWebFormDesigner ) );

            return elreviaDesigner.InsertingToolboxItemHtml;
         }
         set
         {
            IElreviaWebFormDesigner elreviaDesigner =
               (IElreviaWebFormDesigner)DesignSurface.GetService(
                  typeof( IElreviaWebFormDesigner ) );

            elreviaDesigner.InsertingToolboxItemHtml = value;
         }
      }

      //*****************************************************************
      string IAspInteropFile.ToolboxItemHtml
      {
         get
         {
            // Null when the surface has no web-form designer service.
            IElreviaWebFormDesigner elreviaDesigner =
               (IElreviaWebFormDesigner)DesignSurface.GetService(
                  typeof( IElreviaWebFormDesigner ) );

            if (elreviaDesigner != null)
               return elreviaDesigner.ToolboxItemHtml;
            return null;
         }
      }
      //*****************************************************************
      void IAspInteropFile.DragDropToolboxItem()
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         // Without a web-form designer service the drop is ignored.
         if (elreviaDesigner != null)
            elreviaDesigner.DragDropToolboxItem();
      }

      //*****************************************************************
      bool IAspInteropFile.SelectManagedObjects( IHTMLControlRange htmlControlRange )
      {
         IElreviaWebFormSelectionManager selectionManager =
            (IElreviaWebFormSelectionManager)DesignSurface.GetService(
               typeof( IElreviaWebFormSelectionManager ) );

         // The selection manager is registered in AddAdditionalServices for HTML modules; when
         // absent the result is false.
         return selectionManager != null &&
                selectionManager.SelectManagedObjects( htmlControlRange );
      }

      //*****************************************************************
      bool IAspInteropFile.SelectElements()
      {
         IElreviaWebFormSelectionManager selectionManager =
            (IElreviaWebFormSelectionManager)DesignSurface.GetService(
               typeof( IElreviaWebFormSelectionManager ) );

         return selectionManager != null &&
                selectionManager.SelectElements();
      }

      //*****************************************************************
      void IAspInteropFile.GetSelectableComponents( ISelectableComponents selectableComponents )
      {
         // The interface member forwards to the private helper below.
         GetSelectableComponents( selectableComponents );
      }
      //*****************************************************************
      private void GetSelectableComponents( ISelectableComponents selectableComponents )
      {
         // Without a surface or a naming container service, nothing is added to the list.
         if (DesignSurface != null)
         {
            IContainer container = (IContainer)DesignSurface.GetService( typeof( IContainer ) );
            IWebDesignerNamingContainerService webDesignerNamingContainerService =
               (IWebDesignerNamingContainerService)DesignSurface.GetService(
               typeof( IWebDesignerNamingContainerService ) );

            if (webDesignerNamingContainerService != null)
            {
               // The collection includes the root as well as every other component, so a root with
               // a usable name is listed too.
               ComponentCollection components = webDesignerNamingContainerService.AllComponentsAndRoot;
               string name;

               foreach (IComponent component in components)
               {
                  // HTML server controls are skipped; only web controls and other components are
                  // offered for selection.
                  if (component is System.Web.UI.HtmlControls.HtmlControl)
                     continue;

                  name = null;
                  // In ASP.NET the root.Name is null, but it MUST have a site,
                  // otherwise the TypeDescriptor.GetComponentName returns the wrong
                  // information.
                  if (component.Site != null)
                  {
                     name = component.Site.Name;
                  }

                  // A component with no site or an empty site name is skipped, so a root whose
                  // site name is null never appears in the list.
                  if (!String.IsNullOrEmpty( name ))
                  {
                     // The listed name is recomputed through TypeDescriptor, the same function
                     // FindComponent compares against, so a name offered here can be selected
                     // again by SelectComponentName.
                     name = TypeDescriptor.GetComponentName( component );

                     // the names are the same - htmlembedded controls are referenced out
                     // properly - which is how they'd show up in html.
                     selectableComponents.Add( name, name, component.GetType().FullName );
                  }
               }
            }
         }
      }
      //***************************************************
      void IAspInteropFile.SelectComponentName( string name )
      {
         // An unknown name leaves the current selection untouched instead of clearing it.
         object[] components = new object[] { FindComponent( name ) };
         if (components[ 0 ] != null)
         {
            ISelectionService selectionService = (ISelectionService)
               DesignSurface.GetService( typeof( ISelectionService ) );
            // The selection service is used without a null check once a component has been found.
            selectionService.SetSelectedComponents( components );
         }
      }
      //*******************************************************
      private IComponent FindComponent( string name )
      {
         // Same filters as GetSelectableComponents: HTML controls and unsited components are
         // skipped. The naming container service is used without a null check.
         IWebDesignerNamingContainerService webDesignerNamingContainerService =
            (IWebDesignerNamingContainerService)DesignSurface.GetService(
            typeof( IWebDesignerNamingContainerService ) );

         ComponentCollection components = webDesignerNamingContainerService.AllComponentsAndRoot;

         foreach (IComponent component in components)
         {
            if (component is System.Web.UI.HtmlControls.HtmlControl)
               continue;

            // The first component whose TypeDescriptor name equals the given name wins; null is
            // returned when none match.
            if (((component.Site != null)) && (name == TypeDescriptor.GetComponentName( component )))
            {
               return component;
            }
         }
         return null;
      }

      private string ControlNameOfElement( IHTMLElement htmlElement )
      {
         // Returns the id of an element marked runat="server", compared without regard to case,
         // and null otherwise.
         object oAttr = htmlElement.getAttribute( "runat", 0 );
         string runatattr = oAttr as string;
         // A missing or non-string runat value becomes null, and String.Compare ranks null below
         // "server", so the element is treated as not server-side. For example runat="Server"
         // id="btn1" gives "btn1", while no runat gives null.
         if (String.Compare( runatattr, "server", true, CultureInfo.InvariantCulture ) == 0)
         {
            oAttr = htmlElement.getAttribute( "id", 0 );
            string name = oAttr as string;
            // An empty or missing id also gives null, so the element adds no name.
            if (name != null && name.Length > 0)
               return name;
         }
         return null;
      }

      //******************************************************
      private bool ScanHTMLListChidren( IHTMLElement parentHTMLElement, IList list )
      {
         // Walks the subtree depth first, appending each runat server descendant's id in document
         // order. For example div > (span id=a > input id=b), p id=c, all runat server, appends a,
         // b, c.
         IHTMLElementCollection children = (IHTMLElementCollection)parentHTMLElement.children;
         if (children != null)
         {
            int count = children.length;
            for (int i = 0; i < count; i++)
            {
               IHTMLElement childHTMLElement = (IHTMLElement)children.item( i, i );
               // Null children are skipped, and recursion continues into every non-null child
               // whether or not it was a server control.
               if (childHTMLElement != null)
               {
                  string controlName = ControlNameOfElement( childHTMLElement );
                  if (controlName != null)
                     list.Add( controlName );
                  ScanHTMLListChidren( childHTMLElement, list );
               }
            }
         }
         // True when the list is non-empty after the walk, which counts entries that were in the
         // list before the call as well.
         return list.Count > 0;
      }
      //*************************************************
      void IAspInteropFile.SaveHtmlDesigner()
      {
         // Does nothing for component modules.
         if (aspDotNetHtmlModule != null)
            aspDotNetHtmlModule.SaveHtmlDesigner();
      }

      //***************************************************
      void IAspInteropFile.ReloadHtmlDesigner()
      {
         ((IInteropFile)this).ReloadDesigner( true );
      }

      string IAspInteropFile.GetControlTypeName( string tagPrefix, string typeName )
      {
         IWebFormReferenceManager referenceManager =
            (IWebFormReferenceManager)DesignSurface.GetService(
               typeof( IWebFormReferenceManager ) );
         if (referenceManager != null)
         {
            // Returns the full type name for a tag prefix and name pair, or null when there is no
            // reference manager or the pair does not resolve to a type.
            System.Type controlType = referenceManager.GetObjectType( tagPrefix, typeName );
            if (controlType != null)
            {
               return controlType.FullName;
            }
         }

         return null;
      }

      void IAspInteropFile.TakeControlNamesSnapshot()
      {
         IElreviaWebFormReferenceManager referenceManager =
            (IElreviaWebFormReferenceManager)DesignSurface.GetService(
               typeof( IElreviaWebFormReferenceManager ) );

         // Without the reference manager, which is registered only for HTML modules, no snapshot
         // is taken.
         if (referenceManager != null)
            referenceManager.TakeControlNamesSnapshot();
      }

      //***************************************************
      object IAspInteropFile.SaveComponentEventNames( IHTMLElement htmlElement )
      {
         // The element's own ID goes first, then its descendants' IDs. The returned dictionary, or
         // null, is opaque to the caller and meant to be handed back to
         // RestoreComponentEventNames.
         ArrayList names = new ArrayList();
         string runAtID = ControlNameOfElement( htmlElement );
         if (runAtID != null)
            names.Add( runAtID );

         ScanHTMLListChidren( htmlElement, names );
         return SaveComponentEventNames( names );
      }

      //***************************************************
      void IAspInteropFile.RestoreComponentEventNames( object ComponentEvents )
      {
         // A null or non-dictionary argument becomes null here, and RestoreComponentEventNames
         // then restores nothing.
         RestoreComponentEventNames( ComponentEvents as IDictionary );
      }

      //**************************************************
      void IAspInteropFile.CreateNewRunAtControl( IHTMLElement htmlElement )
      {
         // A control that fails to build, or that comes back as an ErrorControl, gets no
         // design-time behavior.
         RunAtControlCreator controlCreater = new RunAtControlCreator( base.DesignerHost, false );
         Control control = controlCreater.CreateControl( htmlElement );

         if ((control != null) && !(control is ErrorControl))
         {
            IOTAAspDotNetHtmlDesigner designerService = (IOTAAspDotNetHtmlDesigner)
               DesignSurface.GetService(
               typeof( IOTAAspDotNetHtmlDesigner ) );

            if (designerService != null)
            {
               // After attaching the behavior, the container is checked for a component under the
               // element's id; when there is none, the behavior is detached again so the element
               // does not keep a behavior without a control.
               designerService.AttachHTMLControlBehavior( htmlElement );

               object oID = htmlElement.getAttribute( "id", 0 );
               string id = oID as string;

               if (DesignSurface.ComponentContainer.Components[ id ] == null)
                  designerService.RemoveHTMLControlBehavior( htmlElement );
            }
         }
      }

      //**************************************************
      void IAspInteropFile.CreateRunAtControlChildren()
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         if (elreviaDesigner != null)
            elreviaDesigner.CreateRunAtControlChildren();
      }

      //*****************************************************
      void IAspInteropFile.CreateRunAtControlSelection( object range,
         IHTMLDocument2 document2 )
      {
         // A new scanner is created for each call and does the whole job of creating controls for
         // the selected range.
         RunAtScanner rs = new RunAtScanner( base.DesignerHost );
         rs.CreateRunAtControlSelection( range, document2 );
      }

      //*****************************************************
      void IAspInteropFile.GetViewLinkDocuments( IViewLinkDocuments documents,
         ViewLinkDocumentType type )
      {
         // Each document the designer returns is added to the caller's collection; with no
         // designer or no views, the collection is left as it was.
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );
         if (elreviaDesigner != null)
         {
            IEnumerable views = elreviaDesigner.GetViewLinkDocuments( type );
            if (views != null)
            {
               foreach (IHTMLDocument htmlDoc in views)
               {
                  documents.Add( htmlDoc );
               }
            }
         }

         // The runtime callable wrapper for the caller's collection is released on every path, so
         // that collection object must not be used through this wrapper after the call.
         System.Runtime.InteropServices.Marshal.ReleaseComObject( documents );
      }

      //*****************************************************
      void IAspInteropFile.BeginDesignerChange()
      {
         // Begin and End calls must be paired; each Begin raises the depth that
         // IsDesignerModifying reads.
         designerChangeCount++;
      }
      void IAspInteropFile.EndDesignerChange()
      {
         // An End without a matching Begin takes the count below zero, and since
         // IsDesignerModifying only tests for a positive value, a later Begin then brings it back
         // to zero and reports no modification.
         designerChangeCount--;
      }

      //****************************************************
      void IAspInteropFile.PasteFromClipboard()
      {
         // The runat server control type is determined from either the Namespace
         // or from a Register. So let the behavior namager figure out the right
         // one for us, and just paste, no control wizard needed.

         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );
         // Without a web-form designer service, the paste is ignored.
         if (elreviaDesigner != null)
            elreviaDesigner.PasteFromClipboard();

      }

      //***************************************************
      string IAspInteropFile.CopySelectedControlMappings( IHTMLControlRange htmlControlRange )
      {
         // Returns the register directives for the selected controls as text, or null without the
         // service; PasteControlMappings takes such text back.
         IRegisterDirectiveService registerDirectiveService =
            (IRegisterDirectiveService)DesignSurface.GetService(
               typeof( IRegisterDirectiveService ) );
         if (registerDirectiveService != null)
            return registerDirectiveService.CopySelectedControlMappings( htmlControlRange );

         return null;
      }

      //***************************************************
      bool IAspInteropFile.CanPasteComponent()
      {
         IElreviaWebFormDesigner elreviaDesigner = (IElreviaWebFormDesigner)
            DesignSurface.GetService( typeof( IElreviaWebFormDesigner ) );

         // False when there is no web-form designer service.
         return elreviaDesigner != null &&
            elreviaDesigner.CanPasteComponent();
      }

      //***************************************************
      void IAspInteropFile.PasteControlMappings( string directives )
      {
         IRegisterDirectiveService registerDirectiveService =
            (IRegisterDirectiveService)DesignSurface.GetService(
               typeof( IRegisterDirectiveService ) );
         // Without a register directive service the directives are dropped.
         if (registerDirectiveService != null)
            registerDirectiveService.PasteControlMappings( directives );
      }

      //***************************************************
      void IAspInteropFile.OnDoubleClickDesigner()
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );
         // Without a web-form designer service the double-click is ignored.
         if (elreviaDesigner != null)
            elreviaDesigner.OnDoubleClickDesigner();
      }

      #region Helpful Routines

      //*****************************************************
      private IDictionary SaveComponentEventNames( IList componentNames )
      {
         // Both levels of the dictionary are created lazily. For example, names ["btn1","lbl1"]
         // where only btn1 has a Click handler "btn1_Click" give { "btn1" → { Click property name
         // → "btn1_Click" } }, and a list with no bound handlers gives null.
         IDictionary componentEvents = null;
         // The event binding service is only dereferenced once a named control is found, so an
         // empty name list never touches it.
         IEventBindingService eventBindingService = (IEventBindingService)
            DesignSurface.GetService( typeof( IEventBindingService ) );

         foreach (string componentName in componentNames)
         {
            // Names that do not match a component in the container, or that match a non-control
            // component, are skipped.
            IComponent component = DesignSurface.ComponentContainer.Components[ componentName ];

            if ((component != null) && (component is Control))
            {
               EventDescriptorCollection events = TypeDescriptor.GetEvents( component );
               // The event binding service turns each event into a property whose value is the
               // name of the handler method bound to it.
               PropertyDescriptorCollection propertyDescriptors = eventBindingService.GetEventProperties( events );
               IDictionary names = null;

               foreach (PropertyDescriptor eventPropertyDescriptor in propertyDescriptors)
               {
                  Type t = eventPropertyDescriptor.GetType();
                  string name = eventPropertyDescriptor.Name;
                  object oEventName = eventPropertyDescriptor.GetValue( component );

                  // Only string values are kept, so events with no bound handler add nothing.
                  if (oEventName is string)
                  {
                     if (names == null)
                     {
                        names = new Hashtable();
                        if (componentEvents == null)
                        {
                           componentEvents = new Hashtable();
                        }
                        // A name listed twice that has bound handlers reaches Add a second time,
                        // and Hashtable.Add throws ArgumentException for a key that is already
                        // present.
                        componentEvents.Add( componentName, names );
                     }
                     names.Add( name, oEventName );
                  }
               }
            }
         }

         return componentEvents;
      }

      //**********************************************************
      private void RestoreComponentEventNames( IDictionary componentEvents )
      {
         // The event binding service is fetched before the null check but only used when a saved
         // component is still present.
         IEventBindingService eventBindingService = (IEventBindingService)
            DesignSurface.GetService( typeof( IEventBindingService ) );

         // A null snapshot, which is also what a non-dictionary argument becomes, restores
         // nothing.
         if (componentEvents == null)
            return;

         foreach (DictionaryEntry entry in componentEvents)
         {
            string componentName = (string)entry.Key;
            IComponent component = DesignSurface.ComponentContainer.Components[ componentName ];
            // Components that disappeared during the reload, or that are no longer controls, are
            // skipped.
            if ((component != null) && (component is Control))
            {
               EventDescriptorCollection events = TypeDescriptor.GetEvents( component );
               PropertyDescriptorCollection propertyDescriptors = eventBindingService.GetEventProperties( events );

               // Each value must be the inner dictionary built by SaveComponentEventNames; any
               // other shape throws InvalidCastException.
               IDictionary names = (IDictionary)entry.Value;
               foreach (DictionaryEntry nameEntry in names)
               {
                  string propertyName = (string)nameEntry.Key;
                  string eventName = (string)nameEntry.Value;

                  PropertyDescriptor descriptor = propertyDescriptors[ propertyName ];
                  // Event properties the recreated control no longer has are skipped; the rest get
                  // their handler method name back through SetValue.
                  if (descriptor != null)
                  {
                     descriptor.SetValue( component, eventName );
                  }
               }
            }
         }
      }
      #endregion

      private bool StartsWithAspTag( string html )
      {
         // Only newline, carriage return and space are trimmed, so markup that starts with a tab
         // does not begin with "<" and gives false.
         char[] trimChars = new char[] { '\n', '\r', ' ' };
         html = html.Trim( trimChars );

         if (html.StartsWith( "<" ))
         {
            // The tag name ends at the first ">" or space, whichever comes first. Because IndexOf
            // returns -1 when a character is missing, markup with no space, such as "<asp:Label>",
            // gives -1 and fails the test below.
            int endTagOrSpace = Math.Min( html.IndexOf( ">" ), html.IndexOf( " " ) );
            if (endTagOrSpace >= 4)
            {
               html = html.Substring( 0, endTagOrSpace );
               int i = html.IndexOf( ":" );
               // Requires at least one prefix character before the colon and one name character
               // after it. For example "<asp:Button id=x>" ends at the space at 11, the colon is
               // at 4, and 4 >= 2 and 11 >= 6 give true.
               return i >= 2 && endTagOrSpace >= i + 2;
            }
         }

         return false;
      }

      //*******************************************************
      void IAspInteropFile.BeginReloadHtml( IHTMLElement htmlElement, string html,
         bool innerHtml, ref bool parseError, ref bool forceOuterReload )
      {
         // The flags are reset first so every return path reports this call's result, even when an
         // exception cuts the work short.
         inReloadHtml = true;
         forceOuterReload = false;
         reloadParseError = false;

         try
         {
            // The IDs are collected from the current markup before anything is replaced, so they
            // name the controls that the reload is about to recreate.
            ArrayList names = new ArrayList();
            string runAtID = ControlNameOfElement( htmlElement );
            if (runAtID != null)
               names.Add( runAtID );

            ScanHTMLListChidren( htmlElement, names );

            if (runAtID != null)
            {
               string savedHTML = null;
               string newHTML = null;
               // For an inner reload the new inner markup is put into the element so its full
               // outerHTML can be read and parsed as one unit.
               if (innerHtml)
               {
                  savedHTML = htmlElement.innerHTML;
                  htmlElement.innerHTML = html;
                  newHTML = htmlElement.outerHTML;
                  // Set true only on this inner path, and only when the element itself is a server
                  // control.
                  forceOuterReload = true;
               }
               else
               {
                  newHTML = html;
               }

               reloadParseError = false;

               // The parse check runs for inner reloads, and for outer reloads only when the new
               // markup opens with a prefixed tag.
               if ((innerHtml) || (StartsWithAspTag( html )))
               {
                  try
                  {
                     IComponent component =
                        DesignSurface.ComponentContainer.Components[ runAtID ];

                     if (component != null)
                     {
                        IDesigner designer = DesignerHost.GetDesigner( component );
                        if (designer is ControlDesigner)
                        {
                           // Only controls whose designer is read-only are test-parsed; the markup
                           // goes through ErrorControl.CleanBorlTags before parsing.
                           if (((ControlDesigner)designer).ReadOnly)
                           {
                              newHTML = ErrorControl.CleanBorlTags( newHTML );
                              // A failed parse counts as an error only for inner reloads: a null
                              // result gives innerHtml, so an outer reload that fails to parse
                              // still goes ahead.
                              reloadParseError = (ControlParser.ParseControl( DesignerHost,
                                 newHTML ) == null) ? innerHtml : false;
                           }
                        }
                     }
                  }
                  catch
                  {
                     // Any exception while finding the component or parsing counts as a parse
                     // error, for outer reloads as well.
                     reloadParseError = true;
                  }
               }
               // savedHTML is set only on the inner path, so only an inner reload that failed gets
               // its old inner markup back; a successful one keeps the new markup.
               if (reloadParseError && savedHTML != null)
               {
                  htmlElement.innerHTML = savedHTML;
               }
            }

            // Only an error-free reload takes the event snapshot and starts a partial reload. The
            // designer service is used without a null check, and the empty catch below absorbs the
            // resulting exception if it is missing.
            if (!reloadParseError)
            {
               reloadComponentEvents = SaveComponentEventNames( names );

               IElreviaWebFormDesigner elreviaDesigner =
                  (IElreviaWebFormDesigner)DesignSurface.GetService(
                     typeof( IElreviaWebFormDesigner ) );
               elreviaDesigner.BeginPartialReload();
            }
         }
         catch
         {
         }

         // The caller learns about a parse error through this ref parameter even when the catch
         // above was taken.
         parseError = reloadParseError;
      }

      //***************************************************
      void IAspInteropFile.EndReloadHtml( IHTMLElement parentElement )
      {
         // Cleared first, so the flag is false again even if the code below throws.
         inReloadHtml = false;
         try
         {
            if (!reloadParseError)
            {
               // A new scanner recreates server controls for the reloaded markup under the parent
               // element, before the partial reload is ended.
               RunAtScanner rs = new RunAtScanner( base.DesignerHost, true );
               rs.CreateRunAtControlChildren( parentElement );

               IElreviaWebFormDesigner elreviaDesigner =
                  (IElreviaWebFormDesigner)DesignSurface.GetService(
                     typeof( IElreviaWebFormDesigner ) );
               // If the scan throws, the catch skips both this call and the event restore.
               elreviaDesigner.EndPartialReload();

               if (reloadComponentEvents != null)
               {
                  // Handlers are restored after the controls are recreated, so the new components
                  // can be found under their IDs.
                  RestoreComponentEventNames( reloadComponentEvents );
               }
            }
         }
         catch
         {
         }
      }

      //****************************************************
      bool IAspInteropFile.IsComponentTrayActive()
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         // False when there is no web-form designer service.
         return elreviaDesigner != null &&
            elreviaDesigner.IsComponentTrayActive();
      }

      //*****************************************************
      string IAspInteropFile.RootClassName
      {
         get
         {
            // Gives namespace plus type name, for example "WebApp1" and "WebForm1" make
            // "WebApp1.WebForm1", and null when there is no manager or either part is missing.
            CodeNamespace codeNamespace = null;
            CodeTypeDeclaration codeTypeDeclaration = null;
            if (CodeDomManager != null)
            {
               CodeDomManager.GetRootInfo( out codeNamespace, out codeTypeDeclaration );
            }

            if (codeNamespace != null && codeTypeDeclaration != null)
            {
               return codeNamespace.Name + "." + codeTypeDeclaration.Name;
            }
            return null;
         }
      }

      //******************************************************
      void IAspInteropFile.LoadDocumentDirectiveAttributes(
         IAspInteropMarkupFile aspInteropMarkupFile )
      {
         // The argument must be the concrete AspInteropMarkupFile; any other implementation throws
         // InvalidCastException.
         AspMarkupFile aspMarkupFile = ((AspInteropMarkupFile)aspInteropMarkupFile).AspMarkupFile;

         string theme = aspMarkupFile.DocumentDirective.Theme;
         string styleSheetTheme = aspMarkupFile.DocumentDirective.StyleSheetTheme;

         // The service comes from the designer host without a null check, and it is registered in
         // AddAdditionalServices only for HTML modules.
         IDocumentDirectiveService documentDirectiveService =
            (IDocumentDirectiveService)DesignerHost.GetService(
               typeof( IDocumentDirectiveService ) );

         documentDirectiveService.Theme = theme;
         documentDirectiveService.StyleSheetTheme = styleSheetTheme;
      }
      //******************************************************
      void IAspInteropFile.AddRegisterDirectives(
         IAspInteropMarkupFile aspInteropMarkupFile )
      {
         // Same cast to the concrete markup file as LoadDocumentDirectiveAttributes; without the
         // service nothing is added.
         IRegisterDirectiveService registerDirectiveService =
            (IRegisterDirectiveService)DesignSurface.GetService(
               typeof( IRegisterDirectiveService ) );
         if (registerDirectiveService != null)
            registerDirectiveService.AddRegisterDirectives(
               ((AspInteropMarkupFile)aspInteropMarkupFile).AspMarkupFile );
      }

      //******************************************************
      void IAspInteropFile.AddMasterRegisterDirectives(
         IAspInteropMarkupFile aspInteropMarkupFile )
      {
         IRegisterDirectiveService registerDirectiveService =
            (IRegisterDirectiveService)DesignSurface.GetService(
               typeof( IRegisterDirectiveService ) );
         // Same pattern as AddRegisterDirectives, passing the markup file to the master-page
         // variant.
         if (registerDirectiveService != null)
            registerDirectiveService.AddMasterRegisterDirectives(
               ((AspInteropMarkupFile)aspInteropMarkupFile).AspMarkupFile );
      }

      //******************************************************
      void IAspInteropFile.InsertUserControl( string filePath, string fileName )
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         // Without a web-form designer service the insert is ignored.
         if (elreviaDesigner != null)
            elreviaDesigner.InsertUserControl( filePath, fileName );
      }

      //******************************************************
      bool IAspInteropFile.HasDesignableWebFormType()
      {
         if (CodeDomManager != null)
         {
            try
            {
               // Any manager that can produce a root serializer counts as a designable type; a
               // null serializer or any exception counts as not designable.
               CodeDomSerializerBase rootSerializer = CodeDomManager.GetRootSerializer();
               return !(rootSerializer == null);
            }
            catch
            {
               return false;
            }
         }
         return false;
      }

      //********************************************************
      AspSelectionState IAspInteropFile.AspSelectionState
      {
         get
         {
            // No surface, no selection service or an empty selection all give NoSelection.
            if (DesignSurface != null)
            {
               ISelectionService selection =
                  (ISelectionService)DesignSurface.GetService(
                  typeof( ISelectionService ) );
               if (selection != null && selection.SelectionCount > 0)
               {
                  object primary = selection.PrimarySelection;
                  // The root is tested first, so a page root, which is itself a Control, reports
                  // Page rather than Control.
                  if ((primary != null) && (primary == (object)DesignerHost.RootComponent))
                     return AspSelectionState.Page;

                  if (primary is Control)
                     return AspSelectionState.Control;

                  // Any other primary selection, including a null primary while the count is above
                  // zero, reports Object.
                  return AspSelectionState.Object;
               }
            }
            return AspSelectionState.NoSelection;
         }
      }

      //*********************************************************
      IInteropWindow IAspInteropFile.ComponentTray
      {
         get
         {
            IElreviaWebFormDesigner elreviaDesigner =
               (IElreviaWebFormDesigner)DesignSurface.GetService(
                  typeof( IElreviaWebFormDesigner ) );

            // New wrapper objects are built around the designer's tray on each read; null is
            // returned when there is no designer or no tray.
            if ((elreviaDesigner != null) &&
                 (elreviaDesigner != null) &&
                 (elreviaDesigner.ComponentTray != null))
            {
               WebFormComponentTrayWindow webFormComponentTrayWindow =
                  new WebFormComponentTrayWindow( elreviaDesigner.ComponentTray );
               return new InteropWindow( webFormComponentTrayWindow );
            }
            return null;
         }
      }

      //*********************************************************
      bool IAspInteropFile.CanDragDrop( object dataObject,
         ref object newdataObject,
         ref bool dragDropTool,
         ref string html )
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         // The raw COM data object is wrapped in a Windows Forms DataObject, and the ref arguments
         // go to the designer and back unchanged by this code.
         return elreviaDesigner != null &&
            elreviaDesigner.CanDragDrop( new DataObject( dataObject ),
               ref newdataObject, ref dragDropTool, ref html );
      }
      //***********************************************************
      bool IAspInteropFile.DroppingWebControlTool
      {
         get
         {
            // Both accessors use the designer service without a null check, so the surface must
            // provide one.
            IElreviaWebFormDesigner elreviaDesigner =
               (IElreviaWebFormDesigner)DesignSurface.GetService(
                  typeof( IElreviaWebFormDesigner ) );

            return elreviaDesigner.DroppingWebControlTool;
         }
         set
         {
            IElreviaWebFormDesigner elreviaDesigner =
               (IElreviaWebFormDesigner)DesignSurface.GetService(
                  typeof( IElreviaWebFormDesigner ) );

            elreviaDesigner.DroppingWebControlTool = value;
         }
      }
      //***********************************************************
      string IAspInteropFile.GetDefaultContentPageInner()
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         // Used without a null check; the designer service must exist.
         return elreviaDesigner.GetDefaultContentPageInner();
      }
      //***********************************************************
      void IAspInteropFile.GetThemeStyleSheets( IThemeStyleSheets themeStyleSheets )
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         // Used without a null check; the designer service must exist.
         elreviaDesigner.GetThemeStyleSheets( themeStyleSheets );
      }
      //***********************************************************
      bool IAspInteropFile.DroppingUserControlFile
      {
         get
         {
            // Like DroppingWebControlTool, both accessors require the designer service to be
            // present.
            IElreviaWebFormDesigner elreviaDesigner =
               (IElreviaWebFormDesigner)DesignSurface.GetService(
                  typeof( IElreviaWebFormDesigner ) );

            return elreviaDesigner.DroppingUserControlFile;
         }
         set
         {
            IElreviaWebFormDesigner elreviaDesigner =
               (IElreviaWebFormDesigner)DesignSurface.GetService(
                  typeof( IElreviaWebFormDesigner ) );

            elreviaDesigner.DroppingUserControlFile = value;
         }
      }
      //***********************************************************
      void IAspInteropFile.DragDrop( object dataObject )
      {
         IElreviaWebFormDesigner elreviaDesigner =
            (IElreviaWebFormDesigner)DesignSurface.GetService(
               typeof( IElreviaWebFormDesigner ) );

         // The raw data object is wrapped the same way as in CanDragDrop; without a designer the
         // drop is ignored.
         if (elreviaDesigner != null)
            elreviaDesigner.DragDrop( new DataObject( dataObject ) );
      }

      //***********************************************************
      void IAspInteropFile.FlushComponentDesignerState()
      {
         // A new controller is built for each call and saves the designers' state at once.
         ComponentDesignerStateTableController componentDesignerStateTableController =
            new ComponentDesignerStateTableController( DesignerHost );
         componentDesignerStateTableController.Save();
      }

      //***********************************************************
      void IAspInteropFile.ProcessSmartTasksMessage( IntPtr hwnd, int msg,
         IntPtr wparam, IntPtr lparam, out bool handled, out bool dispatch )
      {
         // Both outputs default to false, which is what the caller gets when there is no designer
         // service.
         handled = false;
         dispatch = false;

         IElreviaWebFormDesigner elreviaDesigner = (IElreviaWebFormDesigner)
            DesignerHost.GetService(
               typeof( IElreviaWebFormDesigner ) );

         if (elreviaDesigner != null)
            elreviaDesigner.ProcessSmartTasksMessage( hwnd, msg, wparam,
               lparam, out handled, out dispatch );
      }

      //***********************************************************
      void IAspInteropFile.SubstituteContentBehavior(
         IAspInteropBehaviorElement element )
      {
         // This and the following content-region members look the designer up through the designer
         // host and do nothing when it is missing.
         IElreviaWebFormDesigner elreviaDesigner = (IElreviaWebFormDesigner)
            DesignerHost.GetService( typeof( IElreviaWebFormDesigner ) );

         if (elreviaDesigner != null)
            elreviaDesigner.SubstituteContentBehavior( element );
      }
      //***********************************************************
      void IAspInteropFile.GetContentElements( IContentElements contentElements )
      {
         IElreviaWebFormDesigner elreviaDesigner = (IElreviaWebFormDesigner)
            DesignerHost.GetService( typeof( IElreviaWebFormDesigner ) );

         if (elreviaDesigner != null)
            elreviaDesigner.GetContentElements( contentElements );
      }
      //***********************************************************
      void IAspInteropFile.ClearContentList()
      {
         IElreviaWebFormDesigner elreviaDesigner = (IElreviaWebFormDesigner)
            DesignerHost.GetService( typeof( IElreviaWebFormDesigner ) );

         if (elreviaDesigner != null)
            elreviaDesigner.ClearContentList();
      }
      //***********************************************************
      void IAspInteropFile.AddContent( string contentName, string id, string dtid,
         string userHTML )
      {
         IElreviaWebFormDesigner elreviaDesigner = (IElreviaWebFormDesigner)
            DesignerHost.GetService( typeof( IElreviaWebFormDesigner ) );

         if (elreviaDesigner != null)
            elreviaDesigner.AddContent( contentName, id, dtid, userHTML );
      }
      #endregion

      #region WebAdmin
      //**********************************************************************
      private class WebAdministrationService : IWebAdministrationService
      {
         /// <summary>
         /// Resolves the project and its admin-tool service from the host each time Start runs.
         /// </summary>
         private IDesignerHost host;

         public WebAdministrationService( IDesignerHost host )
         {
            this.host = host;
         }

         void IWebAdministrationService.Start( IDictionary arguments )
         {
            // The project must be registered on the host and implement IOTAServiceProvider, and
            // the admin tool service must exist; none of these is checked for null.
            IOTAProject project = (IOTAProject)host.GetService( typeof( IOTAProject ) );
            IOTAAspStartAdministractiveTool adminTool =
               (IOTAAspStartAdministractiveTool)((IOTAServiceProvider)project).GetService(
                  typeof( IOTAAspStartAdministractiveTool ) );
            
            string clrPath = HttpRuntime.ClrInstallDirectory;

            adminTool.StartAdministrativeTool();
         }
      }
      #endregion

      #region Theme/language services
      //*********************************************************
      private class DocumentDirectiveService : IDocumentDirectiveService
      {
         /// <summary>
         /// Both values stay null until LoadDocumentDirectiveAttributes copies them from the markup
         /// file's document directive.
         /// </summary>
         private string theme = null;
         private string styleSheetTheme = null;

         string IDocumentDirectiveService.StyleSheetTheme
         {
            get
            {
               return styleSheetTheme;
            }
            set
            {
               styleSheetTheme = value;
            }
         }

         string IDocumentDirectiveService.Theme
         {
            get
            {
               return theme;
            }
            set
            {
               theme = value;
            }
         }

         public DocumentDirectiveService()
         {
         }
      }
      #endregion

      class AspDesignerLoaderHost : IElreviaDesignerLoaderHost
      {
         /// <summary>
         /// The owning interop file, whose reload check and error report this host uses.
         /// </summary>
         AspInteropFile _aspInteropFile;

         public AspDesignerLoaderHost( AspInteropFile aspInteropFile )
         {
            _aspInteropFile = aspInteropFile;
         }

         /// <summary>
         /// Returns true to take over the reload when the file's HTML is invalid, after reporting
         /// the load error; otherwise returns false so the normal reload goes ahead.
         /// </summary>
         bool IElreviaDesignerLoaderHost.OverrideReload()
         {
            if (_aspInteropFile.CanReloadDesigner == false)
            {
               _aspInteropFile.LoadHtmlDesignerError();
               return true;
            }
            return false;
         }
      }
   }
}
