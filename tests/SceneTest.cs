using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a first launch of the example's scene, and reads what the stand-ins log.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        UnityAd.instance = null;
        Advertisement.isInitialized = false;
        Advertisement.viewerResult = ShowResult.Finished;
        Console.SetOut(log);
        Scene.Build();
    }
}
