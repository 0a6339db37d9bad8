/*
 * Shows a number of up to three digit sprites, moves it toward a fixed point, fades and enlarges
 * the digits, then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class HitPointController : MonoBehaviour {
	public UILabel text;
	public UISprite s1;
	public UISprite s2;
	public UISprite s3;
	Vector3 Direction = Vector3.zero;
	float speed = 8f;

	public HitPointController () {
	
	}

	static readonly Vector3 hitPointTarget = new Vector3(735f,450f,0);

	/// <summary>
	/// Each character of txt is used as a sprite name. Lengths other than 1–3 leave the sprites
	/// unchanged.
	/// </summary>
	public void Init(string txt,Vector3 Dir){
		if (txt.Length == 1) {
			s1.gameObject.SetActive(true);
			s1.transform.localPosition = Vector3.zero;
			s1.spriteName = txt[0].ToString();

			s2.gameObject.SetActive(false);

			s3.gameObject.SetActive(false);
		}else if(txt.Length == 2){
			s1.gameObject.SetActive(true);
			s1.transform.localPosition = new Vector3(-60f,0f,0f);
			s1.spriteName = txt[0].ToString();
			
			s2.gameObject.SetActive(true);
			s2.transform.localPosition = new Vector3(60f,0f,0f);
			s2.spriteName = txt[1].ToString();

			s3.gameObject.SetActive(false);
		}else if(txt.Length == 3){
			s1.gameObject.SetActive(true);
			s1.transform.localPosition = new Vector3(-120f,0f,0f);
			s1.spriteName = txt[0].ToString();
			
			s2.gameObject.SetActive(true);
			s2.transform.localPosition = new Vector3(0f,0f,0f);
			s2.spriteName = txt[1].ToString();
			
			s3.gameObject.SetActive(true);
			s3.transform.localPosition = new Vector3(120f,0f,0f);
			s3.spriteName = txt[2].ToString();
		}



		Direction = Dir;
		Direction =  new Vector3(0,1,Direction.z);
		StartCoroutine(Move());
	}

	public IEnumerator Move(){
		// Digits stay visible for 0.4 s, then fade out over 0.5 s while doubling in size over 1 s.
		yield return new WaitForSeconds(0.4f);
		TweenAlpha.Begin(s1.gameObject,0.5f,0);
		TweenAlpha.Begin(s2.gameObject,0.5f,0);
		TweenAlpha.Begin(s3.gameObject,0.5f,0);
		TweenScale.Begin(s1.gameObject,1f,new Vector3(2,2,2));
		TweenScale.Begin(s2.gameObject,1f,new Vector3(2,2,2));
		TweenScale.Begin(s3.gameObject,1f,new Vector3(2,2,2));
	}
	// Update is called once per frame
	void Update () {
		// The lerp factor deltaTime*8 covers about 13% of the remaining distance per frame at 60
		// fps.
		transform.localPosition = Vector3.Lerp(transform.localPosition,hitPointTarget,Time.deltaTime*speed) ;
		if(s1.color.a == 0 )			
			Destroy(gameObject);
	}
}
