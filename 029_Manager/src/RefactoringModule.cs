/*
 * Wires the refactoring library to the host when the plugin loads: Startup points the library's
 * static access points for tracing, gates, dialogs, UI objects and platform services at local
 * implementations and registers an action extension provider, and only then is the module handed
 * to the module manager. Install runs the empty Setup instead of Startup before loading.
 */
using Elrevia.Together.Refactoring.Manager;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.service.ui;
using com.elrevia.refactoring.diagnostic;

internal sealed class RefactoringModule
 : Elrevia.Together.OpenAPI3.ModuleManager.Basics.BaseModule
 , Elrevia.Together.OpenAPI3.Extensibility.ITogetherPlugin
{
	void Elrevia.Together.OpenAPI3.Extensibility.ITogetherPlugin.OnLoad()
	{
		Startup();

		Elrevia.Together.OpenAPI3.ModuleManager.ModuleManagerAccess.Manager
			.Load(
				this
			)
	;
	}

	void Elrevia.Together.OpenAPI3.Extensibility.ITogetherPlugin.OnUnload()
	{
	}

	void Elrevia.Together.OpenAPI3.Extensibility.ITogetherPlugin.Install()
	{
		Setup();

		Elrevia.Together.OpenAPI3.ModuleManager.ModuleManagerAccess.Manager
			.Load(
				this
			)
	;
	}

	public RefactoringModule() : base(
		"Module.Refactoring"
	)
	{
	}
	public override void Setup()
	{
	}
	public override void Startup()
	{
		PlatformInitializer.Initialize();

		Diagnostic.setTracer(
			new NullTracer()
		);

		I18nImpl.Initialize();

		SciRefactoringGate.RegisterGate();
		RefactoringDialogFactoryImpl.Register();

		UiFactoryAccess.setFactory(
			new UiFactoryImpl()
		);

		PlatformGateAccess.setGate(
			new PlatformServices()
		);

		// extension provider for Action
		base.registerExtensionProvider(
			"Module.ExtType.Action",
			new ActionExtensionProvider()
		);
	}
	/// <summary>
	/// Discards every trace message, so library diagnostics produce no output.
	/// </summary>
	private sealed class NullTracer
		: com.elrevia.refactoring.diagnostic.Diagnostic.Tracer
	{
		public void trace(string text)
		{
		}
	}
}
