/*
 * Reads and writes the access level, Shared and Overrides flags of a VB.NET event. Reads query the
 * event's CodeFunction or the language scanner. Writes first compare against the current value,
 * and only a real change edits the code. That edit is wrapped by an ElementLocator and followed by
 * _1 and FixElementChange. Readable and Writable differ only in PrivateProtected, which can be
 * written but is never read back as true.
 */
#pragma warning disable 612

class VBNetEventProperties: Elrevia.SCI.SciProperties
{
	private Elrevia.SCI.VS.ClsVBNetEvent eventElement;

	internal VBNetEventProperties(Elrevia.SCI.VS.ClsVBNetEvent clsVBNetEvent)
	{
		eventElement = clsVBNetEvent;
	}

	private Elrevia.SCI.SciProperties AsProperties()
	{
		return this;
	}

	bool Elrevia.SCI.SciProperties.this[Elrevia.SCI.SciProperty property]
	{
		get
		{
			// Unreadable properties, PrivateProtected among them, read as false.
			if (!AsProperties().Readable(property))
				return false;

			Elrevia.SCI.SciProperty z = property;

			switch(z)
			{
				case Elrevia.SCI.SciProperty.PUBLIC :
					return eventElement.GetElementSite().Access == EnvDTE.vsCMAccess.vsCMAccessPublic;

				case Elrevia.SCI.SciProperty.PROTECTED :
					return eventElement.GetElementSite().Access == EnvDTE.vsCMAccess.vsCMAccessProtected;

				case Elrevia.SCI.SciProperty.PRIVATE :
					return eventElement.GetElementSite().Access == EnvDTE.vsCMAccess.vsCMAccessPrivate;

				case Elrevia.SCI.SciProperty.Friend :
					return eventElement.GetElementSite().Access == EnvDTE.vsCMAccess.vsCMAccessProject;
							
				case Elrevia.SCI.SciProperty.Protected_Internal :
					// Protected Internal is checked by comparing against the combination of the
					// protected and project access flags.
					return eventElement.GetElementSite().Access == (EnvDTE.vsCMAccess.vsCMAccessProtected | EnvDTE.vsCMAccess.vsCMAccessProject);

				case Elrevia.SCI.SciProperty.STATIC :
					return eventElement.GetElementSite().IsShared;

				case Elrevia.SCI.SciProperty.OVERRIDE :
					// Overrides is not in the CodeFunction model, so the scanner checks the
					// declaration instead.
					return LanguageFactory.CreateScanner(((Elrevia.SCI.VS.ClsObject)eventElement).AsObject().Language).HasProperty(eventElement.GetElementSite(), Elrevia.SCI.SciProperty.OVERRIDE);
			}
			return false;
		}
		set
		{
			// No edit happens when the value already matches. Because PrivateProtected always
			// reads false, setting it to true always goes ahead, while setting it to false never
			// does.
			if (AsProperties()[property] != value)
			{
				Elrevia.SCI.VS.ClsElement.ElementLocator ainfo = new Elrevia.SCI.VS.ClsElement.ElementLocator(eventElement);

				if (value == true)
				{
					Elrevia.SCI.SciProperty z = property;

					switch (z)
					{
						case Elrevia.SCI.SciProperty.PUBLIC :
						case Elrevia.SCI.SciProperty.PRIVATE :
						case Elrevia.SCI.SciProperty.Friend :
						case Elrevia.SCI.SciProperty.PROTECTED :
						case Elrevia.SCI.SciProperty.Protected_Internal :
						case Elrevia.SCI.SciProperty.PrivateProtected :
							// One scanner call covers every access property and sets the modifier
							// for the requested property.
							LanguageFactory.CreateScanner(((Elrevia.SCI.VS.ClsObject)eventElement).AsObject().Language).SetAccessModifier(eventElement.GetElementSite(), property);
							break;

						case Elrevia.SCI.SciProperty.STATIC :
							if (AsProperties()[Elrevia.SCI.SciProperty.STATIC] == false)
								LanguageFactory.CreateScanner(((Elrevia.SCI.VS.ClsObject)eventElement).AsObject().Language).SetProperty(eventElement.GetElementSite(), Elrevia.SCI.SciProperty.STATIC);
							break;

						case Elrevia.SCI.SciProperty.OVERRIDE :
							if (AsProperties()[Elrevia.SCI.SciProperty.OVERRIDE] == false)
								LanguageFactory.CreateScanner(((Elrevia.SCI.VS.ClsObject)eventElement).AsObject().Language).SetProperty(eventElement.GetElementSite(), Elrevia.SCI.SciProperty.OVERRIDE);
							break;
					}
				}
				else
				{					
					Elrevia.SCI.SciProperty z = property;

					switch (z)
					{
						case Elrevia.SCI.SciProperty.PUBLIC :
						case Elrevia.SCI.SciProperty.PRIVATE :
						case Elrevia.SCI.SciProperty.Friend :
						case Elrevia.SCI.SciProperty.PROTECTED :
						case Elrevia.SCI.SciProperty.Protected_Internal :
							// Clearing access that is currently set resets it to
							// vsCMAccessDefault. For example, setting PUBLIC to false on a public
							// event gives default access.
							if (AsProperties()[property] == true)
								eventElement.GetElementSite().Access = EnvDTE.vsCMAccess.vsCMAccessDefault;
							break;

						case Elrevia.SCI.SciProperty.STATIC :
                            if (AsProperties()[Elrevia.SCI.SciProperty.STATIC] == true)
								LanguageFactory.CreateScanner(((Elrevia.SCI.VS.ClsObject)eventElement).AsObject().Language).ClearProperty(eventElement.GetElementSite(), Elrevia.SCI.SciProperty.STATIC);
							break;

						case Elrevia.SCI.SciProperty.OVERRIDE :
							if (AsProperties()[Elrevia.SCI.SciProperty.OVERRIDE] == true)
								LanguageFactory.CreateScanner(((Elrevia.SCI.VS.ClsObject)eventElement).AsObject().Language).ClearProperty(eventElement.GetElementSite(), Elrevia.SCI.SciProperty.OVERRIDE);
							break;
					}
				}
				// Locator and refresh run once for whichever branch made the edit.
				ainfo._1();		
				((Elrevia.SCI.VS.ClsObject)eventElement).GetElementSite().FixElementChange(eventElement);
			}
		}
	}

