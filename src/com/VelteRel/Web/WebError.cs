/*
 * Error payload from a server response: name, message and code from JSON, plus an IsProcessed flag
 * that stops further dispatch once set. ToString yields the message preceded by a space.
 * ToGameError returns a fixed unknown-error ErrorData, ignoring this error's fields.
 */
using System.Text;
using com.VelteRel.Error;
using com.VelteRel.Utils;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
	public class WebError
	{
		public bool IsProcessed;

		[JsonName(Name = "name")]
		public string Name; 

		/// <summary>
		/// Error system message. For internal needs only.
		/// </summary>
		[JsonName(Name = "message")]
		public string Message; 

		[JsonName(Name = "code")]
		public string Code = ""; 
		
		public const string CAT_NETWORK = "network";
		public const string CAT_SYSTEM = "system";
		public const string CAT_SECURITY = "security";
		public const string CAT_PURCHASE = "purchase";

		public const string CAT_LOBBY = "lobby";
		public const string CAT_BATTLE = "battle";

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" ");
            sb.Append(Message);
            return sb.ToString();
        }

		public IErrorData ToGameError()
		{
			return new ErrorData("noneId", ErrorType.None, "", "Unknown error.", "");
		}
	}
}
