/*
 * Declares a pattern identified by UPID, with a property Hashtable and three bool-returning steps.
 */
using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.DesignPatterns
{
    public interface IPattern
    {
        String UPID
        {get;}

        Hashtable GetProperties();
        bool Prepare();
        bool CanApply();
        bool Apply();
    }
}
