/*
 * Groups animation states under one tag: AddState builds a state bound to this group's tag and the
 * given callback, and Update passes the same normalized time to every state in insertion order.
 */
using System.Collections.Generic;

namespace AnimationEventSystem
{
	public class AE_Group
	{
		public string group_tag;
		private List<AE_State> stateList;

		public AE_Group (string gt)
		{
			group_tag = gt;
			stateList = new List<AE_State> ();
		}

		public void Update(float normalizedTime)
		{
			foreach (AE_State a in stateList)
				a.Update (normalizedTime);
		}

		public void AddState(int ID, string state_name, float[] time_line, AE_Event_State[] event_msg, AnimationEventDelegate callbeck)
		{
			AE_State ID_AS = new AE_State(ID, group_tag, state_name, time_line, event_msg, callbeck);

			stateList.Add (ID_AS);
		}
	}
}
