/*
 * Front-end model for arena play that forwards each call to an ArenaDao built around the given web
 * controller, and exposes the arena data the DAO holds. Creation and list requests pass the DAO
 * the value of the matching event's backing delegate at call time. Handlers added after the call
 * are therefore not notified for that request, and with no subscribers the DAO receives null.
 */
using System;
using com.VelteRel.Web;
using com.VelteRel.Utils;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Debug;
using JetBrains.Annotations;

namespace com.VelteRel.Arena
{
	public class Arena : ModelBase
	{
		public Arena(IWebController webController) : base(new ArenaDao(webController))
        {
		}

		protected new ArenaDao Dao
        {
			get { return (ArenaDao)base.Dao; }
		}

		public void GetParameters()
		{
			Dao.GetParameters();
		}

		public void CreateNew(int w, int b, int hp)
		{
			Dao.CreateNew(w, b, hp, _OnCreate);
		}

		public void GetList(string currency)
		{
			Dao.GetList(currency,_OnUpdateList);
		}

		public void Select(int id)
		{
			Dao.Select(id);
		}
		public void ReadyToBattle(int aId, int wId, bool r)
		{
			// Reorders the arguments, because the DAO's Ready takes the ready flag before the
			// weapon id.
			Dao.Ready(aId, r, wId);
		}
		public void Close(int id)
		{
			Dao.Close(id);
		}
		public void Exit(int id)
		{
			Dao.Exit(id);
		}
		public ArenaData GetArenaData() { return Dao.Data; }

		#region Events
		private Action<bool> _OnCreate;
		public event Action<bool> OnCreate
		{
			add { _OnCreate += value; }
			remove { _OnCreate -= value; }
		}
		private Action<bool> _OnUpdateList;
		public event Action<bool> OnUpdateList
		{
			add { _OnUpdateList += value; DebugManager.Log("OnUpdateList"); }
			remove { _OnUpdateList -= value; }
		}

		private Action _Error;
		public event Action Error
		{
			add { _Error += value; }
			remove { _Error -= value; }
		}

		#endregion
	}

	internal class aBet : IDataSource
	{
		[JsonName(Name = "id")]
		public int id;
		[JsonName(Name = "value")]
        public int value;
		[JsonName(Name = "currency")]
		public string currency = "";
	}
}
