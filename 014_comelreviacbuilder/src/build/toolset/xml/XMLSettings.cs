/*
 * Turns one deserialized settings element of a build tool into a Settings object.
 * readOneSettingFromXML creates the object through SettingsFactory and applies platform keys and
 * exclusions. It then builds an option for each listed option key and a param for each listed
 * param key, looking each key up in the tool's definitions. Keys the tool does not define, and
 * options the settings refuse, become localized messages in the caller's errors list through
 * reportError.
 */
using System;
using java.lang;
using java.util;
using com.elrevia.cbuilder.build;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.basic;
namespace com.elrevia.cbuilder.build.toolset.xml
{
	public class XMLSettings : BuildIntf
	{
		private static readonly System.String STR_INVALID;
		private static readonly System.String STR_UNKNOWN;
		private static readonly System.String STR_OPTION;
		private static readonly System.String STR_PARAM;
		
		public XMLSettings()
		{
		}
		
		public static Settings readOneSettingFromXML(BuildTool tool, settingtype setting, System.String key, List errors)
		{
			Settings settings = SettingsFactory.newSettings(tool, key, com.elrevia.cbuilder.build.toolset.xml.XMLUtility.getContentOfLocale(setting.name), com.elrevia.cbuilder.build.toolset.xml.XMLUtility.getContentOfLocale(setting.desc));
			System.String[] platforms = setting.platform;
			// Platform keys and exclusions apply only to BasicSettings; other Settings kinds
			// ignore them.
			if (platforms != null && platforms.Length > 0 && settings is BasicSettings)
			{
				((BasicSettings) settings).setPlatformKeys(platforms);
			}
			System.String[] excludes = setting.exclude;
			if (excludes != null)
			{
				for (int i = 0; i < excludes.Length; i++)
				{
					if (settings is BasicSettings)
					{
						((BasicSettings) settings).addExcludedSetting(excludes[i]);
					}
				}
			}
			optiontype[] options = setting.option;
			if (options != null && options.Length > 0)
			{
				for (int i = 0; i < options.Length; i++)
				{
					optiontype option = options[i];
					System.String optionKey = option.key;
					// Empty or missing keys are skipped without any error.
					if (optionKey != null && !System.String.Equals("",optionKey))
					{
						OptionInfo optionInfo = tool.getOptionInfo(optionKey);
						if (optionInfo != null)
						{
							BasicOption optionValue = new BasicOption(optionInfo);
							OptionArg optionArg = optionValue.getOptionArg();
							// An option that takes an argument but has none gets one created here,
							// so the argument branch below has an object to fill.
							if (optionInfo.hasArgument() && optionArg == null)
							{
								BasicOption.createArg(optionValue);
								optionArg = optionValue.getOptionArg();
							}
							optionValue.setEnabled(true);
							// Options are enabled unless the enabled attribute is exactly "0"; a
							// missing attribute leaves them enabled.
							System.String enabled = option.enabled;
							if (System.String.Equals("0", enabled))
							{
								optionValue.setEnabled(false);
							}
							if (optionValue.getOptionInfo().hasArgument())
							{
								argtype arg = option.arg;
								if (arg != null)
								{
									if (optionArg is StringListOptionArg)
									{
										StringListOptionArg valueList = (StringListOptionArg) optionArg;
										valueList.setStringList(arg.value);
									}
									else if (optionArg is FileListOptionArg)
									{
										FileListOptionArg valueList = (FileListOptionArg) optionArg;
										valueList.setFileList(arg.value);
									}
									else
									{
										// For other argument types the values are joined with no
										// separator, so {"-D", "X"} gives "-DX". An empty list
										// leaves the argument value untouched.
										System.String[] value_Renamed = arg.value;
										if (value_Renamed != null && value_Renamed.Length > 0)
										{
											System.Text.StringBuilder valueStr = new System.Text.StringBuilder();
											for (int valIndex = 0; valIndex < value_Renamed.Length; valIndex++)
											{
												valueStr.Append(value_Renamed[valIndex]);
											}
											optionArg.setValue(valueStr.ToString());
										}
									}
									// Merge is on only when the attribute is exactly "1".
									optionArg.setMerge(System.String.Equals("1", arg.merge));
								}
							}
							// An option the settings refuse is reported as invalid rather than
							// unknown.
							if (!settings.setOption(optionValue))
							{
								reportError(errors, false, (optionValue.getOptionInfo()).getKey(), true, settings);
							}
						}
						else
						{
							reportError(errors, true, optionKey, true, settings);
						}
					}
				}
			}
			paramtype[] parameters = setting.param;
			if (parameters != null && parameters.Length > 0)
			{
				for (int i = 0; i < parameters.Length; i++)
				{
					paramtype param = parameters[i];
					System.String paramKey = param.key;
					if (paramKey != null && !System.String.Equals("",paramKey))
					{
						ParamInfo paramInfo = tool.getParamInfo(paramKey);
						if (paramInfo != null)
						{
							BasicParam paramValue = null;
							if (paramInfo is FileListParamInfo)
							{
								paramValue = new BasicFileListParam(paramInfo);
								FileListParam valueList = (FileListParam) paramValue;
								valueList.setFileList(param.value);
							}
							else if (paramInfo is StringListParamInfo)
							{
								paramValue = new BasicStringListParam(paramInfo);
								StringListParam valueList = (StringListParam) paramValue;
								valueList.setStringList(param.value);
							}
							else
							{
								paramValue = new BasicParam(paramInfo);
								// Plain params join their values with the param's separator, so
								// {"a", "b", "c"} with ";" gives "a;b;c". An empty list sets no
								// value here.
								System.String[] value_Renamed = param.value;
								if (value_Renamed != null && value_Renamed.Length > 0)
								{
									System.Text.StringBuilder valueStr = new System.Text.StringBuilder();
									for (int valIndex = 0; valIndex < value_Renamed.Length; valIndex++)
									{
										valueStr.Append(value_Renamed[valIndex]);
										if (valIndex < value_Renamed.Length - 1)
										{
											valueStr.Append(paramInfo.getSeparator());
										}
									}
									paramValue.setValue(valueStr.ToString());
								}
							}
							paramValue.setMerge(System.String.Equals("1", param.merge));
							settings.setParam(paramValue);
						}
						else
						{
							reportError(errors, true, paramKey, false, settings);
						}
					}
				}
			}
			return settings;
		}
		
		/// <summary>
		/// Does nothing without a list. Otherwise it formats the localized invalid-setting message
		/// from the unknown/invalid and option/param choices, the key and the settings key.
		/// </summary>
		private static void  reportError(List list, bool unknown, System.String key, bool option, Settings set)
		{
			if (list == null)
			{
				return;
			}
			System.Object[] args = new System.Object[]{unknown?STR_UNKNOWN:STR_INVALID, option?STR_OPTION:STR_PARAM, key, set.getKey()};
			System.String message = System.String.Format(GlobalResources.GetString("strInvalidOptionParamInSetting"), args);
			
			// A known option that the settings refused is further wrapped in the argument-required
			// message.
			if (option && !unknown)
			{
				message = System.String.Format(GlobalResources.GetString("strOptionArgumentRequired"), message);
			}
			list.add(message);
			
		}
	}
}
