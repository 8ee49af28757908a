using System;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// Logs debug lines to Unity's log, and to the on-screen console while it is on.
    /// </summary>
    public class DebugLogger
    {
        public static Boolean UseConsole = false;
        private static GameObject _console = null;

        public static void Log(String text)
        {
            Debug.Log(text);

            if (UseConsole)
            {
                _console.GetComponent<TextMesh>().text += text + "\n";
            }
        }

        public static void CreateConsole()
        {
            _console = new GameObject("Console");
            _console.AddComponent<TextMesh>();
            UseConsole = true;
            Log("Console on");
        }

        public static void RemoveConsole()
        {
            GameObject.Destroy(_console);
            _console = null;
            UseConsole = false;
            Log("Console off");
        }
    }
}
