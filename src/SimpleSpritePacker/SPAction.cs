/*
 * Serializable record of one packing step: add or remove a sprite, named by an asset or folder, or
 * by sprite info.
 */
using System;

namespace SimpleSpritePacker
{
    [Serializable]
    public class SPAction
    {
        public ActionType actionType; // Specify wether to Add or Remove a sprite
        public UnityEngine.Object resource; // Single Texture or Whole Folder
        public SPSpriteInfo spriteInfo; // Another way to specify a sprite directly

        public enum ActionType
        {
            Sprite_Add,
            Sprite_Remove
        }
    }
}
