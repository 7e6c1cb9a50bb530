/*
 * Describes a pattern failure by UPID, message, source and detail, and tags it with a
 * PatternErrorStage, whose values run from Loading = 0 to Executing = 3.
 */
using System;

namespace Elrevia.Together.OpenAPI3.DesignPatterns
{
    public interface IPatternError
    {
        String UPID
        {get;}

        PatternErrorStage Stage
        {get;}

        String Message
        {get;}

        String Source
        {get;}

        String Detail
        {get;}
    }

    public enum PatternErrorStage
    {
        Loading = 0,
        Preparing,
        Checking,
        Executing
    }
}
