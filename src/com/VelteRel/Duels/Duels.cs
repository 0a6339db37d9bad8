/*
 * Exposes duel operations as events: each public method forwards to a DuelsDAO query, and when
 * that query's completion callback runs it raises the matching event, passing a Duel where the
 * reader supplies one. The constructor also relays the DuelList's own added-duel and state-change
 * notifications to OnSendDuel and OnChangedDuelState, so those two events can fire from data
 * changes as well as from query completion. Because the DAO holds only one request at a time, an
 * operation called while another is pending does nothing and raises no event.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.DataSourceReaders;
using com.VelteRel.Duels.Web.GetAcceptedDuelList;
using com.VelteRel.Duels.Web.GetDuelList;
using com.VelteRel.Duels.Web.SendDuel;
using com.VelteRel.Web;

namespace com.VelteRel.Duels
{

	public class Duels:ModelBase
	{
		/// <summary>
		/// Backing delegates for the events below. Each is null while nothing is subscribed, so
		/// every raise site checks for null first.
		/// </summary>
		private Action _onGotDuelList;
		private Action _onGotAcceptedDuelList;
		private Action<Duel> _onReadyForDuel;
		private Action<Duel> _onSendDuel;
		private Action<Duel> _onCanceledDuel;
		private Action<Duel> _onChangedDuelState;
		private Action _onApproveDuel;
		public event Action OnGotDuelList
		{
			add { _onGotDuelList += value; }
			remove { _onGotDuelList -= value; }
		}

		public event Action OnGotAcceptedDuelList
		{
			add { _onGotAcceptedDuelList += value; }
			remove { _onGotAcceptedDuelList -= value; }
		}

		public event Action<Duel> OnReadyForDuel
		{
			add { _onReadyForDuel += value; }
			remove { _onReadyForDuel -= value; }
		}

		public event Action<Duel> OnSendDuel
		{
			add { _onSendDuel += value; }
			remove { _onSendDuel -= value; }
		}

		public event Action<Duel> OnCanceledDuel
		{
			add { _onCanceledDuel += value; }
			remove { _onCanceledDuel -= value; }
		}

		public event Action<Duel> OnChangedDuelState
		{
			add { _onChangedDuelState += value; }
			remove { _onChangedDuelState -= value; }
		}

		public event Action OnApproveDuel
		{
			add { _onApproveDuel += value; }
			remove { _onApproveDuel -= value; }
		}

		public Duels(IWebController webController) : base(new DuelsDAO(webController))
		{
			Data.OnAddedDuel += duel =>
			{
				if (_onSendDuel != null) _onSendDuel(duel);
			};

			Data.OnChangedDuelState += duel =>
			{
				if (_onChangedDuelState != null) _onChangedDuelState(duel);
			};
		}

		/// <summary>
		/// Hides the base Dao with the concrete type so the query methods can be reached. The cast
		/// holds because the constructor always passes a DuelsDAO.
		/// </summary>
		protected new DuelsDAO Dao
		{
			get { return (DuelsDAO) base.Dao; }
		}
		public DuelList Data
		{
			get { return Dao.Data; }
		}

		public void SendDuel(int betId, String scheduledAt)
		{
			Dao.SendDuelQuery(betId, scheduledAt, (data) =>
			{
				// If the reader passes anything other than a Duel, data as Duel yields null, so
				// subscribers may receive null.
				if (_onSendDuel != null) _onSendDuel(data as Duel);
			});
		}

		public void ReadyForDuel(String duelId, bool ready)
		{
			Dao.SendReadyForDuelQuery(duelId, ready, (data) =>
			{
				if (_onReadyForDuel != null) _onReadyForDuel(data as Duel);
			});
		}

		public void GetDuelList()
		{
			Dao.SendGetDuelListQuery(() =>
			{
				if(_onGotDuelList != null) _onGotDuelList();
			});
		}

		public void GetAcceptedDuelList()
		{
			Dao.SendGetAcceptedDuelListQuery(() =>
			{
				if(_onGotAcceptedDuelList != null) _onGotAcceptedDuelList();
			});
		}

		public void ApproveDuel(String duelId)
		{
			Dao.SendApproveDuelQuery(duelId, () =>
			{
				if(_onApproveDuel != null) _onApproveDuel();
			});
		}

		/// <summary>
		/// This query has no completion callback and no event.
		/// </summary>
		public void ReadDuelLoss(String duelId)
		{
			Dao.SendReadDuelLossQuery(duelId);
		}

		public void CancelDuel(String duelId)
		{
			Dao.SendCancelDuelQuery(duelId, (data) =>
			{
				if (_onCanceledDuel != null) _onCanceledDuel(data as Duel);
			});
		}
	}
}
