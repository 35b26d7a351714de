/*
 * A serializable pairing of a texture with a text string.
 */
using System;
using UnityEngine;

namespace Dordevel
{
    [Serializable]
    public class RenvanexButton
    {
        public Texture2D Texture;
        public string Text;
    }
}