	/// <summary>
	/// The requested value is ignored, and the answer depends only on whether the property is
	/// writable.
	/// </summary>
	bool Elrevia.SCI.SciProperties.CanSet(Elrevia.SCI.SciProperty property, bool value)
	{
		return AsProperties().Writable(property);
	}

	bool Elrevia.SCI.SciProperties.Readable(Elrevia.SCI.SciProperty property)
	{
		switch(property)
		{
			case Elrevia.SCI.SciProperty.PUBLIC :
			case Elrevia.SCI.SciProperty.PROTECTED :
			case Elrevia.SCI.SciProperty.PRIVATE :
			case Elrevia.SCI.SciProperty.Friend :
			case Elrevia.SCI.SciProperty.Protected_Internal :
			case Elrevia.SCI.SciProperty.STATIC :
			case Elrevia.SCI.SciProperty.OVERRIDE :
				return true;
		}
        return false;
	}

	bool Elrevia.SCI.SciProperties.Writable(Elrevia.SCI.SciProperty property)
	{
		switch(property)
		{
			case Elrevia.SCI.SciProperty.PUBLIC :
			case Elrevia.SCI.SciProperty.PROTECTED :
			case Elrevia.SCI.SciProperty.PRIVATE :
			case Elrevia.SCI.SciProperty.Friend :
			case Elrevia.SCI.SciProperty.Protected_Internal :
			case Elrevia.SCI.SciProperty.PrivateProtected :
			case Elrevia.SCI.SciProperty.STATIC :
			case Elrevia.SCI.SciProperty.OVERRIDE :
				return true;
		}
        return false;
	}
}
