using Elrevia.SCI;
using Elrevia.SCI.VS;
using Elrevia.SCI.VS.LIB;
using System;

/// <summary>
/// base implementation class for SciObject
/// </summary>
internal class SciObjectBase : SciObject, com.tormera.openapi.sci.SciObject
{
    /// <summary>
    /// Site.
    /// </summary>
    private ILibraryLookup Site;
    
    /// <summary>
    /// UserData
    /// </summary>
    private SciUserData mUserData = null;
    
    /// <summary>
    /// Creates a class based on a site.
    /// </summary>
    /// <param name="site">Implementation object site.</param>
    /// <exception cref="System.NullReferenceException">If site is null.</exception>
    internal SciObjectBase(ILibraryLookup site)
    {
        // A null site is rejected here so every later GetSite() call can rely on a non-null
        // lookup; Project, Kind and member wrapping all dereference it without checking.
        if (site == null)
        {
            throw new System.NullReferenceException();
        }
        this.Site = site;
    }

    /// <summary>
    /// Site of the object.
    /// </summary>
    protected internal ILibraryLookup GetSite()
    {
        return this.Site;
    }

    // IMPLEMENTATION OF SciObject :

    /// <summary>
    /// Gets the language of the SciObject.
    /// </summary>
    /// <value>Always "msil".</value>
    string SciObject.Language
    {
        // Every element wrapped here comes from a compiled library, so the language is fixed
        // rather than taken from the element.
        get
        {
            return "msil";
        }
    }

    /// <summary>
    /// Container <see cref="SciProject">project</see>.
    /// </summary>
    /// <value>The <see cref="SciProject">SciProject</see> instance containing this object.</value>
    SciProject SciObject.Project
    {
        get
        {
            return Site.SciProject;
        }
    }

    /// <summary>
    /// Container Unit <see cref="SciFile">file</see>.
    /// </summary>
    /// <value>The <see cref="SciFile">SciFile</see> instance containing this object. Not Supported.</value>
    SciFile SciObject.ContainingFile
    {
        get
        {
            // ContractChecks reports the unsupported state first; the explicit null that follows
            // is what the caller actually receives.
            ContractChecks.HandleImplState(ImplState.NotSupported, ImplAction.ReturnNull);
            return null;
        }
    }

