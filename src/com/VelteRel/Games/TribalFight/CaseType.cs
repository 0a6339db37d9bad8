/*
 * Situation labels for opponent and bot state; IEnvironmentAnalyzer.Analyze returns an array of
 * them for each fighter.
 */
namespace com.VelteRel.Games.TribalFight
{
    public enum CaseType
    {
        Close,
        Far,
        OpponentMoveToForward,
        OpponentMoveToBackward,
        OpponentInDefence,
        OpponentBreakerOn,
        OpponentFireballOn,
        OpponentFast,
        OpponentSlowe,
        BotBreakerOff,
        BotFireballOff,
        BotFast,
        BotSlowe,
        BotHealthHigh
    }
}
