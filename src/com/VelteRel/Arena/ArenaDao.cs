using System;
using Privanor;

using com.VelteRel.Serializer;
using com.VelteRel.Web;
using com.VelteRel.Debug;
using com.VelteRel.Dialogs;
using com.VelteRel.Error;

namespace com.VelteRel.Arena
{
	/// <summary>
	/// All arena calls share the single _request field, and each handler reads its response from
	/// there. Each handler is given its own request in that field before it runs.
	/// </summary>
	public class ArenaDao : DAOBase
    {
		private RequestBase _request = null;
		private Action<bool> _callback;
		private Action<string> _callbackFaild;
		private Action<bool> _callbackArenaCreate;
		private Action<bool> _callbackArenaList;

        public ArenaDao(IWebController webController) : base(new ArenaData(), webController, new ArenaListDsr(new SimpleArenaDSR(new ArenaParametrsDsr(new ArenaDsr()))))
        { }

		public new ArenaData Data
        {
			get { return (ArenaData)base.Data; }
		}
		/// <summary>
		/// Запросить парамеры для  создания арены : валюты и бэты
		/// </summary>
		public void GetParameters()
		{
			_request = null;
			DebugManager.Log ("SendGetParameters = " + _request);
			if (_request == null)
			{
				_request = new GetArenaParametersRequest()
				{
					Parameters = new SimpleArenaParameters()
					{
						Identity = IDENTITY	
					}
				};
				SendOwnRequest(OnCompletedGetParameters);
				
			}
		}
		/// <summary>
		/// Ответ сервера  о  добавлении валют и бэтов
		/// </summary>
		private void OnCompletedGetParameters()
		{
			if (_request != null)
			{
				if (_request.Response != null)
				{
					// The type check guards the cast below. An Ok response of another type is
					// treated as a failure.
					if (_request.Response.Ok && _request.Response is GetArenaParametersResponse)
					{
                      DebugManager.Log("GetArenaParametersResponse");
						this.Read<BetList>(((GetArenaParametersResponse)_request.Response).Result);
						_request = null;
					}
					else
					{
						// Reports the server error code to the failure callback if one is set.
						SendFaild(_request, _request.Response.Error.Code);
						_request = null;
					}
				}
				// Cleared on every path, so the next call starts from an empty field.
				_request = null;
			}
		}
		/// <summary>
		/// создать новую арену
		/// </summary>
		public void CreateNew(int WeaponGroupId, int Betid, int hp, Action<bool> callbackArenaCreate = null)
		{
			_request = null;
			if (_request == null)
			{
				_request = new CreateNewArenaRequest()
				{
					Parameters = new CreateNewArenaRequestParams()
					{
						Identity = IDENTITY,
                              weaponGroupId = WeaponGroupId,
                              betId = Betid,
								arenaHp = hp
					}
				};
				// Replaces any earlier creation callback, which then never fires.
				_callbackArenaCreate = callbackArenaCreate;
				DebugManager.Log ("CreateNewArena = " + _request);
				SendOwnRequest(OnCreateNewArenaCompletedHandler);
			}
		}
		/// <summary>
		/// Ответ сервера на создании арены 
		/// </summary>
		private void OnCreateNewArenaCompletedHandler()
		{
			if (_request != null)
			{
				if (_request.Response != null)
				{
					DebugManager.Log ("CreateNewArena Response = " + _request.Response.Ok);
					if (_request.Response.Ok && _request.Response is SimpleArenaResponse)
					{
						// Data is read before the callback, so the callback sees the updated arena
						// data.
						this.Read<ArenaResult>(((SimpleArenaResponse)_request.Response).Result);
						if (_callbackArenaCreate != null)
							_callbackArenaCreate(true);
						
						_request = null;
					}
					else
					{
						SendFaild(_request, _request.Response.Error.Code);
						_request = null;
					}
				}
				_request = null;
			}
		}
		/// <summary>
		/// запрос на получения арены по фильтру валюта
		/// </summary>
		public void GetList(string Currency, Action<bool> callbackList = null)
		{
			_request = null;
			DebugManager.Log("GetArenaList = " + _request);
			if (_request == null)
			{
				_request = new GetArenaListsRequest()
				{
					Parameters = new GetArenaListsRequestParams()
					{
						Identity = IDENTITY,
						currency = Currency
					}
				};
				// Replaces any earlier list callback.
				_callbackArenaList = callbackList;
			}
			SendOwnRequest(OnCompletedArenaList);
		}
		/// <summary>
		/// обработка ответа сервера на запрос почтить листинг
		/// </summary>
		private void OnCompletedArenaList()
		{
			if (_request != null)
			{
				if (_request.Response != null)
				{
					
					if (_request.Response.Ok && _request.Response is GetArenaListsResponse)
					{
						// Data is read before the callback, so the callback sees the new list.
						this.Read<ArenaInfoList>(((GetArenaListsResponse)_request.Response).Result);
						if (_callbackArenaList != null)
							_callbackArenaList(true);
						
						_request = null;
					}
					else
					{
						SendFaild(_request, _request.Response.Error.Code);
						_request = null;
					}
				}
				_request = null;
			}
		}
		/// <summary>
		/// Запрос на закрытие арены 
		/// </summary>
		public void Close(int ArenaId)
		{
			_request = null;
			DebugManager.Log("Close = " + _request);
			if (_request == null)
			{
				_request = new CloseArenaRequest()
				{
					Parameters = new CloseArenaRequestParams()
					{
						Identity = IDENTITY,
						arenaId = ArenaId
					}
				};
				SendOwnRequest(OnCompletedHandler);
			}
		}
		/// <summary>
		/// Запрос на выход с арены
		/// </summary>
		public void Exit(int ArenaId)
		{
			_request = null;
			DebugManager.Log("Exit = " + _request);
			if (_request == null)
			{
				_request = new ExitArenaRequest()
				{
					Parameters = new ExitArenaRequestParams()
					{
						Identity = IDENTITY,
						arenaId = ArenaId
					}
				};
				SendOwnRequest(OnCompletedHandler);
			}
		}
		/// <summary>
		/// Запрос на выбор арены 
		/// </summary>
		public void Select(int ArenaId, Action<bool> back = null)
		{
			_request = null;
			DebugManager.Log("Select = " + _request);
			if (_request == null)
			{
				_request = new AcceptArenaRequest()
				{
					Parameters = new AcceptArenaRequestParams()
					{
						Identity = IDENTITY,
						arenaId = ArenaId
					}
				};
				SendOwnRequest(OnCompletedHandler);
			}
		}
		/// <summary>
		/// Запрос на готовность в бой 
		/// </summary>
		public void Ready(int ArenaId, bool _Ready, int wId)
		{
			_request = null;
			DebugManager.Log("Ready = " + _request);
			if (_request == null)
			{
				_request = new ReadyArenaRequest()
				{
					Parameters = new ReadyArenaRequestParams()
					{
						Identity = IDENTITY,
						arenaId = ArenaId,
						ready = _Ready,
						weaponId = wId
					}
				};
			}
			SendOwnRequest(OnCompletedHandler);
		}
		/// <summary>
		/// Ответ сервера на запросы закрытия ,выбора,выхода
		/// </summary>
		private void OnCompletedHandler()
		{
			bool flag = _request.Response.Ok;
			if (flag)
			{  
				_request = null;
			}
			else
			{
				SendFaild(_request,_request.Response.Error.Code);
					_request = null;
			}
			_request = null;
		}
		/// <summary>
		/// Without a failure callback the error goes no further from here.
		/// </summary>
		/// <summary>
		/// Sends the request in _request and puts it back in that field before its handler runs.
		/// </summary>
		private void SendOwnRequest(Action handler)
		{
			RequestBase sent = _request;
			SendRequest(sent, () => { _request = sent; handler(); });
		}

		private void SendFaild(RequestBase _req, string code)
		{
			RequestBase _request = _req;
			if (_callbackFaild != null)
			{
				_callbackFaild(_request.Response.Error.Code);
			}
			_request = null;
			_req = null;
		}
	}
}
