/*
 * Lets COM callers read and change a form designer's localization settings. The class finds the
 * LocalizationExtenderProvider registered with a designer host's IExtenderListService and uses it
 * to read or write the root component's language and Localizable flag. GetForms separately lists
 * the keys of one named resource embedded in an assembly file.
 */
namespace Elrevia.ITE
{
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Collections.Specialized;
    using System.Runtime.InteropServices;

	/// <summary>
	/// Helper class for ITEDotNetIDEUtils
	/// </summary>
	[ComVisible(true)]
	[GuidAttribute("1A864E3E-79B0-4306-916C-8A9770BBB172")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ITEDotNetIDEUtils : IITEDotNetIDEUtils
	{

		/// <summary>
		/// Return the names of the forms stored in the form resources of an assembly file.
		/// </summary>
		public IList GetForms(string assemblyFileName)
		{
			Assembly assem = System.Reflection.Assembly.LoadFile(assemblyFileName);
			StringCollection c = new StringCollection();

			// A null stream means the assembly has no such resource, and an empty list is
			// returned. Only the keys are collected; values are never read.
			Stream stream = assem.GetManifestResourceStream("_VCLForms.resources");
			if (stream != null)
			{
				IResourceReader reader = new ResourceReader(stream);
				System.Collections.IDictionaryEnumerator dict = reader.GetEnumerator();
				while (dict.MoveNext())
				{
					if (dict.Key != null && dict.Key is string)
					{
						c.Add((string)dict.Key);
					}
				}
			}
			return c;
		}

		/// <summary>
		/// Return the LocalizationExtenderProvider for a given host
		/// </summary>
		private LocalizationExtenderProvider GetLocalizationExtenderProvider(IDesignerHost host)
		{
			// Returns the first provider of that type, or null when the host, the service or the
			// provider is missing.
			if (host != null)
			{
				IExtenderListService extenderList = (IExtenderListService)host.GetService(typeof(IExtenderListService));
				if (extenderList != null)
				{
					IExtenderProvider[] providers = extenderList.GetExtenderProviders();
					for (int i = 0; i < providers.Length; i++)
					{
						if (providers[i] is LocalizationExtenderProvider)
							return providers[i] as LocalizationExtenderProvider;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Return the language associated with the root component
		/// </summary>
		public int GetLanguage(IDesignerHost host)
		{
			LocalizationExtenderProvider lp = GetLocalizationExtenderProvider(host);
			// Only a root that the provider both extends and marks localizable reports its
			// language; otherwise the invariant culture's LCID is returned.
			if (lp != null && lp.CanExtend(host.RootComponent) && lp.GetLocalizable(host.RootComponent))
				return lp.GetLanguage(host.RootComponent).LCID;
			else
				return CultureInfo.InvariantCulture.LCID;
		}

		/// <summary>
		/// Set the language of the root component
		/// </summary>
		public void SetLanguage(IDesignerHost host, int language)
		{
			LocalizationExtenderProvider lp = GetLocalizationExtenderProvider(host);
			if (lp != null && lp.CanExtend(host.RootComponent))
			{
				// An LCID that names no culture makes the CultureInfo constructor throw before any
				// language is set.
				lp.SetLanguage(host.RootComponent, new CultureInfo(language));

				// Reload makes the designer loader read the document again so the new language
				// shows. This happens only when the host implements IDesignerLoaderHost.
				if (host is System.ComponentModel.Design.Serialization.IDesignerLoaderHost)
					(host as System.ComponentModel.Design.Serialization.IDesignerLoaderHost).Reload();
			}
		}

		/// <summary>
		/// Return the localizeable property of the root component.
		/// </summary>
		public bool GetLocalizable(IDesignerHost host)
		{
			LocalizationExtenderProvider lp = GetLocalizationExtenderProvider(host);
			return lp != null && lp.CanExtend(host.RootComponent) && lp.GetLocalizable(host.RootComponent);
		}

		/// <summary>
		/// Set the localizeable property of the root component.
		/// </summary>
		public bool SetLocalizable(IDesignerHost host, bool localizable)
		{
			LocalizationExtenderProvider lp = GetLocalizationExtenderProvider(host);
			if (lp != null && lp.CanExtend(host.RootComponent))
			{
				// Localizable is set through the root's property descriptor rather than through
				// the provider, so the descriptor's own set behavior applies.
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(host.RootComponent);
				if (props != null)
				{
					PropertyDescriptor pd = props.Find("Localizable", false);
					if (pd != null)
						pd.SetValue(host.RootComponent, localizable);
				}
				// Returns true whenever the provider can extend the root, even when no Localizable
				// property was found to set.
				return true;
			}
			return false;
		}
	}
}
