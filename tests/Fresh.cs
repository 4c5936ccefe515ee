using UnityEngine;
using Xunit;

// The stand-in and the game keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new run of the game.</summary>
public abstract class Fresh
{
    protected Fresh()
    {
        Engine.Reset();
        Engine.log = System.IO.TextWriter.Null;
        AdsManager.requests.Clear();
        gui_script.stopescene = false;
        gui_script.HEALTH = 1000;
        gui_script.currentscore = 0;
        wolfscript.ismove = true;
    }
}
