/*
 * Forms a chain of responsibility for sequence keys. Handle and HandleFail let the subclass try
 * first and forward the key to the child only when the subclass returns false. The parameterless
 * constructor leaves no child, which ends the chain.
 */
namespace Talnorio
{
	public abstract class SequenceKeysHandler
	{
		private SequenceKeysHandler _child;

		protected abstract bool Handler(SequenceKeysData.SequenceKey key);

		protected abstract bool HandlerFail(SequenceKeysData.SequenceKey key);

		public SequenceKeysHandler()
		{
            this._child = null;
        }

		public SequenceKeysHandler(SequenceKeysHandler child)
		{
            this._child = child;
        }

		public void Handle(SequenceKeysData.SequenceKey key)
		{
			if (!this.Handler(key) && this._child != null)
			{
                this._child.Handle(key);
            }
        }

		public void HandleFail(SequenceKeysData.SequenceKey key)
		{
			if (!this.HandlerFail(key) && this._child != null)
			{
                this._child.HandleFail(key);
            }
        }
	}
}
