/*
 * Spinning waiting indicator: Play shows the icon and rotates it every frame, Stop hides it and
 * halts rotation. Awake calls Stop, so it starts hidden.
 */
using UnityEngine;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight;

public class HourglassWaitingWidget : NGUIWindowWidget
{

        public RenderQueueModifier RenderQueueModifier;
        public Transform Icon;
        private bool _isPlay = false;

        public IHourglassWaitingWidgetArg Parameter {
                get {return (IHourglassWaitingWidgetArg) base.Parameter;}
                set {base.Parameter = value;}
        }

        protected override void Awake ()
        {
                base.Awake();
                // Overwrites any inspector-assigned RenderQueueModifier with the one on this
                // GameObject, or null if there is none.
                RenderQueueModifier = GetComponent<RenderQueueModifier>();

                Stop();
        }

        protected override void ReadParameter ()
        {
                base.ReadParameter();


        }

        void Update ()
        {
                if(Icon && _isPlay) {
                        // Rotation is a fixed -10 degrees per frame, so speed depends on frame
                        // rate: at 60 fps the icon turns 600 degrees per second.
                        Icon.Rotate(new Vector3(0, 0, -10));
                }
        }

        public void Stop()
        {
                DebugManager.Log("<---------------------  stopped");
                _isPlay = false;

                if(Icon) {
                        Icon.gameObject.SetActive(_isPlay);
                }
        }

        public void Play()
        {
                DebugManager.Log("<---------------------  played");
                _isPlay = true;

                if(Icon) {
                        Icon.gameObject.SetActive(_isPlay);
                }
        }
}
