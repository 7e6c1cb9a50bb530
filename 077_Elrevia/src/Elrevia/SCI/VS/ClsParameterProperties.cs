/*
 * Reads and edits the out, by-reference and params flags of a method parameter through a boolean
 * indexer, using the text editor created for the parameter's language. After a real edit the
 * change is reported for the parameter's owner rather than the parameter itself. CanSet, Readable
 * and Writable limit callers to these three flags on parameters in the project's own source.
 */
namespace Elrevia.SCI.VS
{
	public class ClsParameterProperties : SciProperties
	{
		private ClsParameter m_parameter;

		public ClsParameterProperties(ClsParameter p)
		{
			m_parameter = p;
		}

		/// <summary>
		/// Any other SciProperty reads as false and is ignored when assigned.
		/// </summary>
		public bool this[SciProperty property]
		{
			get
			{
				switch (property)
				{
					case SciProperty.Parameter_Out:
						return LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
							.HasProperty(m_parameter.AsObject(), SciProperty.Parameter_Out);
					case SciProperty.Parameter_ByRef:
						return LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
							.HasProperty(m_parameter.AsObject(), SciProperty.Parameter_ByRef);
					case SciProperty.Parameter_Params:
						return LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
							.HasProperty(m_parameter.AsObject(), SciProperty.Parameter_Params);
					default:
						return false;
				}
			}
			set
			{
				// Assigning the current value returns before any edit or change report.
				if (this[property] == value)
					return;
				if (value)
				{
					switch (property)
					{
						case SciProperty.Parameter_Out:
							if (this[SciProperty.Parameter_Out])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.SetProperty(m_parameter.AsObject(), SciProperty.Parameter_Out);
							break;
						case SciProperty.Parameter_ByRef:
							if (this[SciProperty.Parameter_ByRef])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.SetProperty(m_parameter.AsObject(), SciProperty.Parameter_ByRef);
							break;
						case SciProperty.Parameter_Params:
							if (this[SciProperty.Parameter_Params])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.SetProperty(m_parameter.AsObject(), SciProperty.Parameter_Params);
							break;
						// An unknown flag returns here, skipping the change report.
						default:
							return;
					}
				}
				else
				{
					// Clearing goes through the same editor with ClearProperty; a flag that is
					// already clear skips the edit but still reaches the report below.
					switch (property)
					{
						case SciProperty.Parameter_Out:
							if (!this[SciProperty.Parameter_Out])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.ClearProperty(m_parameter.AsObject(), SciProperty.Parameter_Out);
							break;
						case SciProperty.Parameter_ByRef:
							if (!this[SciProperty.Parameter_ByRef])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.ClearProperty(m_parameter.AsObject(), SciProperty.Parameter_ByRef);
							break;
						case SciProperty.Parameter_Params:
							if (!this[SciProperty.Parameter_Params])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.ClearProperty(m_parameter.AsObject(), SciProperty.Parameter_Params);
							break;
						default:
							return;
					}
				}
				((ClsObject) m_parameter).GetElementSite().FixElementChange(m_parameter.GetOwner());
			}
		}

		/// <summary>
		/// Compatibility is checked only when setting, so clearing a writable flag is always
		/// allowed. Example: CanSet(Parameter_Out, false) is true for any parameter in project
		/// source.
		/// </summary>
		bool SciProperties.CanSet(SciProperty property, bool value)
		{
			if (!Writable(property))
				return false;
			if (value && !SciPropertyRules.IsCompatible(property, this))
				return false;
			return true;
		}

		bool SciProperties.Readable(SciProperty property)
		{
			switch (property)
			{
				case SciProperty.Parameter_ByRef:
				case SciProperty.Parameter_Out:
				case SciProperty.Parameter_Params:
					return true;
				default:
					return false;
			}
		}

		public virtual bool Writable(SciProperty property)
		{
			// A parameter outside the project's own source makes all three flags unwritable.
			if (m_parameter.AsObject().InfoLocation != EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject)
				return false;
			switch (property)
			{
				case SciProperty.Parameter_ByRef:
				case SciProperty.Parameter_Out:
				case SciProperty.Parameter_Params:
					return true;
				default:
					return false;
			}
		}
	}
}
