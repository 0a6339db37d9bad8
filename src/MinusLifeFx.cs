/*
 * Spawns a floating damage number near a world position, offset to one side by direction, through
 * the static Inst set in Start.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class MinusLifeFx : MonoBehaviour
{
	public GameObject minusLifeWidget;

	public static MinusLifeFx Inst;

	// Use this for initialization
	void Start ()
	{
		Inst = this;
	}

	public void Show(int life, Vector3 position, DirectionType dt)
	{
		if(minusLifeWidget!=null)
		{
			Vector3 p = new Vector3(position.x, position.y, position.z);

			Vector2 go_pos = Camera.main.WorldToScreenPoint(p);

			GameObject unit_go = (GameObject)Instantiate(minusLifeWidget);

			unit_go.transform.parent = transform;

			unit_go.transform.localScale = new Vector3(1, 1, 1);

			float xx = (dt == DirectionType.Left) ? Random.Range(200f, 300f) : Random.Range(-400f, -300f);

			// Subtracting half the screen size centers the position: on 1920x1080, a point at
			// (960, 540) with Left and xx 250 lands at (-250, 400).
			unit_go.transform.localPosition = new Vector3(go_pos.x -  Screen.width/2f - xx , go_pos.y - Screen.height/2f + 400.0f, 1);

			unit_go.GetComponent<MinusLifeWidget>().Show(life);
		}
	}
}
