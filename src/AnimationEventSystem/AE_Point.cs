/*
 * Fires one event once per pass when the normalized time moves beyond a set point.
 */
using System;

namespace AnimationEventSystem
{
	public class AE_Point
	{
		private float fireTime, last_work_time;
		private bool isLock;

		private AE_Event_State msa;
		private Action<AE_Event_State> callback;

		public AE_Point (float fireTime, AE_Event_State msa, Action<AE_Event_State> callback)
		{
			this.fireTime = fireTime;
			this.msa = msa;
			this.callback = callback;
		}

		public void Update(float normalizedTime)
		{
			if (normalizedTime > fireTime && !isLock)
			{
				last_work_time = normalizedTime;
				isLock = true;
				callback (msa); 
			} else if (normalizedTime <= last_work_time) {
				isLock = false;
			}
		}
	}
}
