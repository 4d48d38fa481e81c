// Stand-in for 2D Toolkit (tk2d), the game's sprite renderer: plain sprites holding what the scripts set
// (color, scale, flip) and the animated sprite's current clip. Not 2D Toolkit's code: written from the game's calls.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public void FlipX() { scale = new Vector3(-scale.x, scale.y, scale.z); }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public string clipName = "";
	public void Play(string name) { clipName = name; }
}
