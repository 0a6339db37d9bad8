/*
 * Base for one named command-line argument: it reads its value from a raw token, can be set
 * directly, and checks itself through an optional validator.
 */
namespace com.VelteRel.BattleServer.CommandLineArguments
{
    public abstract class BSBaseArgument
    {
        private readonly string _name;
        protected readonly IBSArgumentValidator Validator;  

        protected BSBaseArgument(string name, IBSArgumentValidator validator)
        {
            _name = name;
            Validator = validator;
        }
        
        public string Name { get { return _name; } }

        /// <summary>
        /// Matching is by prefix. The token "-port=7777" matches the name "-port=", and a name that
        /// is a prefix of another name also matches that one's tokens.
        /// </summary>
        public bool Is(string arg) { return arg.StartsWith(Name); }

        public abstract void ReadArgument(string arg);

        public abstract void SetValue(object value);
      
        public abstract void Validate();
    }
}
