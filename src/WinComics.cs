/*
 * Plays a sequence of comic screens loaded from Resources, advancing on Next and ending through
 * Skip. Skip destroys the object, switches the music and raises isComicsEnd. The static destroy
 * flag outlives each instance, so once a comic has ended, any later instance skips itself straight
 * from Awake.
 */
using UnityEngine;

public class WinComics : MonoBehaviour
{
    public static event System.Action isComicsEnd;
    private float StartAnimationSpeed;
    private float AnimationSpeed = 5;
    private float currentAnimationStartTime = 0;
    public static bool PlayMusic = false;
    private static bool speedUp = false;

    private GameObject curCom;
    private int comicsNum;
    private static bool destroy = false;

	private void Awake ()
    {
        if(!destroy)
        {
            PlayMusic = true;
            MusikManager.PlayLevel();
        }
        else
        {
            Skip();
        }
		TutorialController.Read();
	}

	private void Start () {
        comicsNum = 0;
        CreateComicsByNum(comicsNum);
    }

    private void CreateComicsByNum(int num)
    {
       // Prefabs are found by index; num 3 loads Comics/Screens/Screen3.
       GameObject pref = (GameObject)Resources.Load("Comics/Screens/Screen" + num, typeof(GameObject));
       curCom=(GameObject)Instantiate(pref, Vector3.zero, Quaternion.identity);
       curCom.transform.parent = transform;
       curCom.transform.localScale = Vector3.one;
       curCom.GetComponent<ComicsController>().StartAnimation();
    }

    public void Skip()
    {
        PlayMusic = false;
        MusikManager.PlayLevel();
        Destroy(gameObject);

        // Only the first ending opens the tutorial single screen, because destroy is set true
        // right after.
        if(!destroy && com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.IsActivated)
            MainScreen.I.OpenSingleForTutorial();
        destroy = true;

        if (isComicsEnd != null)
            isComicsEnd();
    }

    public void Next()
    {
        // A tap on an unfinished screen only speeds it up; a screen is replaced only once it has
        // finished.
        if (!curCom.GetComponent<ComicsController>().finished)
        {
            curCom.GetComponent<ComicsController>().SpeedUpAnimation();
        }
        else
        {
            Destroy(curCom);
            // Screens run from 0 to 7, eight in all, and finishing screen 7 ends the comic.
            if(comicsNum == 7)//if was last comiccs
                Skip();
            else
            {
                comicsNum++;
                CreateComicsByNum(comicsNum);
            } 
        }

    }

}
