/*
 * Shows progress on the current scroll, whose fragments are shown by a row of ScrollWidgets. On
 * Start it reads ScrollManager's history. It either plays a reveal effect for newly added
 * fragments or runs the full-collection sequence, which clears history, plays the effects,
 * refreshes the argument and resets the row to zero. Otherwise it shows the current fragment
 * count. Coroutines drive the timed effects, and Close hands control back to the argument object
 * and restores the character podium.
 */
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Scroll;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;

public class WindowScroll : NGUIWindow
{
    public List<ScrollWidgets> Scrolls;

    public ScrollWinsBarWidget ScrollWinsBarWidget;

    public List<GameObject> ScrollsFX;
    public GameObject AllScrollFX;
    public UITexture AllScrollImg;
    /// <summary>
    /// Static, so the value is shared by every WindowScroll instance and stays between openings.
    /// </summary>
    private static int _prevScrollCount = 0;
    public TutorialController TutorialGroup;

    public IWindowScrollArg Parameter
    {
        get
        {
            return (IWindowScrollArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    /// <summary>
    /// Clears the history first so the collection sequence does not replay the next time the window
    /// opens. It then marks nine widgets before the final effect on the tenth.
    /// </summary>
    private void ShowPickupAllFragments()
    {
        ScrollManager.I.History.Clear();
        if (this.ScrollWinsBarWidget)
        {
            this.ScrollWinsBarWidget.gameObject.SetActive(false);
        }
        UpdateScroll(9);
        StartCoroutine(ShowOneScrollFX(true, 0));
    }

    #region Unity Methods

    // Use this for initialization
    void Start()
    {
        // The bar is hidden and the field set to null here. Every later block guarded by a
        // ScrollWinsBarWidget check therefore does nothing for this instance.
        this.ScrollWinsBarWidget.gameObject.SetActive(false);
        ScrollWinsBarWidget = null;
        CharPodiumController.ShowHide(false);
        transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        Inti();
    }

    /// <summary>
    /// Runs once from Start after the window is hidden behind the podium toggle and scaled to 0.9.
    /// </summary>
    private void Inti()
    {
        if (Parameter != null)
        {
            if (ScrollManager.I.History.Has)
            {
                //Show animation opened fragmet
                if (ScrollManager.I.History.LastStatus == ScrollStatus.AddedFragment)
                {
                    // Example: with 5 fragments and 2 just added, the row first shows 3, then the
                    // loop plays effects for fragments 4 and 5.
                    _prevScrollCount = ScrollManager.I.CurrentlyScroll.Fragments - ScrollManager.I.History.AddedFragments;

                    UpdateScroll(_prevScrollCount);

                    for (int i = _prevScrollCount + 1; i <= ScrollManager.I.CurrentlyScroll.Fragments; i++)
                    {
                        // All effect coroutines start in the same frame, so the new fragments
                        // animate at the same time.
                        StartCoroutine(ShowOneScrollFX(false, i));
                    }
                }
                if (ScrollManager.I.History.LastStatus == ScrollStatus.Collected)
                {
                    ShowPickupAllFragments();
                    // Returns before the tutorial setup below, so a collected scroll never starts
                    // the tutorial group.
                    return;
                }

                // Any other history status is dropped without animation.
                ScrollManager.I.History.Clear();
            }
            else
            {
                UpdateScroll(ScrollManager.I.CurrentlyScroll.Fragments);
            }
        }

        if (this.ScrollWinsBarWidget)
        {
            this.ScrollWinsBarWidget.gameObject.SetActive(ScrollManager.I.CurrentlyScroll.Fragments == 0 && ScrollManager.I.NumFights < 2);
            this.ScrollWinsBarWidget.SetValue(ScrollManager.I.Wins);
        }

        if (TutorialGroup)
        {
            this.TutorialGroup.gameObject.SetActive(this.Parameter.IsTutorialMode);

            if (this.Parameter.IsTutorialMode)
            {
                this.TutorialGroup.StartTutorial();
            }
        }
    }

    void Update()
    {

    }

    #endregion

    #region Logic

    /// <summary>
    /// Widget positions count from 1. The first scroll_count widgets get SetEnable(true) and the
    /// rest get SetEnable(false), so 0 sets every widget to false.
    /// </summary>
    private void UpdateScroll(int scroll_count)
    {
        int i = 1;
        foreach (ScrollWidgets sw in Scrolls)
        {
            if (scroll_count >= i)
            {
                sw.SetEnable(true);
            }
            else
            {
                sw.SetEnable(false);
            }
            i++;
        }
    }

    public void Close()
    {
        // With no parameter, the window stays open and the podium stays hidden.
        if (Parameter != null)
        {
            Parameter.Close();
            CharPodiumController.ShowHide(true);
            Hide();
        }
    }

    /// <summary>
    /// Waits one frame before any effect. getAll needs at least ten entries in both Scrolls and
    /// ScrollsFX. Otherwise id is 1-based and selects the effect and widget at index id - 1.
    /// </summary>
    private IEnumerator ShowOneScrollFX(bool getAll, int id)
    {
        yield return null;
        if (getAll)
        {
            GameObject go = (GameObject)Instantiate(ScrollsFX[9]);
            yield return new WaitForSeconds(0.1f);
            TweenAlpha.Begin(Scrolls[9].gameObject, 1.0F, 0.0F);
            yield return new WaitForSeconds(2f);
            Destroy(go);
            GameObject go2 = (GameObject)Instantiate(AllScrollFX, Vector3.zero, Quaternion.identity);
            yield return new WaitForSeconds(1f);
            TweenAlpha.Begin(AllScrollImg.gameObject, 1.0F, 1.0F);
            yield return new WaitForSeconds(4f);
            Destroy(go2);
            yield return new WaitForSeconds(0.5f);
            TweenAlpha.Begin(Scrolls[2].gameObject, 1.0F, 1.0F);

			// The argument refreshes its fragment snapshot before ReadParameter reads it again,
			// after roughly 7.6 seconds of timed steps.
			Parameter.UpdateData();

            ReadParameter();

            TweenAlpha.Begin(AllScrollImg.gameObject, 0.5F, 0.0F);
            if (this.ScrollWinsBarWidget)
            {
                this.ScrollWinsBarWidget.gameObject.SetActive(true);
                this.ScrollWinsBarWidget.SetValue(0);
            }

            UpdateScroll(0);
        }
        else
        {
            GameObject go = (GameObject)Instantiate(ScrollsFX[id - 1]);
            yield return new WaitForSeconds(0.5f);
            TweenAlpha.Begin(Scrolls[id - 1].gameObject, 1.0F, 0.0F);
            yield return new WaitForSeconds(2f);
            Destroy(go);
        }
    }

	public void OnDoneTutorialStepObject()
	{
		// Loads the scroll matching tutorial scene when a tutorial step object reports it is done.
		Application.LoadLevel ("TutorialMatchingScroll");
	}

    #endregion
}
