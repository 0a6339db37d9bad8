/*
 * Builds in code the part of a fight map that a scene would hold, then drives its frames. Every
 * object goes through Make, which sets inspector fields while the object is inactive, so
 * components wake with them filled. Load runs the caller's toBattle first, then makes a
 * FighterView prefab for every CharacterType value, the result windows, points, screen widgets,
 * keys and rounds, and the GameController last. Run steps frames and fakes the trigger contact
 * between kick and hit boxes that physics would raise.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Tukashi;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

namespace TribalFight.Tests.Jobs
{
    /// <summary>
    /// A fight map's part that Unity's scene plays: the game's own components, their inspector fields set, and the
    /// fighter prefabs under an inactive holder (as assets, they never wake).
    /// </summary>
    public static class FightScene
    {
        /// <summary>
        /// Stands in for a window's ToBattle: sets the static GameController.Mode and loads the map
        /// (map1 unless given) before the map's part is built.
        /// </summary>
        public static GameController Load(GameMode mode, string map = "map1")
        {
            return Load(() =>
            {
                GameController.Mode = mode;
                Application.LoadLevel(map);
            });
        }

        /// <summary>The map's part, once the call that starts the fight (a window's ToBattle) has set the mode and loaded the map.</summary>
        public static GameController Load(Action toBattle)
        {
            toBattle();
            var prefabs = new GameObject("Prefabs");
            // Make activates each view, but under this inactive holder none is active in the
            // hierarchy, so the views stay asleep as prefabs for CharactersFactory.
            prefabs.SetActive(false);
            var views = new List<FighterView>();
            foreach (CharacterType type in Enum.GetValues(typeof(CharacterType)))
                views.Add(Make<FighterView>(type.ToString(), prefabs.transform, v =>
                {
                    v.CharacterType = type;
                    v.Animator = v.gameObject.AddComponent<Animator>();
                    v.EffectViewer = v.gameObject.AddComponent<AnimationSystem.FighterEffectViewer>();
                    v.EffectViewer.mainBone = v.transform;
                    // Both boxes get a BoxCollider and the hit box the TAG_HIT tag, because Run
                    // passes the hit box's BoxCollider to the kick box's OnTriggerEnter.
                    Make<HitBoxController>("hit", v.transform, b => b.gameObject.tag = BoxFightSystemManager.TAG_HIT).gameObject.AddComponent<BoxCollider>();
                    Make<KickBoxController>("kick", v.transform, null).gameObject.AddComponent<BoxCollider>();
                }));
            var windows = new GameObject("Windows");
            // Inactive for the same reason as the prefab holder: the result windows are prefabs
            // for the windows factory, not windows on screen.
            windows.SetActive(false);
            var results = new List<UiWindow>
            {
                Make<WindowBattleResult>("WindowBattleResult", windows.transform, w =>
                {
                    w.PlayerWidgets = new List<PlayerWidget> { Make<PlayerWidget>("Left", w.transform, null), Make<PlayerWidget>("Right", w.transform, null) };
                    w.S_money = Make<UISprite>("Money", w.transform, null);
                }),
                Make<WindowTrainingResult>("WindowTrainingResult", windows.transform, null),
                Make<WindowResultAsync>("WindowResultAsync", windows.transform, null)
            };
            Make<NGUIWindowsFactory>("UI Root", null, f => f.WindowPrefabs = results);
            Make<AvatarTemplateManager>("AvatarTemplateManager", null, null);
            Make<CharactersFactory>("CharactersFactory", null, f => f.FighterViews = views);
            Make<SpawnPoints>("SpawnPoints", null, s => s.Points = new[]
            {
                Make<SpawnPoint>("Left", s.transform, p => { p.DirectionType = DirectionType.Left; p.transform.position = new Vector3(-2, 0, 0); }),
                Make<SpawnPoint>("Right", s.transform, p => { p.DirectionType = DirectionType.Right; p.transform.position = new Vector3(2, 0, 0); })
            });
            // The points run from +x to -x, so the side DistanceMeter.GetSide reads agrees with each fighter's direction.
            var points = new List<Transform>();
            for (int i = 0; i < 5; i++)
            {
                points.Add(new GameObject(i.ToString()).transform);
                // For i from 0 to 4 this gives x = 20, 10, 0, -10 and -20.
                points[i].position = new Vector3(20 - 10 * i, 0, 0);
            }
            Make<LevelMovePoints>("MovePoints", null, m => m.move_points = points);
            Make<DistanceMeter>("DistanceMeter", null, d => d.FighterViews = new FighterView[2]);
            Make<CameraFollow>("Main Camera", null, c => c.gameObject.AddComponent<Camera>());
            Make<FightingScreen>("FightingScreen", null, s =>
            {
                s.FighterWidgetLeft = Make<FighterWidget>("Left", s.transform, Widget);
                s.FighterWidgetRight = Make<FighterWidget>("Right", s.transform, Widget);
            });
            foreach (DirectionType side in new[] { DirectionType.Left, DirectionType.Right })
                Make<RageWidget>("Rage " + side, null, w => w.Direction = side);
            foreach (KeyData key in KeysConfig.I.GetKeys(KeyData.KeyType.Simple))
                Make<ScreenKey>("Key " + key.Id, null, k =>
                {
                    k.KeyCode = key.Id;
                    if (key.Id == "fireball")
                        k.ButtonBody = Make<UISprite>("Body", k.transform, null).gameObject;
                });
            Make<FightWidget>("FIGHT!", null, w =>
            {
                w.HourglassWaitingWidget = Make<HourglassWaitingWidget>("Hourglass", w.transform, null);
                w.NicknameGroup = new GameObject("Nicknames");
            });
            Make<RoundsManager>("RoundsManager", null, r =>
            {
                r.Root = new GameObject("Root").transform;
                r.RoundNumber = Make<NumberTexture>("RoundNumber", r.Root, n => n.Numbers = new UISprite[0]);
                r.RoundTexture = Make<UITexture>("Round", r.Root, null);
                r.RoundGroup = r.RoundTexture.gameObject;
                r.LastRound = Make<UITexture>("LastRound", r.Root, null);
                r.Fight = Make<UITexture>("Fight", r.Root, null).transform;
            });
            // Made last, so GameController wakes only after every other object of the map exists;
            // its FighterViews list starts empty.
            return Make<GameController>("GameController", null, g => g.FighterViews = new List<FighterView>());
        }

        /// <summary>
        /// Last clip name and normalized time seen per view; static, so it carries over from one
        /// Run call to the next.
        /// </summary>
        private static readonly Dictionary<FighterView, (string Clip, float Time)> Swings = new Dictionary<FighterView, (string, float)>();

        /// <summary>
        /// Runs frames until done() holds, doing the physics' part each frame: while the fighters stand together, a
        /// fighter's kick box enters the other's hit box when an animation starts (a new strike swings it in).
        /// </summary>
        public static void Run(Func<bool> done, float gameSeconds = 120)
        {
            // t counts game time at 1/30 s a frame, not wall time: the default 120 s allows 3600
            // frames.
            for (float t = 0; !done(); t += 1f / 30f)
            {
                if (t > gameSeconds)
                    throw new TimeoutException("The fight did not get there in " + gameSeconds + " game seconds.");
                EngineLoop.Frame(1f / 30f);
                foreach (FighterView view in GameController.I.FighterViews)
                {
                    // A destroyed view compares as false through Unity's object bool and is
                    // skipped.
                    if (!view)
                        continue;
                    var state = (view.Animator.GetCurrentAnimationClipState(0)[0].clip.name, view.Animator.GetCurrentAnimatorStateInfo(0).normalizedTime);
                    // A swing is a view not yet recorded, a new clip, or a time that fell back as
                    // the clip restarted: Strike at 0.9 then Strike at 0.1 counts as one.
                    bool swung = !Swings.TryGetValue(view, out var was) || state.Item1 != was.Clip || state.Item2 < was.Time;
                    // Contact is faked only when the view has an opponent and the distance is 0;
                    // the kick box then gets OnTriggerEnter with the opponent hit box's
                    // BoxCollider, as physics would send it.
                    if (swung && view.Opponent && DistanceManager.I.Distance == 0)
                        view.gameObject.GetComponentInChildren<KickBoxController>().gameObject.SendMessage("OnTriggerEnter", view.Opponent.gameObject.GetComponentInChildren<HitBoxController>().GetComponent<BoxCollider>());
                    // Recorded after the check so the next frame compares against this frame's
                    // state.
                    Swings[view] = state;
                }
            }
        }

        private static void Widget(FighterWidget w)
        {
            w.Wins = new UISprite[0];
        }

        /// <summary>Adds the component to a new object and sets its fields before it wakes, as a scene does.</summary>
        public static T Make<T>(string name, Transform parent, Action<T> inspector) where T : Component
        {
            var go = new GameObject(name);
            // Inactive while the component is added, so its Awake waits until the inspector
            // callback has set the fields; SetActive(true) then wakes it, unless a parent is
            // inactive.
            go.SetActive(false);
            if (parent != null)
                go.transform.parent = parent;
            var component = go.AddComponent<T>();
            inspector?.Invoke(component);
            go.SetActive(true);
            return component;
        }
    }
}
