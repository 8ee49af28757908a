using System;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// Texts that pop up over the game.
    /// </summary>
    public class TextEffect
    {
        public enum TypeOfEffect
        {
            DebugHelp
        }

        public static void AddTextEffect(Vector3 position, TypeOfEffect type, String text)
        {
            GameObject effect = new GameObject("TextEffect" + type);
            effect.transform.position = position;
            effect.AddComponent<TextMesh>().text = text;
        }
    }
}
