namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    /// <summary>
    /// The side of the ring the fighter starts on.
    /// </summary>
    public class FighterDirection : FighterWrapper
    {
        public DirectionType FirstDirection { get; private set; }

        public FighterDirection(DirectionType firstDirection, IFighter childHandler) : base(childHandler)
        {
            FirstDirection = firstDirection;
        }
    }
}
