/*
 * Constructing a Registrator registers the refactoring plugins with the shared PluginRegistrator
 * singleton, each under a string key, then installs the inheritance searcher manager and the
 * find-usages engine. All of this runs inside the constructor, so each new instance repeats it.
 * Cloning and string conversion are routed through ObjectImpl.
 */
using System;
using com.ms.vjsharp.lang;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service.inheritance;
using com.elrevia.refactoring.plugins.searcher.inheritance;
using Elrevia.Together.Refactoring.Platform;

namespace com.elrevia.refactoring.plugins {
	public class Registrator {
		public Registrator() {
			// Each plugin is registered as a fresh instance with its key, and related plugins
			// share a key prefix, such as 02-1 through 02-4 for the movemem plugins.
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.rename.Rename(), "01-0");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.move.Move(), "01-1");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.movemem.ExtractInterface(), "02-1");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.movemem.ExtractSuperclass(), "02-2");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.movemem.PullUp(), "02-3");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.movemem.PushDown(), "02-4");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.delete.SafeDelete(), "03-1");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.changesign.ChangeSignature(), "03-2");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.extractMethod.ExtractMethod(), "04-1");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.inline.InlineVariable(), "04-2");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.introduce.IntroduceVariable(), "04-3");
			PluginRegistrator.getInstance().Register(new com.elrevia.refactoring.plugins.introduce.IntroduceAttribute(), "04-3");

			InheritanceSearcherManager.setInstance(new InheritanceSearcherManagerImpl());
			// The find-usages engine is installed with them (nothing else called its init).
			com.elrevia.refactoring.plugins.sfu.SfuEngineImpl.init();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// ObjectImpl.clone runs before the base copy is made and its result is discarded, so
			// only its side effects or exceptions matter here.
			ObjectImpl.clone(this);

			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public  override System.String ToString()
		{
			// String conversion is delegated entirely to ObjectImpl.jloToString.
			return ObjectImpl.jloToString(this);
		}
	}
}
