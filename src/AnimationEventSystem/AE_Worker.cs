/*
 * Each frame, once StartWork has been called and an Animator is set, reads the current state on
 * current_Layer and passes its normalized time to every group whose tag matches that state's tag.
 * Groups and states are registered by name, and each fired point is forwarded to subscribers of
 * isWorkerCallbeck.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AnimationEventSystem
{
	public class AE_Worker : MonoBehaviour
	{
		public event AnimationEventDelegate isWorkerCallbeck;

		private const string AT_Still_Animation = "still_animation";
		public int current_Layer;

		public Animator _animator;
		private Dictionary<string, AE_Group > _animation_group;
		private AnimatorStateInfo stateInfo;
		private bool _isWork;

		void Awake() {
			// The dictionary exists only after Awake, so groups must be registered later.
			_animation_group = new Dictionary<string, AE_Group>();
		}

		public void StartWork()
		{
			_isWork = true;
		}

		private void AddGroup()
		{
			AE_Group group_ani = new AE_Group (AT_Still_Animation);
			group_ani.AddState (0, "A_START", new float[]{0f, 0.5f}, new AE_Event_State[]{AE_Event_State.START,AE_Event_State.END}, AnimationEventCallbeck);
			_animation_group.Add (AT_Still_Animation, group_ani);
		}

		public void InsideAddGroup(string name)
		{
			AE_Group group_ani = new AE_Group (name);
			// Dictionary.Add throws if a group with this name already exists.
			_animation_group.Add (name, group_ani);
		}

		public void InsideAddState(string group_name, int s_id, string s_name, float[] s_time, AE_Event_State[] s_beck)
		{
			if (_animation_group.ContainsKey (group_name)) {
				AE_Group group_ani = _animation_group [group_name];
				group_ani.AddState (s_id, s_name, s_time, s_beck, AnimationEventCallbeck);
			} else {
				// A state for an unknown group is only logged, not stored.
				Debug.Log ("NO GROUP");
			}
		}

		private void AnimationEventCallbeck(string animation_tag, int state_ID, string state_name, AE_Event_State event_state)
		{
			if (isWorkerCallbeck != null)
				isWorkerCallbeck (animation_tag, state_ID, state_name, event_state);
		}

		void Update()
		{
			if (_isWork && _animator != null && _animation_group.Count > 0) {
				stateInfo = _animator.GetCurrentAnimatorStateInfo (current_Layer);

				foreach (AE_Group di in _animation_group.Values) {
					if (stateInfo.IsTag (di.group_tag))
						di.Update (stateInfo.normalizedTime);
				}
			}
		}
	}
}
