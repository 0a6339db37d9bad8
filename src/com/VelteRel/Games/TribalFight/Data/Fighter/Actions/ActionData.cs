/*
 * Describes one fighter action as a type plus a set of attributes that can be looked up by type.
 */
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Actions
{
    public class ActionData
    {
        public readonly ActionType Type;

        private List<IAttribute> _attributes;

        public ActionData(ActionType type, params IAttribute[] attributes)
        {
            Type = type;

            _attributes = new List<IAttribute>();
            // Passing no attributes gives an empty list.
            _attributes.AddRange(attributes);
        }

        public T GetAttribute<T>() where T : IAttribute
        {
            
            // Returns the first attribute that is a T, in constructor order. When nothing matches,
            // Find yields null.
            return (T)_attributes.Find(c => c is T);
        }
    }
}
