// The start: does Unity's part and no more. It builds what the scene would hold, presses the keys
// given on the command line one a frame, runs a few more frames, then prints every active TextMesh;
// the log prints as it goes.
//   --editor   run as in the Unity Editor (the debug keys work); else a player build
//   --offline  no network
//   a key (H G D F U W L R C A P V) is pressed for one frame; a DebugSettings action's name
//   (DebugShowSpellbookSpecialOffer, DebugTestLocalNotifications) is called before a frame; a number
//   waits that many seconds before a frame.
using System;
using System.Linq;
using System.Threading;
using Assets.Scripts;
using UnityEngine;

Application.isEditor = args.Contains("--editor");
Application.internetReachability = args.Contains("--offline") ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
StartScene.Build();

foreach (String arg in args.Where(arg => !arg.StartsWith("--")))
{
    if (Int32.TryParse(arg, out Int32 seconds))
    {
        Thread.Sleep(seconds * 1000);
        HostLoop.RunFrame();
    }
    else if (Enum.TryParse(arg, out KeyCode key))
    {
        HostLoop.RunFrame(key);
    }
    else
    {
        typeof(DebugSettings).GetMethod(arg).Invoke(null, null);
        HostLoop.RunFrame();
    }
}

for (int i = 0; i < 3; i++)
{
    HostLoop.RunFrame();
}

foreach (TextMesh text in GameObject.FindObjectsOfType<TextMesh>())
{
    Console.WriteLine("[" + text.name + "] " + text.text);
}
