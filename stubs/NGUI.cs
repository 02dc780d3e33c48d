// Stand-in for NGUI, the UI plug-in: the label, the sprite and the scale tween that the scripts call.
// The tween jumps to its end at once.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = ""; }

public class UISprite : MonoBehaviour { public Color color = Color.white; }

public class TweenScale : MonoBehaviour {
	public Vector3 from, to = new Vector3(1, 1, 1);
	public void ResetToBeginning() { transform.localScale = from; }
	public void PlayForward() { transform.localScale = to; }
	public void Play() { PlayForward(); }
	public void PlayReverse() { transform.localScale = from; }
}
