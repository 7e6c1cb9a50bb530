// Stands in for the native IDE core: its command line. `IdeHost <job> [args]` starts the parts
// as the core did and runs one job; `IdeHost` alone lists the jobs.
using System;
using System.Collections;

namespace IdeHost
{
    public delegate int Job(string[] args);

    public static class Program
    {
        /// <summary>
        /// The jobs of the parts that are built: name, what it does, and the code that runs it.
        /// A part adds its jobs here, one line each.
        /// </summary>
        public static readonly object[][] Jobs = new object[][] {
            new object[] { "services", "start the IDE services and list what the host registered", (Job)Jobs031.Services },
            new object[] { "codeupdate", "file offset length text: replace text in a file through CodeUpdater (032)", (Job)Jobs031.CodeUpdate },
            new object[] { "helpinsight", "doc.xml member-id: a member's XML documentation as help HTML (032)", (Job)Jobs031.HelpInsight },
            new object[] { "project-file", "file.dproj [name value]: list an MSBuild project's properties and items through the project bridge; set a property and save (031)", (Job)Jobs031Bridge.ProjectFile },
            new object[] { "designer-services", "[width height]: list the designer services the host application created; set the designer grid (031)", (Job)Jobs031Bridge.DesignerServices },
            new object[] { "designer-popup", "Component1.cs [selection|container|tray|component-tray]: open a component's designer and show its context menu (031)", (Job)Jobs031Popup.DesignerPopup },
            new object[] { "message", "group file line text: a tool message through the message service (031)", (Job)Jobs031.Message },
            new object[] { "rename", "folder old new: rename an identifier in the folder's project through the base refactorings (030)", (Job)Jobs030.Rename },
            new object[] { "changeparams", "folder method \"old params\" \"new params\": change a method's parameters (030)", (Job)Jobs030.ChangeParams },
            new object[] { "sci-start", "list the languages of the code model the start registered (077, 035, 071)", (Job)JobsCode.SciStart },
            new object[] { "msil-list", "assembly.dll: list the namespaces, types and members of a compiled assembly (071)", (Job)Jobs071.MsilList },
            new object[] { "sci-list", "path ...: open folders as projects of source files and assemblies as libraries, list the model's projects, packages, classes and members (077, 035)", (Job)Jobs077.SciList },
            new object[] { "cls-list", "folder: open a folder's .cs files as a project of the automation model (ClsModel over a stand-in DTE) and list its files, namespaces, types and their fields, methods and properties (077)", (Job)Jobs077.ClsList },
            new object[] { "sci-rename", "qualified-name new-name path ...: rename a class or member of the opened projects and list the references to it (077, 079)", (Job)Jobs077.SciRename },
            new object[] { "cs-rename", "file.cs name new-name: rename a class or member of a C# file as the structure view does; the compiler finds and renames its references (002)", (Job)Jobs002.CsRename },
            new object[] { "sci-move", "qualified-name namespace path ...: move a class of the opened projects into a namespace and list the references to it (077, 079)", (Job)Jobs077.SciMove },
            new object[] { "cpp-parse", "file [-DNAME=VALUE]: parse a C++ file and list its declarations by scope (013)", (Job)JobsCode.CppParse },
            new object[] { "pp-eval", "\"condition\" [NAME=VALUE ...]: evaluate a preprocessor condition (013)", (Job)JobsCode.PPEvaluate },
            new object[] { "cpp-cmdline", "toolset tool \"command line\": read a command line into the tool's options and write the tool's command line from them (014)", (Job)Jobs014.ToolCommandLine },
            new object[] { "cpp-optionset", "project.cbx [optionset category property value]: set a property of a project's option set and save; list the project and its option sets from their files (014)", (Job)Jobs014.OptionSets },
            new object[] { "cpp-options", "toolset tool [\"command line\"]: open the tool's settings pages under Xvfb with the command line set, list what they show and the command line (014)", (Job)Jobs014.SettingsPages },
            new object[] { "together-start", "start the modeling feature through 041's entry and list what it registered and loaded (041, 081)", (Job)JobsModeling.Start },
            new object[] { "together-chooser", "[name ...]: packages added as together-command adds them; the element chooser and the advanced chooser open on the model under Xvfb and list their trees' nodes (038)", (Job)JobsModeling.Chooser },
            new object[] { "together-command", "name: a command adds a package to the model through the command processor, inside a model transaction; the model view's undo (081, 085)", (Job)JobsModeling.Command },
            new object[] { "together-projects", "folder ...: open folders as projects; list the projects the modeling feature's project manager got from the IDE (041, 081)", (Job)JobsModeling.Projects },
            new object[] { "together-config", "[name=value ...]: set options of the default designer config, save, and list it as read back from its file (041, 081)", (Job)JobsModeling.Config },
            new object[] { "diagram-layout", "[name ...]: a diagram of packages and dependencies made by the diagram manager, placed as added, laid out fully and partially through DiagramLayoutManager (033, 044, 068, 053)", (Job)JobsDiagram.Layout },
            new object[] { "diagram-image", "file.png|file.bmp ... [name ...]: diagram-layout, then behind the refused licence check 068's save as image writes each file and its print preview prints the diagram into pages on the installed printer (068)", (Job)JobsDiagram.Image },
            new object[] { "together-notify", "send a model notification through the dispatcher (023, 081)", (Job)JobsModeling.Notify },
            new object[] { "together-properties", "category editor: the core's property manager collects a property provider's category and editor (081)", (Job)JobsModeling.Properties },
            new object[] { "together-selection", "id|name ...: a view's selection through the core's selection manager, shown in the property browser (081, 041, 085)", (Job)JobsModeling.Selection },
            new object[] { "together-registrator", "metaclass language: the best match of a priority registrator (038)", (Job)JobsModeling.Registrator },
            new object[] { "ocl-check", "\"context T inv: expression\" [self] [--class Name attribute:Type ...]: analyse a constraint, list its errors, model links and value; with model classes, store it on a constraint element and read it back (064)", (Job)Jobs064.OclCheck },
            new object[] { "together-uin", "metaclass name: an element's unique name and a reference's (023)", (Job)JobsModeling.UniqueName },
            new object[] { "unittest-frameworks", "[framework description host]: list the unit-test frameworks and runners; add a runner and save (048)", (Job)Jobs048.Frameworks },
            new object[] { "unittest-generate", "file.cs [framework]: write a test skeleton for a source file's classes (048)", (Job)Jobs048.Generate },
            new object[] { "cpp-references", "folder file line col: find the references of the C++ symbol at a position through the C++ compiler (012)", (Job)Jobs012.FindReferences },
            new object[] { "trace-comments", "file [format]: list a file's requirement trace comments and update them from their server (062)", (Job)Jobs062.TraceComments },
            new object[] { "layout-graph", "file [algorithm ...]: lay a graph out with each algorithm, print positions and edge points (053)", (Job)Jobs053.Layout },
            new object[] { "layout-partial", "file name name ...: lay a graph out, then only the named nodes again (053)", (Job)Jobs053.LayoutPartial },
            new object[] { "together-puin", "project package child: persistent unique names of a project and its packages (038)", (Job)JobsModeling.Puin },
            new object[] { "actions", "name:list|app|events|self|off ...: execute and update actions of one action list; who takes each (016)", (Job)Jobs016.Actions },
            new object[] { "listaction", "[case] caption[:image] ...: a static list action's items, sorted by caption; the first picked (016)", (Job)Jobs016Lists.ListAction },
            new object[] { "docktabset", "left|right|top|bottom name ...: a dock tab set on that side with one docked panel a name, its tabs, the first shown (its images' image list stops at ImageList_Create, comctl32, Win32) (016)", (Job)Jobs016Dock.DockTabSet },
            new object[] { "form", "name:align:size[:tree] ...: a form with aligned panels (tree: a tree view with nodes), laid out; then the application's main form, which stops at its Win32 window (016)", (Job)Jobs016.Form },
            new object[] { "shortcut", "text ...: read each text as a menu short-cut and write it back (016)", (Job)Jobs016Menus.ShortCut },
            new object[] { "printer", "device,driver,port ...: select printers for the application's printer as the print setup dialog does, list them, start a document on the last (016)", (Job)Jobs016Printers.Printer },
            new object[] { "service", "name[:display[:dependency,+group ...[:start]]] ... [/install|/uninstall [/silent]]: a service application makes its services; with /install or /uninstall Run installs them, which stops at the service manager (advapi32); without, Run's dispatcher and message loop are Win32 and not started (016)", (Job)Jobs016Services.Service },
            new object[] { "samples", "register the samples package: its palette page and the seven sample classes (017, 020)", (Job)Jobs017.Samples },
            new object[] { "diroutline", "folder: a directory outline on the folder, its nodes down to it (017, 020)", (Job)Jobs017.DirOutline },
            new object[] { "netcontrol", "assembly type ...: make a Windows Forms control by name as a component-library control's activator does, then host it in a TNetControl on a form, which stops at its Win32 window (083)", (Job)Jobs083.NetControl },
            new object[] { "together-propsheet", "name=value ...: open the property sheet with these properties under Xvfb (038)", (Job)JobsModeling.PropertySheet },
            new object[] { "cs-insite", "file.cs line column: the code insight of a C# file at a position: the symbol's name, hint and declaration; after a '.', the completion list (002)", (Job)Jobs002.CsInsite },
            new object[] { "cs-import", "file.cs line column: the refactoring menu's import on the name at a position of a C# file: enabled only on a name that resolves to nothing; the dialog's first match taken, the file gains the using of its namespace (002, 030)", (Job)Jobs002.CsImport },
            new object[] { "licence-get", "ask the licence file check for a licence; the licensing library's stand-in refuses (097)", (Job)Jobs097.GetLicense },
            new object[] { "licence-activate", "code: activate a licence with an unlock code; refused (097)", (Job)Jobs097.Activate },
            new object[] { "licence-computerid", "get this computer's ID from the licence file check; refused (097)", (Job)Jobs097.ComputerID },
            new object[] { "ite-resources", "folder [title]: write a form's resources as Form1.resx and Form1.resources, load each into the translation environment and list its entries (010)", (Job)Jobs010.Resources },
            new object[] { "ite-form", "file.resx|file.resources [component.Property=value ...]: open the form in the translation environment's designer window, list its controls and set the translated values (010)", (Job)Jobs010.Form },
            new object[] { "data-register", "the data designers' schema service, registered by their package entry (015)", (Job)Jobs015.Register },
            new object[] { "dataset-edit", "a DataSet's tables, columns, primary key and relation edited through its collection editors and dialogs under Xvfb (015)", (Job)Jobs015.DataSetEdit },
            new object[] { "connection-string", "odbc|sql|oledb|oracle \"string\" [keyword=value ...]: a connection string edited through its editor and the IDE's connection prompt (015)", (Job)Jobs015.ConnectionString },
            new object[] { "odbc-schema", "\"connection string\" \"select ...\" folder: an ODBC data adapter's schema filled from its database and a DataSet generated from it by its Generate Dataset dialog in the folder's project (015)", (Job)Jobs015.OdbcSchema },
            new object[] { "property-editors", "[property=text ...]: a button's and a menu item's caption, colour, cursor, font, modal result, short-cut and tab order through their property editors, with their value lists; set some as text first (036)", (Job)Jobs036.PropertyEditors },
            new object[] { "filectrl", "folder [width]: DirectoryExists and ForceDirectories on folders made under it, MinimizeName of a long path to a width in the device's font (020)", (Job)Jobs020.FileCtrl },
            new object[] { "refactor-plugins", "register the refactoring plug-ins (034's Registrator with 074's PluginRegistrator) and list them in menu order", (Job)Jobs034.Plugins },
            new object[] { "refactor-rename", "qualified-name new-name path ...: open the paths as sci-list does and hand the class or member to the rename refactoring (034) and run its worker with the new name as the dialog's OK does", (Job)Jobs034.Rename },
            new object[] { "dbx-json-build", "name=value ...: build a JSON object (numbers, true/false/null, [a,b] arrays, strings), print it as text and bytes and parse it back (005)", (Job)Jobs005.JsonBuild },
            new object[] { "dbx-json-parse", "text ...: parse JSON texts and print what they hold, or the byte where one goes wrong (005)", (Job)Jobs005.JsonParse },
            new object[] { "dbx-connect", "folder connection [user password]: the connection factory over the folder's dbxdrivers.ini/dbxconnections.ini; list drivers, connections and the connection's settings, then open it by name through the driver registry, which stops at the native driver library (005)", (Job)Jobs005.Connect },
            new object[] { "together-export", "folder [file]: the model of a C# project with model support exported to an XML file, read back and listed (055)", (Job)Jobs055.Export },
            new object[] { "diagram-file", "project-folder [name ...]: a diagram of the C# project (with model support) holding a reference of each name, saved to its data file, unloaded and loaded back from it; the first name renamed (057)", (Job)Jobs057.DiagramFile },
            new object[] { "actionmanager", "file: an action manager with two action bars and their items saved to a stream and the file and loaded back into new managers (018)", (Job)Jobs018.ActionManager },
            new object[] { "bdp-connect", "\"connection string\" [\"options\"]: a BDP connection string parsed, its driver loaded by assembly name as an ISQLConnection and opened; the DBX bridge's driver (059) stops at its native library bdpdbx25.dll (009)", (Job)Jobs009.Connect },
            new object[] { "data-sync", "\"odbc connection string\" \"select ...\" table [column=value ...]: a DataHub over a DataSync's provider fills its DataSet; with values a row is added and applied back through the sync's BdpResolver, and the table filled again (003)", (Job)Jobs003.Sync },
            new object[] { "remote-sync", "\"odbc connection string\" \"select ...\" table port: a RemoteServer serves a DataSync over .NET remoting on loopback TCP, and a RemoteConnection lists its providers and fills a DataSet from it (003)", (Job)Jobs003.Remote },
            new object[] { "design-package", "[package.dll]: a design package (017's samples package when none is named) loaded through the component registry's package install service, its Register() run; lists the components it registered, by palette page (036)", (Job)Jobs036Packages.DesignPackage },
            new object[] { "colormaps", "the XP and twilight colour maps of the action bars, made through their class references, and their colours (018)", (Job)Jobs018.ColorMaps },
            new object[] { "ado-dbx-connect", "folder \"connection string\": the ADO.NET provider factory's connection string builder round trip, then its connection opened through the DBX connection factory over the folder's ini files, which stops where the DBX driver loads (080)", (Job)Jobs080.Connect },
            new object[] { "form-update", "[caption]: a descendant module's update manager keeps its inherited action in step when the ancestor's caption and hint change, keeps the hint the descendant changed, and takes the ancestor's again once reverted (036)", (Job)Jobs036Update.UpdateManager },
            new object[] { "mediaplayer", "file: a media player on a form opened on the file and played (020; MCI is Win32)", (Job)Jobs020.MediaPlayer },
            new object[] { "together-performers", "name [new-name]: a plug-in's model extension on 078's basic performers: a package created under the model and renamed through its name performer; prints what the post-create and post-property performers heard (078, 085)", (Job)Jobs078.Performers },
            new object[] { "refactor-dialogs", "open the refactoring dialogs (change signature, safe delete) under Xvfb and list their controls (051)", (Job)Jobs051.Dialogs },
            new object[] { "dbx-ddl", "dialect table name:type[:size[:scale]] ... [key=col,...] [index=name:col,...]: the dialect's metadata writer, made by the writer factory, writes CREATE TABLE with the primary key and indexes (types: smallint int bigint double decimal date time timestamp boolean char nchar varchar nvarchar text ntext blob) (007)", (Job)Jobs007.Ddl },
            new object[] { "dde", "[service topic item]: a DDE server conversation and item, a client conversation linked to them opened and its item read (020; DDEML is Win32)", (Job)Jobs020.Dde },
            new object[] { "refactor-menu", "qualified-name path ...: open the paths as sci-list does and list the refactoring menu for the class or member: each registered refactoring's action, enabled or not (034)", (Job)Jobs034.Menu },
            new object[] { "refactor-signature-dialog", "method path ...: the change signature dialog for a C# method as the refactoring's run makes it (the dialog factory, 051's registration), its controls filled from the worker, then cancelled (051, 029)", (Job)Jobs051.ChangeSignatureDialog },
            new object[] { "refactor-rename-dialog", "qualified-name new-name path ...: the rename dialog for a C# class or member as the rename refactoring's run makes it (the dialog factory, 051's registration); the new name typed, OK enabled or not by the worker's check, then cancelled (051, 029)", (Job)Jobs051.RenameDialog },
            new object[] { "refactor-hierarchy", "qualified-name path ...: the hierarchy view's trees for a class (its descendants and its ancestors) from the inheritance searcher the refactoring module installed (034, 029)", (Job)Jobs034.Hierarchy },
            new object[] { "bdp-designers", "[connection-name]: a BdpConnection, BdpCommand and BdpDataAdapter on a designed form: their designers' verbs, the connection picked through the connection string editor, the connection, command text and data adapter editors opened under Xvfb (009)", (Job)Jobs009Design.Designers },
            new object[] { "actionbars", "an action manager's tool bar item shown on a tool bar (TActionToolBar) on a form, its item controls listed; its menu item given to a main menu bar (TActionMainMenuBar), which stops at the form's window (018)", (Job)Jobs018.ActionBars },
            new object[] { "together-action", "action name ...: packages added to the model, a registered action (e.g. $delete) run on the first through the action registry and the context creator; the model's packages before and after (045)", (Job)Jobs045.Action },
            new object[] { "together-modelview", "[name ...]: packages added to the model; the model view (the core's IModelViewService) shown in a window under Xvfb and its tree listed (043)", (Job)Jobs043.ModelView },
            new object[] { "together-toolbar", "[area]: the toolbar of an area's registered actions (default the model view's, InModelViewToolBar) built by the core's toolbar builder, shown under Xvfb and its items listed (045)", (Job)Jobs045.Toolbar },
            new object[] { "data-explorer", "name \"odbc connection string\" [dbx-folder]: the data explorer's ADO.NET connection kept in its settings through its connection manager, the providers and connections it lists (with a folder, the DBX drivers and connections of its ini files too), and the connection opened through its ConnWrapper (049)", (Job)Jobs049.Explorer },
            new object[] { "together-menu", "name [action ...]: a package added to the model and the actions made to apply to it (default the standard edit actions); the main menu of its registered actions built by the core's menu builder, shown under Xvfb and its items listed (045)", (Job)Jobs045.Menu },
            new object[] { "together-create-class", "folder: the folder opened as a C# project, listed under the model, and a class created in it through the code-model performers' CreateClassPerformer (070, 078, 085)", (Job)Jobs070.CreateClass },
            new object[] { "dbx-connect-mysql", "folder connection [user password]: the MySQL driver's unit registers its driver class by name; then as dbx-connect, the connection opening through TDBXMySQLDriver, which stops at the native library's load (091)", (Job)Jobs091.Connect },
            new object[] { "data-explorer-tree", "name [table]: the data explorer's tool window under Xvfb: its tree of providers and connections, the connection's context menu as the IDE reads it, the connection opened and its tables (and a table's columns) listed (049)", (Job)Jobs049.ExplorerTree },
            new object[] { "table-viewer", "name table: the table viewer shows the table's rows over the named connection of the explorer's settings, under Xvfb (049)", (Job)Jobs049.TableView },
            new object[] { "pas-parse", "file.pas|file.dpr: open the file's folder as a Pascal project and the file in it, list the declarations 037's parser read (with their types) and the errors where they stand (037)", (Job)Jobs037.PasParse },
            new object[] { "dbx-filter", "text [key]: the text's bytes through each transport filter the DBXTransport unit registers (PC1), from a client filter to a server filter told its key and control code, printed as sent and as received (004)", (Job)Jobs004.Filter },
            new object[] { "together-model", "folder: the folder opened as a C# project; its packages, classes, attributes and operations, as the code-model performers' child performers give them, listed through ModelAccess (070, 078, 085)", (Job)Jobs070.ListModel },
            new object[] { "refactor-usages", "qualified-name path ...: find usages of a C# class or member as the find-usages action runs it (034's engine) and the find-usages pane's tree printed (029)", (Job)Jobs029.Usages },
            new object[] { "refactor-preview", "qualified-name new-name path ...: a rename run as its menu action runs it, the new name typed in its dialog with Preview checked: the preview pane (029) shown in the IDE's refactoring view, printed; the files unchanged (034, 051, 029)", (Job)Jobs029.Preview },
            new object[] { "together-rename", "name new-name: a package added to the model; the registered rename run on it from the model view's context menu (shown under Xvfb), the new name typed into the tree's in-place editor (044, 043, 045)", (Job)Jobs043.Rename },
            new object[] { "pas-dom", "file.pas: a Pascal unit's code DOM as the designer reads it from its module (037's NodeConverter), written back as Pascal by its CodeDomProvider (037)", (Job)Jobs037.PasDom },
            new object[] { "dbx-connect-oracle", "folder connection [user password]: the Oracle driver's unit registers its driver class by name; then as dbx-connect, the connection opening through TDBXOracleDriver, which stops at the native library's load (092)", (Job)Jobs092.Connect },
            new object[] { "customize", "the action manager's customize action (TCustomizeActionBars) run: its customize dialog shown for the manager, which stops at its form's windows (018)", (Job)Jobs018.Customize },
            new object[] { "refactor-apply", "id target [value] path ...: the registered refactoring id (refactor-plugins) on a class or member (qualified name) or an editor selection (file.cs@text), its worker made as its action makes it, the dialog's value set (new name, destination, class name), run without preview; prints the files changed or where the code model refuses (034)", (Job)Jobs034Apply.Apply },
            new object[] { "refactor-members-dialog", "PullUp|PushDown member class path ...: the move members dialog (051) for a C# member as the refactoring's run makes it (the dialog factory, 051's registration); its controls and hierarchy listed, the class picked, OK enabled or not by the worker's check, then cancelled (051, 034)", (Job)Jobs051.MoveMembersDialog },
            new object[] { "together-open-diagram", "[name ...]: a project's diagram of packages; the model view shown under Xvfb; its open diagram run on the diagram from the tree's context menu, refused by the licence check, then behind it what the action runs after the check: the diagram opened by the diagram manager (043, 033)", (Job)Jobs043.OpenDiagram },
            new object[] { "together-hyperlinks", "name [address]: a package in a project's diagram linked to the diagram and to the address by 082's HyperlinkManager; the links listed and the diagram's followed (082)", (Job)Jobs082.Hyperlinks },
            new object[] { "together-edit", "folder [class [package]]: the folder opened as a C# project with model support; a class created in it, an attribute and an operation added to it, the class renamed, moved to the given package and the given class deleted, each a command through the code-model performers in a model transaction, then the last kept command undone; the source lines after each step (070, 078, 085)", (Job)Jobs070.Edit },
            new object[] { "styles", "[name]: the standard style registered by its unit (RegisterActnBarStyle), the registered styles listed, the one named (default Standard) picked for a manager: its tool bar's colour map, colours and item controls (018)", (Job)Jobs018.Styles },
            new object[] { "refactor-extract-dialog", "ExtractInterface|ExtractSuperclass class name path ...: the extract dialog (051) for a C# class as the refactoring's run makes it (the dialog factory, 051's registration); its controls and members listed, the new name typed, OK enabled or not by the worker's check, then cancelled (051, 034)", (Job)Jobs051.ExtractDialog },
            new object[] { "refactor-namespace-chooser", "path ...: the namespace chooser (051) for the folder's C# project opened under Xvfb, its tree listed, the last namespace picked (051)", (Job)Jobs051.NamespaceChooser },
            new object[] { "asp-host", "create the web host application as the core does and list what it set up (011)", (Job)Jobs011.Host },
            new object[] { "asp-directives", "file.aspx [class]: a page's directives and code-behind link read through the web host application; the code-behind class changed and written back (011)", (Job)Jobs011.Directives },
            new object[] { "asp-project", "folder: a web project's folders, pages and controls and its web.config's settings, through the web host application (011)", (Job)Jobs011.Project },
            new object[] { "asp-designer", "Default.aspx.cs: a web page's designer loaded through the web project; the web document window factory asked; a designer behaviour put on an element of the HTML engine's stand-in (011)", (Job)Jobs011.Designer },
            new object[] { "dbx-metadata-mysql", "[command ...]: the MySQL read-only metadata unit registers its metadata command factory; a metadata command reads each collection (GetDatabase, GetDataTypes, GetReservedWords ...) through the factory's reader and prints its rows (005, 091)", (Job)Jobs091.MetaData },
            new object[] { "string-module", "[name]: the string-list editor's code-editor module creator (TStringsModuleCreator) made over a string list's lines saved to a string stream; its kind, file system, file name and source printed (087)", (Job)Jobs087.StringsModule },
            new object[] { "design-registrations", "[package.dll ...]: the design packages (087's standard and system pages when none is named) loaded through the component registry and registered; each component made, its component editor and its properties' package editors listed (087, 072)", (Job)Jobs087Packages.DesignRegistrations },
            new object[] { "menu-designer", "[embedded|floating]: the environment option EmbeddedMenuDesigner set (on when not named); 087's and 084's packages loaded and registered: the menus' editors the option picks listed, as design-registrations does (084)", (Job)Jobs087Packages.MenuDesigner },
            new object[] { "menu-template", "[description]: a form opened in the form designer, a main menu put on it and saved as a menu template to the template file beside the IDE (<exe>.dmt), as the save dialog's OK does; the templates read back from the file and listed with their items (084)", (Job)Jobs084.MenuTemplate },
            new object[] { "dbx-pool", "folder [connection user password]: a connection whose DelegateConnection is on the pool driver (DBXPool) opened by name through the factory; the pools listed (GetPools), the connection given back and opened again from the pool, a second beside it (005)", (Job)Jobs005.Pool },
            new object[] { "dbx-trace", "folder [connection \"sql\" id]: a connection whose DelegateConnection is on the trace driver (DBXTrace) opened by name; a query with an integer parameter run and its rows printed; the trace written to the trace connection's TraceFile (printed) or the console (005)", (Job)Jobs005.Trace },
            new object[] { "ado-dbx-mysql", "folder \"connection string\": the ADO.NET provider over the MySQL driver against MariaDB: a command with a parameter and its data reader, a data adapter filling a data set, the command builder writing a change back, one transaction committed and one rolled back (080, 091)", (Job)Jobs091.Ado },
            new object[] { "ado-dbx-schema-mysql", "folder \"connection string\" [collection ...]: the ADO.NET connection's GetSchema (Tables, Columns, Indexes ...) over the MySQL metadata reader, its queries run through the driver against MariaDB (080, 091)", (Job)Jobs091.Schema },
            new object[] { "together-usecase", "[name name]: the plug-in start loads the use case diagram module (086); a design package with a use case diagram, two use cases and an includes link between them made through the model and the module's performers, and listed from the design storage (086, 078, 057)", (Job)Jobs086.UseCase },
            new object[] { "together-delta", "folder name: the folder opened as a C# project with model support; a class added to a source file on disk reaches the model as the code model's delta at the end of a model transaction (070, 085, 002)", (Job)Jobs070.Delta },
            new object[] { "together-statechart", "[name name]: the plug-in start loads the state chart module (086); a design package with a state diagram, a start state, two states, a history in the first and two transitions made through the model and the module's performers (one history a state; a transition's event and guard through its restricted property performer), and listed from the design storage (086, 078, 057)", (Job)Jobs086.StateChart },
            new object[] { "together-add-item", "folder [name]: the folder opened as a C# project; the project selected and the registered add new item run on it through the action registry; its dialog (shown under Xvfb) lists the create actions that apply, the class's is chosen with the name, and the class is written to a new file (045, 044, 070)", (Job)Jobs045.AddItem },
            new object[] { "together-hyperlink-rename", "folder class other new-name: the folder opened as a C# project; a class linked to another by 082's HyperlinkManager (the links in their source's doc comments), the other renamed; the links before and after, kept by the hyperlinks' module's performers (082, 070)", (Job)Jobs082.Rename },
            new object[] { "form-design", "[form [component]]: the component designer (TInteropComponentDesigner) made and initialized with the IDE's design environment; a TForm root created with its module, a component of 017's samples package (TGauge) created on it from the palette; the designer's roots and their components listed (036)", (Job)Jobs036Design.FormDesign },
            new object[] { "dbx-datasnap", "[user password [key]]: a connection on the \"Datasnap\" client driver, opened by its properties through a memory connection factory against the remote data server's stand-in on this machine (with a key, over the PC1 filter); a transaction committed and one rolled back (004)", (Job)Jobs004.Datasnap },
            new object[] { "ado-dbx-datasnap", "[user password]: the ADO.NET provider's connection over the \"Datasnap\" client driver, on a connection string naming the remote data server's stand-in on this machine: opened, a transaction committed and one rolled back, closed (004, 080)", (Job)Jobs004.Ado },
            new object[] { "dbx-metadata-loader", "folder \"connection string\" [collection ...]: the metadata loader on an ADO.NET connection, its dialects from folder/dialects.config, fetches each collection (Indexes, ReservedWords ...; name=value sets a filter) into its typed table through the dialect's reader against MariaDB (005, 080, 091)", (Job)Jobs005Loader.Loader },
            new object[] { "table-designer", "name table: the table designer opened under Xvfb on the table, its name quoted through the connection's metadata loader; stops where the loader copies the driver's data types (SInvalidTypeAccess, see README) (049)", (Job)Jobs049.TableDesign },
            new object[] { "data-explorer-ide", "name table: the data explorer as the IDE runs it: its IDE side's services, its tool window's connections, the table's context menu run through the IDE's menu calls, which opens the table's data in the IDE's TableViewer page; the rows printed (049)", (Job)Jobs049.ExplorerIde },
            new object[] { "ado-connection-properties", "driver host database user password: the data connection dialog's dbExpress source and provider from their factories, the pair's connection properties set through their control side (the driver's defaults from the dbExpress settings), the connection string shown and tested (049)", (Job)Jobs049.ConnectionProperties },
            new object[] { "data-hub-designers", "\"odbc connection string\" \"select ...\" table port: a DataSync, DataHub, RemoteServer and RemoteConnection on a designed form: their designers, and the connection's provider type picked through its editor from the server's providers over loopback TCP (003)", (Job)Jobs003.Designers },
            new object[] { "sql-connection-editor", "folder [connection]: the connection editor's work on a copy of the folder's dbxdrivers.ini/dbxconnections.ini: drivers with their libraries, the connections of a driver and their values, a connection added, renamed and deleted through the connection admin, \"Test connection\" through TSQLConnection against MariaDB, and the editor opened on the component, which stops at its first control (its form file, which holds the controls, is not in the part) (063)", (Job)Jobs063.ConnectionEditor },
        };

        [STAThread]
        public static int Main(string[] args)
        {
            IdeCore.Start();
            if (args.Length == 0)
            {
                Console.WriteLine("IdeHost <job> [args]. Jobs:");
                foreach (object[] job in Jobs)
                    Console.WriteLine("  {0,-24} {1}", job[0], job[1]);
                return 0;
            }
            foreach (object[] job in Jobs)
                if ((string)job[0] == args[0])
                {
                    string[] jobArgs = new string[args.Length - 1];
                    Array.Copy(args, 1, jobArgs, 0, jobArgs.Length);
                    return ((Job)job[2])(jobArgs);
                }
            Console.Error.WriteLine("No job " + args[0]);
            return 2;
        }
    }
}
