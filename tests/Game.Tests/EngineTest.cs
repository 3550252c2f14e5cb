/*
 * Base for the game tests: the constructor resets the engine host and sends Console output to a
 * buffer that Log returns, and Dispose restores the previous writer. Parallel runs are off for the
 * whole assembly because the host, its clock and Console are shared static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from an empty scene, a clock at 0 and the game's log captured.
/// </summary>
public abstract class EngineTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected EngineTest()
    {
        EngineHost.Reset();
        Console.SetOut(log);
    }

    protected string Log
    {
        get { return log.ToString(); }
    }

    protected static GameObject Activate(GameObject scene)
    {
        scene.SetActive(true);
        return scene;
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// Splits the path on '/' and looks up each name among the children of the transform found so
    /// far.
    /// </summary>
    protected static GameObject Child(GameObject parent, string path)
    {
        Transform found = parent.transform;
        foreach (string name in path.Split('/'))
        {
            found = found.Find(name);
        }
        return found.gameObject;
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
