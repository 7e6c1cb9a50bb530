namespace Elrevia.SCI.VS
{
	/// <summary>
	/// Exposes the Out, Ref and ParamArray flags of a single parameter through the
	/// language-specific text editor.
	/// </summary>
	public class ClsParameterProperties : SciProperties
	{
		private ClsParameter m_parameter;

		public ClsParameterProperties(ClsParameter p)
		{
			m_parameter = p;
		}

		public bool this[SciProperty property]
		{
			get
			{
				switch (property)
				{
					case SciProperty.IsOut:
						return LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
							.HasProperty(m_parameter.AsObject(), SciProperty.IsOut);
					case SciProperty.IsRef:
						return LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
							.HasProperty(m_parameter.AsObject(), SciProperty.IsRef);
					case SciProperty.IsParamArray:
						return LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
							.HasProperty(m_parameter.AsObject(), SciProperty.IsParamArray);
					default:
						return false;
				}
			}
			set
			{
				// Repeating the current value changes nothing and sends no notification.
				if (this[property] == value)
					return;
				if (value)
				{
					switch (property)
					{
						case SciProperty.IsOut:
							if (this[SciProperty.IsOut])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.SetProperty(m_parameter.AsObject(), SciProperty.IsOut);
							break;
						case SciProperty.IsRef:
							if (this[SciProperty.IsRef])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.SetProperty(m_parameter.AsObject(), SciProperty.IsRef);
							break;
						case SciProperty.IsParamArray:
							if (this[SciProperty.IsParamArray])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.SetProperty(m_parameter.AsObject(), SciProperty.IsParamArray);
							break;
						default:
							// Unsupported flags return before the notification, so only real edits
							// are reported.
							return;
					}
				}
				else
				{
					switch (property)
					{
						case SciProperty.IsOut:
							if (!this[SciProperty.IsOut])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.ClearProperty(m_parameter.AsObject(), SciProperty.IsOut);
							break;
						case SciProperty.IsRef:
							if (!this[SciProperty.IsRef])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.ClearProperty(m_parameter.AsObject(), SciProperty.IsRef);
							break;
						case SciProperty.IsParamArray:
							if (!this[SciProperty.IsParamArray])
								break;
							LanguageFactory.CreateTextEditor(((ClsObject) m_parameter).AsObject().Language)
								.ClearProperty(m_parameter.AsObject(), SciProperty.IsParamArray);
							break;
						default:
							return;
					}
				}
				((ClsObject) m_parameter).GetElementSite().FixElementChange(m_parameter.GetOwner());
			}
		}

		bool SciProperties.CanSet(SciProperty property, bool value)
		{
			if (!Writable(property))
				return false;
			// Only turning a flag on is checked for compatibility; clearing is always allowed once
			// writable.
			if (value && !SciPropertyRules.IsCompatible(property, this))
				return false;
			return true;
		}

		bool SciProperties.Readable(SciProperty property)
		{
			switch (property)
			{
				case SciProperty.IsRef:
				case SciProperty.IsOut:
				case SciProperty.IsParamArray:
					return true;
				default:
					return false;
			}
		}

		public virtual bool Writable(SciProperty property)
		{
			// Parameters outside the project's source cannot be edited.
			if (m_parameter.AsObject().InfoLocation != EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject)
				return false;
			switch (property)
			{
				case SciProperty.IsRef:
				case SciProperty.IsOut:
				case SciProperty.IsParamArray:
					return true;
				default:
					return false;
			}
		}
	}
}
