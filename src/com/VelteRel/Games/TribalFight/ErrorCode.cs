/*
 * Error codes are numeric strings, so comparisons with them are done as text: "13" is not equal to
 * the integer 13. Groups start at round numbers: system errors below 100, user and nickname errors
 * from 100, and asynchronous PvP lookups from 200.
 */
namespace com.VelteRel.Games.TribalFight
{
    public class ErrorCode
    {
        // Statndart system error
        public const string SYSTEM_ERROR_PING = "1";
        public const string SYSTEM_ERROR_404 = "2";
        public const string SYSTEM_ERROR_502 = "3";
        /// <summary>
        /// SYSTEM_ERROR uses 13 rather than continuing the run 1 to 3.
        /// </summary>
        public const string SYSTEM_ERROR = "13";

        //Controllers const
        public const string USER_IS_NOT_FOUND                               = "100";
        public const string USER_NICKNAME_IS_EMPTY                          = "101";
        public const string USER_NICKNAME_LENGHT_IS_WRONG                   = "102";
        public const string USER_NICKNAME_IS_NOT_UNIQUE                     = "103";
        public const string USER_NICKNAME_IS_CONTAINTS_UNRESOLVED_SYMBOLS   = "104";
        public const string USER_SOCIAL_IS_BUSY                             = "105";

        public const string ASYNCH_PVP_FIGHT_IS_NOT_FOUND                   = "200";
        public const string ASYNCH_PVP_CHARACTER_IS_NOT_FOUND               = "201";
        public const string ASYNCH_PVP_OPPONENT_IS_NOT_FOUND                = "202";

        /// <summary>
        /// GAME_OPPONENT_IS_BUSY takes 204, so 203 is not assigned in this list.
        /// </summary>
        public const string GAME_OPPONENT_IS_BUSY = "204"; 
    }
}
