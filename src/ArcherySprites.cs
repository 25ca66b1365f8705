/*
 * Asset, created from the editor Assets menu, that keeps a list of IconSprite assets together in
 * one place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
[CreateAssetMenu(fileName ="SpriteTOgether" ,menuName ="Assets/Archery/SpriteManager/TogetherSprite")]
public class ArcherySprites :  ScriptableObject
{
    [SerializeField]
    public List<IconSprite>TogetherSprites = new List<IconSprite>();
}
