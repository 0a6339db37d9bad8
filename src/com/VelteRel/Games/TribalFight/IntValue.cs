/*
 * Int holder that remembers its previous value; the first change sets Previous to the new value
 * instead of the initial zero.
 */
namespace com.VelteRel.Games.TribalFight
{
	public class IntValue
	{
		private bool _isFirstEnter = true;
		private int _value;

		public int Value
		{
			get
			{
				return this._value;
			}
			internal set
			{
				// Writing the same value is ignored, so Previous survives repeated writes.
				if (this._value == value)
					return;
				// Example: from 0, setting 5 gives Previous 5; then setting 8 gives Previous 5 and
				// Value 8.
				this.Previous = !this._isFirstEnter ? this._value : value;
				if (this._isFirstEnter)
					this._isFirstEnter = !this._isFirstEnter;
				this._value = value;
			}
		}

		public int Previous
		{
			get;
			private set;
		}

		public void ResetPrevious()
		{
			this.Previous = this.Value;
		}
	}
}
