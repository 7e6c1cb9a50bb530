/*
 * Registers a factory with the build option explorer that, for a given host, builds warning and
 * optimization page infos from the host's build tool and returns only the ones that have at least
 * one option or parameter.
 */
using System;
using java.util;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset.ui;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
   /// <summary>
   /// A package for C and C++ option pages.
   /// </summary>
   public class BaseSettingsPageFactory : ToolOptionPageHelper, ToolOptionPageFactory
   {
      public const string WARNING_PAGE_NAME = "Warnings";
      public const string OPTIMIZATION_PAGE_NAME = "Optimizations";

      /// <summary>
      /// Both version arguments are ignored; the call only registers a new factory instance.
      /// </summary>
      public static void initOpenTool(SByte majorVersion, SByte minorVersion)
      {
         BuildOptionExplorer.registerToolOptionPageFactory(new BaseSettingsPageFactory());
      }

      public override ToolOptionPageInfo[] getToolOptionPages(ToolOptionsPageHost host)
      {
         java.util.List list = new ArrayList();

         WarningSettingsPageInfo warningPageInfo = new WarningSettingsPageInfo(host.getBuildTool());
         // A page is left out when its info array is null or empty, so the result can be an empty
         // array.
         if (warningPageInfo.getOptParamInfos() != null && warningPageInfo.getOptParamInfos().Length > 0) {
            list.add(warningPageInfo);
         }

         OptimizationSettingsPageInfo optimizationPageInfo = new OptimizationSettingsPageInfo(host.getBuildTool());
         if (optimizationPageInfo.getOptParamInfos() != null && optimizationPageInfo.getOptParamInfos().Length > 0) {
            list.add(optimizationPageInfo);
         }

         // Warnings, when present, always come before optimizations.
         return (ToolOptionPageInfo[])list.toArray(new ToolOptionPageInfo[list.size()]);
      }
   }
}
