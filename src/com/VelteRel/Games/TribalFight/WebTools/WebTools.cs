/*
 * Wraps the DAO's ping request and turns its single callback into two events. On success, OnPing
 * receives the ping time stored in the DAO's data, and on failure, OnPingFaild receives the error.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight.WebTools;
using com.VelteRel.Games.TribalFight.WebTools.Data;
using com.VelteRel.Games.TribalFight.WebTools.Ping;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.WebTools
{
	/// <summary>
	/// Exposes the ping check as success and failure events.
	/// </summary>
	public class WebTools : ModelBase
	{
		private Action<int> _onPing;
		private Action<WebError> _onPingFaild;

		public event Action<int> OnPing
		{
			add
			{
				this._onPing += value;
			}
			remove
			{
				this._onPing -= value;
			}
		}

		public event Action<WebError> OnPingFaild
		{
			add
			{
				this._onPingFaild += value;
			}
			remove
			{
				this._onPingFaild -= value;
			}
		}

		public WebTools(IWebController webController)
			: base(new WebToolsDAO(webController))
		{
		}

		/// <summary>
		/// The cast cannot fail, because the constructor always passes a WebToolsDAO to the base.
		/// </summary>
		protected WebToolsDAO Dao
		{
			get
			{
				return (WebToolsDAO)base.Dao;
			}
		}

		public void GetPing()
		{
			this.Dao.SendPing((ok, error) =>
			{
				// When the ping succeeds but has no subscribers, neither event is raised.
				if (ok && this._onPing != null)
				{
					// The DAO parses the response into its data before calling back, so this reads
					// the new time.
					this._onPing(this.Dao.Data.PingTime);
				}
				else
				{
					if (ok || this._onPingFaild == null)
						return;
					this._onPingFaild(error);
				}
			});
		}
	}
}