    /// <summary>
    /// Container <see cref="SciScope">scope</see>.
    /// </summary>
    /// <value>The containing class for members, otherwise null.</value>
    SciScope SciObject.ContainingScope
    {
        get
        {
            // Only members have a known scope here; classes and other elements fall through to the
            // not-implemented path and yield null.
            if (this is SciMember)
            {
                return (this as SciMember).ContainingClass;
            }
            ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);
            return null;
        }
    }

    /// <summary>
    /// Text positions of the object. Not Supported.
    /// </summary>
    SciTextPositions SciObject.Positions
    {
        get
        {
            // A zero-length span at offset 0 stands for "no source text"; callers get a non-null
            // value instead of null.
            return new SciTextPositions() { EndOffset = 0, StartOffset = 0 };
        }
    }

    /// <summary>
    /// Get text of an object. Not Supported.
    /// </summary>
    /// <returns>This function returns text of an object. </returns>
    string SciObject.GetText()
    {
        ContractChecks.HandleImplState(ImplState.NotSupported, ImplAction.ReturnNull);
        return null;
    }

    /// <summary>
    /// Is object read-only?
    /// </summary>
    bool SciObject.ReadOnly
    {
        get
        {
            // Every wrapped element is read-only, which is why CanCut, CanDelete and CanReplace
            // all return false.
            return true;
        }
    }

    /// <summary>
    /// Storage of additional information about object
    /// </summary>
    SciUserData SciObject.UserData
    {
        get
        {
            // The user data store is created lazily on first access and then kept, so values set
            // through setUserProperty survive later reads on the same instance.
            if (mUserData == null)
            {
                mUserData = new ClsUserData();
            }
            return mUserData;
        }
    }

    /// <summary>
    /// Copy object. Not Supported.
    /// </summary>
    /// <returns>The copy of object. </returns>
    SciObject SciObject.Copy()
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);
        return null;
    }

    /// <summary>
    /// Cut object. Not Supported.
    /// </summary>
    /// <returns>Copy of the object being removed. </returns>
    SciObject SciObject.Cut()
    {
        // CanCut always returns false, so this returns null before the not-implemented report is
        // ever reached.
        if (!_This.CanCut())
        {
            return null;
        }
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);
        return null;
    }


    /// <summary>
    /// Check if an object can be cut out.
    /// </summary>
    /// <returns>This function returns false always.</returns>
    bool SciObject.CanCut()
    {
        return false;
    }

    /// <summary>
    /// Delete object. Not Supported.
    /// </summary>
    void SciObject.Delete()
    {
        // CanDelete always returns false, so Delete always returns here without doing anything.
        if (!_This.CanDelete())
        {
            return;
        }
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Check if an object can be deleted.
    /// </summary>
    /// <returns>Returns always false.</returns>
    bool SciObject.CanDelete()
    {
        return false;
    }

    /// <summary>
    /// Replace object. Not Supported.
    /// </summary>
    /// <param name="newObj"> Replacement object.</param>
    /// <returns>Returns always NULL.</returns>
    SciObject SciObject.Replace(SciObject newObj)
    {
        // CanReplace always returns false, so Replace always returns null at this point.
        if (!_This.CanReplace(newObj))
        {
            return null;
        }
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);
        return null;
    }

    /// <summary>
    /// Check if object can be replaced. Not Supported.
    /// </summary>
    /// <param name="newObj"> Replacement object.</param>
    /// <returns>Function returns always false.</returns>
    bool SciObject.CanReplace(SciObject newObj)
    {
        return false;
    }

    // IMPLEMENTATION OF com.tormera.openapi.sci.SciObject interface

    private SciObject _This
    {
        // The cast reaches the explicitly implemented .NET interface members, which cannot be
        // called through "this" directly.
        get
        {
            return (SciObject)this;
        }
    }

    bool com.tormera.openapi.sci.SciObject.isReadOnly()
    {
        return _This.ReadOnly;
    }
    
    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
    {
        // The Java-style interface is served by casting the .NET result; this assumes the project
        // object also implements the Java-style SciProject.
        return (com.tormera.openapi.sci.SciProject)_This.Project;
    }
    
    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
    {
        return (com.tormera.openapi.sci.SciFile)_This.ContainingFile;
    }
    
    object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
    {
        return _This.UserData[key];
    }
    
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
    {
        return (com.tormera.openapi.sci.SciObject)_This.Replace((SciObject)newObject);
    }
    
    com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
    {
        return (com.tormera.openapi.sci.SciScope)_This.ContainingScope;
    }
    
    bool com.tormera.openapi.sci.SciObject.canDelete()
    {
        return _This.CanDelete();
    }
    
    void com.tormera.openapi.sci.SciObject.delete()
    {
        _This.Delete();
    }
    
    void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
    {
        _This.UserData[key] = value;
    }
    
    bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
    {
        return _This.CanReplace((SciObject)newObject);
    }
    
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
    {
        return (com.tormera.openapi.sci.SciObject)_This.Copy();
    }
    
    bool com.tormera.openapi.sci.SciObject.canCut()
    {
        return _This.CanCut();
    }
    
    com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
    {
        // Positions is a value built per call, so it is wrapped in a new adapter rather than cast.
        return new JTextPositions(_This.Positions);
    }
    
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
    {
        return (com.tormera.openapi.sci.SciObject)_This.Cut();
    }

    string com.tormera.openapi.sci.SciObject.getText()
    {
        return _This.GetText();
    }

    string com.tormera.openapi.sci.SciObject.getLanguage()
    {
        return _This.Language;
    }
}
