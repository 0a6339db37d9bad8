/*
 * Turns parallel arrays of times and events into trigger points, and reports each trigger with the
 * state's tag, ID and name through the delegate given at construction.
 */
using System.Collections.Generic;

namespace AnimationEventSystem
{
	public class AE_State
	{
		private int ID;
		private string state_name, tag;

		private AnimationEventDelegate callbeck;
		private List<AE_Point> points;

		public AE_State (int ID, string tag, string state_name, float[] time_line, AE_Event_State[] event_msg, AnimationEventDelegate callbeck)
		{
			points = new List<AE_Point>();

			this.ID = ID;
			this.state_name = state_name;
			this.tag = tag;
			this.callbeck = callbeck;

			int index = 0;
			foreach (float time in time_line)
			{
				// Times pair with events by index, so times {0, 0.5, 0.9} with two events give two
				// points, and extra events are ignored.
				if (index >= event_msg.Length) continue;
				AE_Point point = new AE_Point (time, event_msg[index], PointCallback);
				points.Add (point);
				index++;
			}
		}

		private void PointCallback(AE_Event_State event_msg)
		{
			callbeck (tag, ID, state_name, event_msg);
		}

		public void Update(float normalizedTime)
		{
			foreach (AE_Point p in points)
				p.Update (normalizedTime);
		}
	}
}
