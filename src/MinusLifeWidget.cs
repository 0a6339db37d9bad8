/*
 * Animates a "-N" label: it fades out over 2 seconds, rises 200 units in 0.5 seconds and grows to
 * scale 2, then destroys itself once fully transparent.
 */
using UnityEngine;

public class MinusLifeWidget : MonoBehaviour
{
	private UILabel life_label;

	void Awake()
	{

		life_label = transform.FindChild("Life").GetComponent<UILabel>();
		// Awake starts the animation with 10 at the prefab position; a later Show call restarts it
		// with the real value.
		Show(10);
	}

	public void Show(int l)
	{
		life_label.text = "-" + l;
		TweenAlpha.Begin (life_label.gameObject, 2f, 0f);
		Vector3 to_pos = new Vector3(transform.localPosition.x, transform.localPosition.y+200f, transform.localPosition.z);
		TweenPosition.Begin (gameObject, 0.5f, to_pos);
		TweenScale.Begin (gameObject, Random.Range (1f, 3f), new Vector3 (2f, 2f, 2f));
	}

	// Update is called once per frame
	void Update ()
	{
		if(life_label.color.a <= 0)
			Destroy(gameObject);
	}

}
