// Stand-in for the tk2d sprite package: a sprite component and an animation library asset.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
}

public class tk2dSpriteAnimation : Object
{
}
