/*
 * A singleton front for collecting awards. Init must receive a non-null web controller before
 * CollectAwards does anything; it builds the DAO over the shared Award data. CollectAwards routes
 * the DAO's result to OnCollected on success, or to OnCollectedFaild with the error on failure.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Awards
{
	public class AwardsManager
	{
		private Action _onCollected;
		private Action<WebError> _onCollectedFaild;
		private Action _onAwards;
		private Action<WebError> _onAwardsFaild;

		private static AwardsManager _instance;

		private AwardsDAO _dao;
		private Award _data;

		#region Events

		public event Action OnCollected
		{
			add { _onCollected += value; }
			remove { _onCollected -= value; }
		}

		public event Action<WebError> OnCollectedFaild
		{
			add { _onCollectedFaild += value; }
			remove { _onCollectedFaild -= value; }
		}

		public event Action OnDailyAwards
		{
			add { _onAwards += value; }
			remove { _onAwards -= value; }
		}

		public event Action<WebError> OnDailyAwardsFaild
		{
			add { _onAwardsFaild += value; }
			remove { _onAwardsFaild -= value; }
		}

		#endregion

		public static AwardsManager I
		{
			get
			{
				if (_instance == null)
				{
					_instance = new AwardsManager();
				}

				return _instance;
			}
		}

		private AwardsManager()
		{
			_data = new Award();
		}

		public void Init(IWebController webController)
		{
			if (webController == null)
			{
				// A null controller leaves any existing DAO in place.
				return;
			}

			_dao = new AwardsDAO(_data, webController);
		}

		public void CollectAwards()
		{
			if (_dao != null)
			{
				_dao.SendCollectQuery((ok, error) =>
				{
					// The lambda reads the handler fields only when the request completes, so
					// subscribers added after the call still receive the result.
					if (ok && _onCollected != null)
						_onCollected();

					if (!ok && _onCollectedFaild != null)
						_onCollectedFaild(error);
				});
			}
		}
	}
}
