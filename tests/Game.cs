using System;
using System.IO;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, in a new save folder unless one is given.
/// </summary>
static class Game
{
    public static Bank Start(Boolean editor, Boolean online = true, String saveFolder = null)
    {
        Application.isEditor = editor;
        Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        Application.persistentDataPath = saveFolder ?? Path.Combine(Path.GetTempPath(), "fort-tests", Guid.NewGuid().ToString());
        IapPurchaser.StoreController = null;
        return StartScene.Build();
    }

    public static String Text(String name)
    {
        return GameObject.FindObjectsOfType<TextMesh>().Single(text => text.name == name).text;
    }
}
