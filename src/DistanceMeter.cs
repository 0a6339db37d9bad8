/*
 * Scene singleton that holds the two fighter views, measures the distance between them and tells
 * which side one fighter stands on.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class DistanceMeter : MonoBehaviour {

	public FighterView[] FighterViews;
	public float MinDistance;
	public static DistanceMeter I{ get; private set;}

	void Awake()
	{
		I = this;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public float Distance {
		get {
			// Returns 0 while either view is missing.
			if (FighterViews [0] && FighterViews [1]) {
				return Vector3.Distance (FighterViews [0].transform.position, FighterViews [1].transform.position);
			} else {
				return 0;
			}
		}
		
	}

	public DirectionType GetSide(FighterView fv0,FighterView fv1)
	{
		if (FighterViews [0]) {
            // If fv0 stands to the right of fv1 the result is LEFT, otherwise RIGHT. With no first
            // view the result is also RIGHT.
            if (fv0.transform.position.x > fv1.transform.position.x)
            {
                return DirectionType.LEFT;
            }else
            {
                return DirectionType.RIGHT;
            }
		}
        return DirectionType.RIGHT;
	}

	internal void SetFightView (FighterView fighterView1, FighterView fighterView2)
	{
		FighterViews [0] = fighterView1;
		FighterViews [1] = fighterView2;
	}
}
