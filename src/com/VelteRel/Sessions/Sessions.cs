/*
 * Model for session checks that wraps a SessionsDAO. CheckVersion forwards the version string and
 * raises OnCheckVersion with the DAO's success flag once the reply arrives.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Sessions
{
	public class Sessions : ModelBase
	{
		public Sessions (IWebController webController) : base(new SessionsDAO(webController))
		{}

		protected new SessionsDAO Dao
		{
			get { return (SessionsDAO)base.Dao;}
		}

		public global::com.VelteRel.Sessions.Data.SessionsData Data
		{
			get { return Dao.Data; }
		}

		private Action<bool> _onCheckVersion;

		public event Action<bool> OnCheckVersion
		{
			add { _onCheckVersion += value; }
			remove { _onCheckVersion -= value; }
		}

		public void CheckVersion(string version)
		{
			// The lambda reads the delegate when the reply comes, so handlers added between the
			// call and the reply are also called.
			Dao.SendCheckVersionQuery(version, (flag) =>
			{
				if (_onCheckVersion != null)
					_onCheckVersion(flag);
			});
		}
	}
}
