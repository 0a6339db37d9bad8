/*
 * Marks the active fighter on screen. SetFighter finds the FighterView whose parameter Id equals
 * the fighter's ID, and Update keeps this marker on that view's position. Show and Hide toggle the
 * Point object, which starts hidden. The latest instance is exposed as the static I.
 */
using UnityEngine;

public class FighterActivePoint : MonoBehaviour 
{
    public GameObject Point;
    private com.VelteRel.Games.TribalFight.Data.Fighter.IFighter _fighter;
    private FighterView[] _fighterViews;
    private FighterView _fighterView;

    public static FighterActivePoint I { get; private set; }

    private void Awake()
    {
        I = this;
        Hide();
    }

    void Start () {
	
	}
	
    public void SetFighter(com.VelteRel.Games.TribalFight.Data.Fighter.IFighter fighter)
    {
        if (_fighter != fighter)
        {
            _fighter = fighter;
            // The scene search runs once and is cached; it is repeated only while the cache is
            // empty, so views spawned later are not found.
            if (_fighterViews == null || _fighterViews.Length == 0)
            {
                _fighterViews = FindObjectsOfType<FighterView>();
            }

            for (int i = 0; i < _fighterViews.Length; i++)
            {
                if (_fighterViews[i].Parameter.Id == _fighter.ID)
                {
                    // The first view with a matching Id wins; if none matches, the previously
                    // found view stays in use.
                    _fighterView = _fighterViews[i];
                    break;
                }
            }
        }
    }

    public void Show()
    {
        if (Point)
        {
            Point.SetActive(true);
        }
    }

    public void Hide()
    {
        if (Point)
        {
            Point.SetActive(false);
        }
    }

    void Update ()
    {
	    if (_fighterView)
	    {
	        // Z is fixed at 1 rather than copied, so the marker's depth is independent of the
	        // view's.
	        transform.position = new Vector3(_fighterView.transform.position.x, _fighterView.transform.position.y, 1.0f);
	    }
	}
}
