/*
 * Holds a key's data and a status that Down, Up and ResetStatus set to Down, Up and None.
 * VirtualKeyController reads that status and consumes it.
 */
namespace Talnorio
{
	public class VirtualKey
	{
		public readonly KeyData KeyData;

		public KeyState Status { get; private set; }

		public VirtualKey(KeyData keyData)
		{
            this.KeyData = keyData;
            this.Status = KeyState.None;
        }

		public void Down()
		{
            this.Status = KeyState.Down;
        }

		public void Up()
		{
            this.Status = KeyState.Up;
        }

		public void ResetStatus()
		{
            this.Status = KeyState.None;
        }
	}
}
