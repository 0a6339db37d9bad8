/*
 * Countdown widget: Run restarts a linear tween that drains the sprite's fill from 1 to 0 over
 * TimeValue seconds. The tween's update callback writes the remaining percentage to the label.
 */
using HOTween = Holoville.HOTween.HOTween;
using Holoville.HOTween;
using UnityEngine;

public class TimerWidget : RunableObject
{
    #region Public Fields 
    public float TimeValue;
    public UISprite Sprite;
    public UILabel Label;
    #endregion

    #region Unity 
        
    void Awake() {}

    void OnUpdate()
    {
        if (Label)
        {
            // Rounds up, so a fill of 0.423 shows 43.
            Label.text = Mathf.Ceil(Sprite.fillAmount * 100).ToString();
        }
    }

    void StartTime() {}

    void Start() {}

    void OnEnable() {}

    void OnDisable() {}

    void Update() {}

    #endregion

    #region RunableObject 
    public override void Run()
    {
        if (Sprite)
        {
            // Killing the running tween first lets Run restart the countdown cleanly mid-way.
            HOTween.Kill(Sprite);
            Sprite.fillAmount = 1f;
            HOTween.To(Sprite, TimeValue, new TweenParms().Prop("fillAmount", 0).Ease(EaseType.Linear).OnUpdate(OnUpdate));
        }
    }
    #endregion
}
