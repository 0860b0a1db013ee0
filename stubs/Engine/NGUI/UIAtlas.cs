// Stand-in for NGUI's UIAtlas: the sprite sheet a sprite names its image in; there is no art, so it holds nothing.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
