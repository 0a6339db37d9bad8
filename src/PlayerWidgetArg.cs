/*
 * Immutable player description for PlayerWidget: nickname, character type, the IsMe flag and an
 * optional id, all fixed at construction.
 */
using com.VelteRel.Games.TribalFight;

public class PlayerWidgetArg : IPlayerWidgetArg
{
        private readonly string _nickname;
        private readonly CharacterType _characterType;

        public PlayerWidgetArg (string nickname, CharacterType characterType, bool isMe, string id = "")
        {
                _nickname = nickname;
                _characterType = characterType;
                IsMe = isMe;
                ID = id;
        }

        public string Nickname {
                get {return _nickname;}
        }

        public CharacterType CharacterType {
                get {return _characterType;}
        }

        public bool IsMe {get; private set;}

        public string ID {get; private set;}
}
