using System;
using System.Runtime.CompilerServices;

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>Class that's used to parse a command line in the context of a BuildTool's options.
	/// 
	/// <P>This mostly exists to provide 'option' info for the Build UI, The parse method is only
	/// provided as a tester for getting toolInfos.
	/// 
	/// </summary>
	public partial class ToolCmdLineParser
	{
		/// <summary>name of the specifier prepending options for parsing
		/// </summary>
		private System.String specifier;

		/// <summary>BuildTool being parsed.
		/// </summary>
		private BuildTool tool;

		/// <summary>Cache of option infos
		/// </summary>
		private System.Collections.Hashtable optionInfos;

		/// <summary>the maximum length of any option.
		/// </summary>
		private int maxOptLen;

		/// <summary>Listener support
		/// </summary>
		private System.Collections.ArrayList listeners;

		/// <summary>Constructs a ToolCommandLineParser with no specified BuildTool
		/// </summary>
		public ToolCmdLineParser()
		{
			optionInfos = null;
			listeners = null;
		}

		/// <summary>Constructs a ToolCommandLineParser on a specified BuildTool
		/// </summary>
		/// <param name="tool">BuildTool this parser is attached to.
		/// </param>
		public ToolCmdLineParser(BuildTool tool)
		{
			optionInfos = null;
			listeners = null;

			setTool(tool);
		}

		/// <summary>Sets the BuildTool
		/// </summary>
		/// <param name="tool">BuildTool to attach to.
		/// </param>
		public virtual void  setTool(BuildTool tool)
		{
			// The option cache belongs to one tool and is rebuilt on the next lookup.
			if (optionInfos != null)
			{
				optionInfos.Clear();
				optionInfos = null;
			}
			this.tool = tool;
		}

		/// <summary>Looks up the BuildTool by toolset and tool key and attaches to it.
		/// </summary>
		/// <param name="toolset">Key of the toolset.
		/// </param>
		/// <param name="buildTool">Key of the BuildTool within the toolset.
		/// </param>
		/// <exception cref="Exception"> if tool name or toolset name does not exist.
		/// </exception>
		public virtual void  loadTool(System.String toolset, System.String buildTool)
		{
			// Returns early when the same tool is already attached, so its option cache is kept.
			if ((tool != null) && System.String.Equals(tool.getKey(), buildTool) &&
				System.String.Equals(tool.getToolset().getKey(), toolset))
				return;

			// The old tool is dropped before the lookup, so after a failed lookup the parser has
			// no tool attached.
			tool = null;
			BuildToolset aToolset = ToolsetManager.getToolset(toolset);
			if (aToolset == null)
			{
				throw new System.Exception(System.String.Format(GlobalResources.GetString("strToolsetNotFound"), new String[]{toolset}));
			}

			tool = aToolset.getBuildTool(buildTool);
			if (tool == null)
			{
				throw new System.Exception(System.String.Format(GlobalResources.GetString("strToolNotFoundInToolset"), new String[]{buildTool, toolset}));
			}

			// Goes through setTool so the option cache built for any earlier tool is discarded.
			setTool(tool);
		}

	    /// <summary>Returns the BuildTool attached to this parser.
		/// </summary>
		/// <returns> BuildTool
		/// </returns>
		public virtual BuildTool getTool()
		{
			return tool;
		}

        private System.String stripSpecifier(System.String option)
		{
			if (option == null)
				return "";

		    // The pattern is anchored, so only a leading specifier is cut: with specifier "-",
		    // "-opt" splits into "" and "opt" and the last piece is kept. A specifier holding
		    // regex characters is read as a pattern.
		    System.String[] strs = System.Text.RegularExpressions.Regex.Split(option, "^" + specifier);

			// Without a match Split returns the whole string, so an option with no specifier comes
			// back unchanged.
			return strs[strs.Length-1];
		}

		/// <summary> findOptionInfo - helper function to find the OptionInfo object based on a string token
		/// 
		/// Description:
		/// 
		/// * '$tool opt=(foo, bar)' - this will catch both 'opt' and 'opt=' as options
		/// and toggle the option to 'true'.  The argument is set anyway so that if the option
		/// is later set back to 'false' the argument remains set.
		/// 
		/// * In the event of any exception or failure to find any options this returns null
		/// 
		/// </summary>
		/// <param name="arg">string used to determin an option and possible parameters
		/// </param>
		/// <param name="ignoreOpts">Array containing option-keys to ignore.
		/// </param>
		/// <returns> OptionInfo object containing info about option
		/// </returns>
		/// <exception cref="Exception">
		/// </exception>
        private OptionInfo findOptionInfo(System.String arg, System.String[] ignoreOpts)
		{
			if (tool == null)
			{
				throw new System.Exception(GlobalResources.GetString("strNoTool"));
			}

			// The table is built once per tool, so the ignoreOpts given on the first lookup decide
			// which options are left out until setTool runs again.
			if (optionInfos == null)
			{
				// build a hash table of options for this tool
				// Convert the string[] ignoreOpts to a hashtable to make searching faster
				// if any options are found that are also listed in this ignoreOpts
				// hashtable, just skip it.  (Too confusing for user to have cmdline options
				// that are also command buttons, etc.)
				System.Collections.Hashtable ignoreSet = new System.Collections.Hashtable();
				for (int i = 0; i < ignoreOpts.Length; i++)
					ignoreSet[ignoreOpts[i]] = ignoreOpts[i];
					

				optionInfos = new System.Collections.Hashtable();
				OptionInfo[] oi = tool.getOptionInfos();
				maxOptLen = 0;
				if (oi != null)
				{
					for (int i = 0; i < oi.Length; i++)
					{
                        // Every option info is cast to OptParamInfo here; any other kind would
                        // throw.
                        if (ignoreSet[((OptParamInfo) oi[i]).getKey()] != null)
							continue;

						// strip off any specifiers
						System.String ena = stripSpecifier(oi[i].getEnabledText());
						System.String dis = stripSpecifier(oi[i].getDisabledText());

						if (ena != null && !"".Equals(ena))
						{
							// Both enabled and disabled texts map to the same info, and a later
							// option with the same text overwrites an earlier one.
							optionInfos[ena] = oi[i];
							if (ena.Length > maxOptLen)
								maxOptLen = ena.Length;
						}
						if (dis != null && !"".Equals(dis))
						{
							optionInfos[dis] = oi[i];
							if (dis.Length > maxOptLen)
								maxOptLen = dis.Length;
						}
					}
				}
			}

			OptionInfo mapinfo = null;
			if (arg == null || "".Equals(arg))
			{
				return null;
			}

			// Try the exact token first; prefix matching is only the fallback.
			mapinfo = (OptionInfo) optionInfos[arg];
			// slow this down using the string mapping
			if (mapinfo == null)
			{
				// Tries ever longer prefixes, up to the longest known option. For "-Ifoo" with "I"
				// known, the prefix "I" matches. A prefix that matches an option without an
				// argument is replaced if a longer prefix later misses, so mapinfo ends as the
				// last lookup's result.
				for (int i = 0; i < maxOptLen && i < arg.Length; i++)
				{
					System.String shortArg = arg.Substring(0, (i + 1) - (0));
					mapinfo = (OptionInfo) optionInfos[shortArg];
					if (mapinfo != null)
					{
						System.String ena = stripSpecifier(mapinfo.getEnabledText());
						if (mapinfo.hasArgument() || mapinfo.getArgRequired())
						{
							if (ena != null && ena.Length > 0)
							{
								OptionArgInfo oa = mapinfo.getOptionArgInfo();
								System.String sep = "";
								if (oa != null)
									sep = oa.getPreValueSeparator();
                            
								// Stop only when the token is the enabled text plus separator plus
								// a value. Otherwise keep growing the prefix, so "opt=x" can still
								// reach a longer option.
								System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(ena + sep + ".*");
								if (re.IsMatch(arg))
									break;

								// must be a foo=valueAbitraryNoMatch
							}
						}
					}
				}
			}
			return mapinfo;
		}

		/// <summary> parse
		/// 
		/// </summary>
		public virtual void  parse(System.String cmdLine, System.String[] ignoreOpts)
		{
			if (tool != null)
			{
				parse(cmdLine, ignoreOpts, tool.getOptionSpecifier(), tool.getOptionDelimiter());
			}
		}

		/// <summary> parse
		/// 
		/// </summary>
		public virtual void  parse(System.String cmdLine, System.String[] ignoreOpts, System.String specifier, System.String delimiter)
		{
			if (tool == null || cmdLine == null)
				return;

			// The specifier is stored only after the split, and stripSpecifier reads it during the
			// lookups that follow.
			System.String[] tokens = hackCmdLine(cmdLine, specifier, delimiter);
			this.specifier = specifier;

			for (int i = 0; i < tokens.Length; i++)
			{
				System.String curToken = tokens[i].Trim();
				OptionInfo mapinfo = findOptionInfo(curToken, ignoreOpts);

				// If nothing, look for a match with a listener
				if(mapinfo == null)
				{
					System.String alias = getOptionAlias(curToken);
					if(alias != null && !"".Equals(alias))
					{
						mapinfo = findOptionInfo(alias, ignoreOpts);
					}
				}
			
				bool state = false;
				System.String[] args = null;
				if (mapinfo != null)
				{
					System.String dis = stripSpecifier(mapinfo.getDisabledText());
					// The token is "disabled" only when it equals the disabled text exactly; an
					// unmatched token is reported with state true.
					state = (dis != null) && dis.Equals(curToken);


					// handle options with arguments
					if (mapinfo.hasArgument() || mapinfo.getArgRequired())
					{
						// parse the arguments
						OptionArgInfo oa = mapinfo.getOptionArgInfo();
						System.String sep = null;
						if (oa != null)
						{
							sep = oa.getPreValueSeparator();
							if (sep == null)
								sep = "";
						}

						// With no arg info, sep stays null and concatenates as empty. The "$"
						// escape runs after concatenation, so a "$" in the option text or
						// separator is matched literally.
						System.String expr = stripSpecifier(mapinfo.getEnabledText()) + sep + "(.+)";
						expr = expr.Replace("$", "\\$");
						System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(expr);
						System.Text.RegularExpressions.Match m = re.Match(curToken);
				
						// strip of delimiters
						if(m.Success && m.Groups.Count == 2)
						{
							System.Text.RegularExpressions.GroupCollection groups = m.Groups;
							System.String res = groups[1].Value;
							if (oa != null)
							{
									char[] one = new char[1];
									if (oa.getSeparator() != null && !"".Equals(oa.getSeparator()))
									{
										// Only the first character of the separator is used to
										// split the value.
										one[0] = oa.getSeparator()[0];
										args = res.Split(one);
									}
									else
									{
											args = new System.String[]{res};
									}
							}
							else
							{
								args = new System.String[]{ res };
							}
						}
					}
				}

				// Let everyone know that I have parsed a token
				fireOptionParsed(curToken, mapinfo, (!state), args);
			}
		}


		/// <summary> Methods for ToolCmdLineParserListener support.
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  addListener(ToolCmdLineParserListener listener)
		{
			if (listeners == null)
			{
				listeners = new System.Collections.ArrayList();
			}
			listeners.Add(listener);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  removeListener(ToolCmdLineParserListener listener)
		{
			if (listeners == null)
				return ;
			// Drops the list once it is empty, so firing and alias lookup skip all work.
			listeners.Remove(listener);
			if (listeners.Count == 0)
			{
				listeners = null;
			}
		}

		/// <summary> Ask listeners for the alias of a particular option.
		/// 
		/// Description:
		/// Since the primary purpose for the ToolCmdLineParser and ToolCmdLineParserListener
		/// are to support building command lines, there is no built-in support
		/// for aliasing options.  Using a listener on the Parser, however, allows the listener
		/// to get an option alias if one is not found within the BuildTool.
		/// 
		/// Excample:
		/// A C++ BuildTool would not contain the option '-lp' and therefore, a Parser will not
		/// parse '-lp'.  A listener on the parser can attach to optParsed events to catch the '-lp'
		/// option and change command-line building dialogs, etc.  However that doesn't help
		/// the Parser which will ignore the '-lp'.  Therefore the Parser will aks the listener
		/// to return the alias for the option '-lp'.  The Parser will map -lp to -l and -p
		/// sending them through to the listeners in the same parse call.  Pretty nifty!
		/// 
		/// NOTE: the alias used by the Parser will be the FIRST listener to handle the optKey.
		/// 
		/// </summary>
		/// <param name="optKey">String representing option-key to get alias for.
		/// 
		/// </param>
		/// <returns> String alias to option if found, null otherwise.
		/// </returns>
		private System.String getOptionAlias(System.String optKey)
		{
			System.String alias = null;
			if (listeners != null)
			{
				// The first listener to return a non-null alias wins; an empty string still ends
				// the search.
				for(System.Collections.IEnumerator i = listeners.GetEnumerator(); i.MoveNext(); )
				{
					alias = ((ToolCmdLineParserListener)i.Current).getOptionAlias(optKey);
					if (alias != null)
						break;
				}
			}
			return alias;
		}

		/// <summary> ToolCmdLineParserListener support - internal Parsing includes firing optionParser events.
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void fireOptionParsed(System.String option, OptionInfo info, bool state, System.String[] args)
		{
			// Empty tokens, such as those left by trimming, are never sent to listeners.
			if (option == null || "".Equals(option))
				return ;

			if (listeners != null)
			{
				for (System.Collections.IEnumerator i = listeners.GetEnumerator(); i.MoveNext(); )
				{
					ToolCmdLineParserListener curListener = (ToolCmdLineParserListener) i.Current;
					curListener.optionParsed(tool, option, info, state, args);
				}
			}
		}
	}
}
