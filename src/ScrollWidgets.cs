/*
 * Fades this object's UITexture: SetEnable(true) sets alpha 0 and tweens toward 0, and
 * SetEnable(false) does the same toward 1, each tween lasting 0.2 seconds.
 */
using UnityEngine;

public class ScrollWidgets : MonoBehaviour {

	UITexture texture;
	public Texture on_texture;

	// Use this for initialization
	void Awake () {
        texture = GetComponent<UITexture>();
	}

	public void SetEnable(bool isEnable)
    {
        if (texture != null)
        {
            texture.color = new UnityEngine.Color(1, 1, 1, isEnable ? 0 : 1);
            if (isEnable)
                TweenAlpha.Begin(this.gameObject, 0.2f, 0.0f);
            else
                TweenAlpha.Begin(this.gameObject, 0.2f, 1.0f);
        }
    }
}
