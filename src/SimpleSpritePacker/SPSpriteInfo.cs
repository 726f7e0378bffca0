/*
 * Serializable sprite entry for the packer, pairing a source asset with its packed result; entries
 * sort by name.
 */
using System;
using UnityEngine;

namespace SimpleSpritePacker
{
    [Serializable]
    public class SPSpriteInfo: IComparable<SPSpriteInfo>
    {
        public UnityEngine.Object source; // Source can be either texture or sprite
        public Sprite targetSprite; // Possible result of repacking this sprite
        

        /// <summary>
        /// Prefers the packed sprite's name, then the source's, else an empty string.
        /// </summary>
        public string name
        {
            get
            {
                if (targetSprite != null)
                    return targetSprite.name;

                if (source != null)
                    return source.name;

                return string.Empty;
            }
        }
        /// <summary>
        /// Uses the source's pixel size when it is a texture or sprite; the packed sprite counts
        /// only if source is null, and anything else gives zero.
        /// </summary>
        public Vector2 sizeForComparison
        {
            get
            {
                if (source != null)
                {
                    if (source is Texture2D)
                        return new Vector2((source as Texture2D).width, (source as Texture2D).height);

                    if (source is Sprite)
                        return (source as Sprite).rect.size;
                }
                else if (targetSprite != null)
                    return targetSprite.rect.size;

                return Vector2.zero;
            }
        }

        public int CompareTo(SPSpriteInfo other)
        {
            return name.CompareTo(other.name);
        }
    }
}
