/*
 * Marks a JSON example object as either a base class or a subclass.
 */
namespace DustinHorne.Json.Examples
{
	public enum JNObjectType : int {
		BaseClass = 0,
		SubClass = 1,
	}
}
