/*
 * Option enums for the JSON serializer, a line-info interface and two internal XML node
 * interfaces; System is imported for the [Flags] attribute.
 */
using System;

namespace Newtonsoft.Json
{
	public enum ConstructorHandling : int {
		Default = 0,
		AllowNonPublicDefaultConstructor = 1,
	}

	/// <summary>
	/// IgnoreAndPopulate is 3, which is the union of Ignore (1) and Populate (2).
	/// </summary>
	[Flags]
	public enum DefaultValueHandling : int {
		Include = 0,
		Ignore = 1,
		Populate = 2,
		IgnoreAndPopulate = 3,
	}

	public enum Formatting : int {
		None = 0,
		Indented = 1,
	}

	public interface IJsonLineInfo {
		bool HasLineInfo();
		int LineNumber { get; }
		int LinePosition { get; }
	}

	public enum MemberSerialization : int {
		OptOut = 0,
		OptIn = 1,
	}

	public enum MissingMemberHandling : int {
		Ignore = 0,
		Error = 1,
	}

	public enum NullValueHandling : int {
		Include = 0,
		Ignore = 1,
	}

	public enum ObjectCreationHandling : int {
		Auto = 0,
		Reuse = 1,
		Replace = 2,
	}

	/// <summary>
	/// All is 3, which is Objects (1) combined with Arrays (2).
	/// </summary>
	[Flags]
	public enum PreserveReferencesHandling : int {
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3,
	}

	public enum ReferenceLoopHandling : int {
		Error = 0,
		Ignore = 1,
		Serialize = 2,
	}

	public enum Required : int {
		Default = 0,
		AllowNull = 1,
		Always = 2,
	}

	/// <summary>
	/// All is 3, which is Objects (1) combined with Arrays (2); Auto is the separate bit 4, so All
	/// does not include Auto.
	/// </summary>
	[Flags]
	public enum TypeNameHandling : int {
		None = 0,
		Objects = 1,
		Arrays = 2,
		Auto = 4,
		All = 3,
	}
}

namespace Newtonsoft.Json.Converters
{
	/// <summary>
	/// An empty base for IXmlDeclaration; it is internal, so only this assembly can see or
	/// implement it.
	/// </summary>
	internal interface IXmlNode {
	}

	internal interface IXmlDeclaration : IXmlNode {
		string Version { get; }
		string Encoding { get; set; }
		string Standalone { get; set; }
	}
}
