/*
 * Holds a float together with the value it had before its last change.
 */
namespace com.VelteRel.Games.TribalFight
{
    public class FloatValue
    {
        /// <summary>
        /// Cleared by the first assignment that differs from the stored value. Assigning 0 first
        /// does not clear it, because 0 equals the default.
        /// </summary>
        bool _isFirstEnter = true;

        /// <summary>
        /// Опыт
        /// </summary>
        private float _value;
        public float Value
        {
            get { return _value; }
            internal set
            {
                // Assigning the current value changes nothing. On the first real change Previous
                // equals the new value, and after that it keeps the old one: setting 10 gives
                // 10/10, then 15 gives Previous 10.
                if (_value != value)
                {
                    Previous = _isFirstEnter ? value : _value;
                    if (_isFirstEnter)
                    {
                        _isFirstEnter = !_isFirstEnter;
                    }
                    _value = value;
                }
            }
        }


        /// <summary>
        /// Предыдущий опыт
        /// </summary>
        public float Previous { get; private set; }
    }
}
