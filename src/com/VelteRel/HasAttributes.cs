/*
 * Base class providing a string-keyed object dictionary and a typed getter that converts stored
 * values.
 */
using System.Collections.Generic;

namespace com.VelteRel
{
    public class HasAttributes
    {
        public Dictionary<string, object> Attributes;

        public HasAttributes()
        {
            Attributes = new Dictionary<string, object>();
        }

        /// <summary>
        /// Keeps the given dictionary itself, which may be null; GetAttribute treats a null
        /// dictionary as empty.
        /// </summary>
        public HasAttributes(Dictionary<string, object> attributes)
        {
            Attributes = attributes;
        }

        public T GetAttribute<T>(string attributeName)
        {
            T result = default(T);
            
            // A missing key returns default(T). A present value goes through Convert.ChangeType,
            // so a stored "5" read as int gives 5, and an unconvertible value throws.
            if (Attributes != null && Attributes.ContainsKey(attributeName))
                result = (T) System.Convert.ChangeType(Attributes[attributeName], typeof (T));

            return result;
        }
    }
}
