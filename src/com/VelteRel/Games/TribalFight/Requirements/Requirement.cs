/*
 * Holds an immutable pairing of a requirement type with an integer value; ToString renders it as
 * the type, a colon, then the value.
 */
namespace com.VelteRel.Games.TribalFight.Requirements
{
    public class Requirement
    {
        public readonly RequirementType Type;
        public readonly int Value;

        public Requirement(RequirementType type, int value)
        {
            Type = type;
            Value = value;
        }

        public override string ToString()
        {
            return Type + ": " + Value;
        }
    }
}
