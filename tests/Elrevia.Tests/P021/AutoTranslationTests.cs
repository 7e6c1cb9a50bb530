using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using Pass.AddIn.Core;
using PassLib;
using Xunit;

namespace Elrevia.Tests.P021
{
    public class AutoTranslationTests
    {
        // The add-in keeps one translator a process, so one test loads it.
        [Fact]
        public void StringsAreTranslatedByTheActiveProviderThroughTheLocalService()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            string folder = Path.Combine(Path.GetTempPath(), "P021-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var service = new TranslationService.Service())
                {
                    var host = new AddInHost(Assembly.Load("021_DnAutoTranslation"), AddInHost.WriteSettings(folder, service.Url),
                        new Dictionary<ATProperties, object> { { ATProperties.Proxy, service.Url } });
                    Assert.Equal(0, host.Result);
                    Assert.Equal("AutoTranslation", host.Init.Ident);

                    List<CPAITranslations> result = host.Translate(new[] { "Open file", "Save" }, 1033, 1031);
                    Assert.Equal(new[] { "[de] Open file" }, result[0].Items.Select(t => t.Text));
                    Assert.Equal("{{Google}}|Google Translate v2", result[0].Items[0].Origin);
                    Assert.Equal(new[] { "[de] Save" }, result[1].Items.Select(t => t.Text));
                    // The older Google provider and the Microsoft one, no longer offered and not active, are not asked.
                    Assert.DoesNotContain(service.Requests, r => r.Contains("/ajax/services/language/translate"));
                    Assert.DoesNotContain("ERROR: Error with Autotranslation Provider Microsoft Translator", host.ApplicationTools.Log);
                    // The characters sent this month are counted in the settings.
                    Assert.Contains("CountCharacter=13", File.ReadAllText(Path.Combine(folder, "settings.ini")));

                    int asked = service.Requests.Count;
                    Assert.Empty(host.Translate(new string[0], 1033, 1031));
                    Assert.Equal(asked, service.Requests.Count);
                    host.AddIn.Exit();
                    // The provider list came from the address set (in the background).
                    Assert.True(service.Answered("/data/autotranslation.txt", TimeSpan.FromSeconds(10)));
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                Directory.Delete(folder, true);
            }
        }
    }
}
