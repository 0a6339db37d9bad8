/*
 * Client platform code and version; the constants give the codes that Platform can hold.
 */
using System;

namespace com.VelteRel.Web
{
	public class ClientInformation
	{
		public const string PLATFORM_IOS = "a";
		public const string PLATFORM_ANDROID = "g";
		public const string PLATFORM_EDITOR = "e";
		public const string PLATFORM_STANDALONE_WINDOWS = "win";
		public const string PLATFORM_STANDALONE_LINUX = "lin";

		public string Platform;
		public int Version;
	}
}
