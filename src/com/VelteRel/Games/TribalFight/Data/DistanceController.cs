/*
 * Tracks a shared distance counter that starts at 2, can grow without a limit and never drops
 * below LIMIT_MIN.
 */
namespace com.VelteRel.Games.TribalFight.Data
{
    public class DistanceController
    {
        const int LIMIT_MIN = 0;

		private static DistanceController _instance;
        public int Distance
        {
            get
            {
                return _distance;
            }
        }
		static public DistanceController I 
		{
			get
			{
				if(_instance == null)
				{
					_instance = new DistanceController();
				}

				return _instance;
			}
		}

		public void IncreaseDistance()
		{
		    _distance++;
		}

        /// <summary>
        /// Starting from 2, two calls reach 0 and a third leaves the value at 0, where
        /// CanMoveForward becomes false.
        /// </summary>
        public void ReduceDistance()
        {
            if (_distance - 1 >= LIMIT_MIN)
            {
                _distance--;
            }
        }

		public bool CanMoveForward { get { return _distance > 0; } }

		int _distance = 2;
	}
}
