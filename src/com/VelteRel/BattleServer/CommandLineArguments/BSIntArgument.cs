/*
 * Integer argument: the text after the name is parsed as the value, and the default is kept until
 * a matching token is read.
 */
using System;
using com.VelteRel.Debug;

namespace com.VelteRel.BattleServer.CommandLineArguments
{
    public class BSIntArgument : BSBaseArgument
    {
        private int _value;

        public BSIntArgument(string name, IBSArgumentValidator validator, int defaultValue = 0) : base(name, validator)
        {
            _value = defaultValue;
        }

        public sealed override void ReadArgument(string arg)
        {
            if(!Is(arg))
                return;
            
            DebugManager.Log("-Read argument " + Name);
            
            string valueStr = arg.Substring(Name.Length);

            // TryParse writes straight into the field, so a failed parse leaves 0 before the
            // exception. With the name "-port=", the token "-port=7777" gives 7777, while
            // "-port=abc" throws.
            if (!int.TryParse(valueStr, out _value))
                throw new Exception(string.Format("Can not parse arg {0}.", arg));
            
            DebugManager.Log("---Set value of argument " + Name + " = " + _value);
        }

        /// <summary>
        /// Values that are not boxed ints are ignored silently.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value is int)
                _value = (int) value;
        }

        public int Value { get { return _value; } }
        
        public override void Validate()
        {
            if (Validator != null)
                Validator.Validate(Value);
        }
    }
}
