/*
 * String argument: whatever follows the name in a matching token becomes the value. Otherwise the
 * default is kept, which is null unless one is given.
 */
using com.VelteRel.Debug;

namespace com.VelteRel.BattleServer.CommandLineArguments
{
    public class BSStringArgument : BSBaseArgument
    {
        private string _value;

        public BSStringArgument(string name, IBSArgumentValidator validator, string defaultValue = null) : base(name, validator)
        {
            _value = defaultValue;
        }

        public override void ReadArgument(string arg)
        {
            if(!Is(arg))
                return;
           
            DebugManager.Log("-Read argument " + Name);

            // No parsing happens here, so a token equal to the name yields an empty string, which
            // the default validator then rejects.
            _value = arg.Substring(Name.Length);

            DebugManager.Log("---Set value of argument " + Name + " = " + _value);
        }

        /// <summary>
        /// Non-string values, including null, are ignored and the current value stays.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value is string)
                _value = (string) value;
        }

        public string Value { get { return _value; } }
        
        public override void Validate()
        {
            if (Validator != null)
                Validator.Validate(Value);
        }
    }
}
