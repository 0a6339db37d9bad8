/*
 * Device description serialized under short JSON names: id, numeric type code, name, title and an
 * empty profile object.
 */
using System;
using com.VelteRel.Utils;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
	public class DeviceDescription
	{
		[JsonName("id")]
		public string Udid;
		[JsonName("type")]
		public int TypeCode;
		[JsonName("name")]
		public string Name;
		[JsonName("title")]
		public string Title;
		[JsonName("profile")]
		public DeviceProfile Profile;
	}

	public class DeviceProfile
	{
	}
}
