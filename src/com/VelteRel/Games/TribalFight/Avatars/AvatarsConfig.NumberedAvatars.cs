/*
 * Loads numbered avatars from XML into a dictionary keyed by their number attribute and answers
 * lookups from it. ReadNumberedAvatars sends each child of the avatars node to ReadAvatar.
 * ReadAvatar creates the avatar and fills its Bonuses and Requirements from the matching child
 * elements.
 */
using com.VelteRel.Games.TribalFight.Requirements;
using System.Collections.Generic;
using System.Xml;

namespace com.VelteRel.Games.TribalFight.Avatars
{
    public partial class AvatarsConfig
    {
        private Dictionary<int, Avatar> _numberedAvatars = new Dictionary<int, Avatar>();

        /// <summary>
        /// Returns null instead of throwing when that number was never loaded.
        /// </summary>
        public Avatar GetAvatar(int number)
        {
            if (HasAvatar(number))
            {
                return _numberedAvatars[number];
            }

            return null;
        }

        public bool HasAvatar(int number)
        {
            return _numberedAvatars.ContainsKey(number);
        }

        private void ReadNumberedAvatars(XmlNode avatarsNode)
        {
            XmlNodeList childNodes = avatarsNode.ChildNodes;
            for (var i = 0; i < childNodes.Count; i++)
            {
                ReadAvatar(childNodes[i]);
            }
        }

        /// <summary>
        /// A number seen before is skipped with all its children, so the first element for a number
        /// wins; int.Parse throws if the attribute is not an integer.
        /// </summary>
        private void ReadAvatar(XmlNode avatarNode)
        {
            int number = int.Parse(avatarNode.Attributes["number"].Value);
            if (!_numberedAvatars.ContainsKey(number))
            {
                // The avatar is stored before its children are read, so the fills below write into
                // the stored instance; child elements named other than Bonuses or Requirements are
                // ignored.
                _numberedAvatars.Add(number, new Avatar(number));
                XmlNodeList childNodes = avatarNode.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i].Name == "Bonuses")
                    {
                        ReadBonuses(childNodes[i], _numberedAvatars[number].Bonuses);
                    }
                    else if (childNodes[i].Name == "Requirements")
                    {
                        ReadRequirements(childNodes[i], _numberedAvatars[number].Requirements);
                    }
                }
            }
        }
    }
}
