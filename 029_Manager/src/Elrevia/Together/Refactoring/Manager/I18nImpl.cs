using System;
using System.Reflection;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.Refactoring.Manager {
  /// <summary>
  /// Implementation of the internationalization (not complete)
  /// </summary>
  public class I18nImpl : com.elrevia.refactoring.service.I18n {
    /// <summary>
    /// Installs a new I18nImpl as the shared I18n instance.
    /// </summary>
    internal static void Init() {
      com.elrevia.refactoring.service.I18n refactoringUiI18n = new I18nImpl();
      com.elrevia.refactoring.service.I18n.setInstance(refactoringUiI18n);
    }

    #region Load resources
    protected string loadString(Assembly assembly, string key) { 
      // The key is looked up in the resources of the given assembly.
      return ResourcesAccess.ResManager.AssemblyResourceProvider(assembly).GetString(key);
    }

    protected string loadString(Assembly assembly, string key, params object[] args) {
      string msg= loadString(assembly, key);
      try {
        // If formatting fails, e.g. a {2} placeholder with two arguments, the unformatted text is
        // returned. A null text also ends here, and then null is returned.
        return System.String.Format(msg, args);
      }
      catch {
        return msg;
      }
    }

    protected char loadChar(Assembly assembly, string key, char defaultChar) {
      // No support for char in the interface GenResourceProvider, see ResManager.
      string msg = loadString(assembly, key);
      // A null or empty text falls back to defaultChar. Otherwise only the first char is returned,
      // e.g. "&Yes" gives '&'.
      if (msg == null || msg.Length == 0) {
        return defaultChar;
      }
      return msg[0];
    }
    #endregion

    #region I18n methods
    /// <summary>
    /// Load the string associated with the key
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public override string loadString(string key) {
      // GetCallingAssembly names the assembly whose code called this method. Texts therefore come
      // from the caller's resources. Each public overload makes its own call to keep that caller
      // exactly one frame up.
      return loadString(System.Reflection.Assembly.GetCallingAssembly(), key);
    }
    
    /// <summary>
    /// Load the string associated with the key and put the arguments into it
    /// </summary>
    /// <param name="key"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public override string loadString(string key, object[] args) {
      return loadString(System.Reflection.Assembly.GetCallingAssembly(), key, args);
    }

    /// <summary>
    /// Load the string associated with the key and put the one argument into it
    /// </summary>
    /// <param name="key"></param>
    /// <param name="arg"></param>
    /// <returns></returns>
    public override string loadString(string key, object arg) {
      // The single argument is wrapped so it fills {0}.
      return loadString(System.Reflection.Assembly.GetCallingAssembly(), key, new object[]{arg});
    }

    /// <summary>
    /// Load the string associated with the key and put the arguments into it
    /// </summary>
    /// <param name="key"></param>
    /// <param name="arg1"></param>
    /// <param name="arg2"></param>
    /// <returns></returns>
    public override string loadString(string key, object arg1, object arg2) {
      return loadString(System.Reflection.Assembly.GetCallingAssembly(), key, new object[]{arg1, arg2});
    }

    /// <summary>
    /// Load the string associated with the key and put the arguments into it
    /// </summary>
    /// <param name="key"></param>
    /// <param name="arg1"></param>
    /// <param name="arg2"></param>
    /// <param name="arg3"></param>
    /// <returns></returns>
    public override string loadString(string key, object arg1, object arg2, object arg3) {
      return loadString(System.Reflection.Assembly.GetCallingAssembly(), key, new object[]{arg1, arg2, arg3});
    }

		/// <summary>
    /// Load the string associated with the key and return only the first char
    /// </summary>
    /// <param name="key"></param>
    /// <param name="defaultChar"></param>
    /// <returns></returns>    
    public override char loadChar(string key, char defaultChar) {
      return loadChar(System.Reflection.Assembly.GetCallingAssembly(), key, defaultChar);
    }

    /// <summary>
    /// Load the first char in the string, if there is no such char, use \0
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public override char loadChar(string key) {
      // '\0' is returned when the text is null or empty.
      return loadChar(System.Reflection.Assembly.GetCallingAssembly(), key, '\0');
    }
    #endregion
  }
}
