namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    /// <summary>
    /// Collects the damage the fighter has dealt; a battle that runs out of time goes to the
    /// fighter with more.
    /// </summary>
    public class FighterCheckPoint : FighterWrapper
    {
        private float _checkPoint;

        /// <summary>
        /// Setting it keeps the old value in Previous.
        /// </summary>
        public float CheckPoint
        {
            get { return _checkPoint; }
            set
            {
                Previous = _checkPoint;
                _checkPoint = value;
            }
        }

        public float Previous { get; private set; }

        public FighterCheckPoint(IFighter childHandler) : base(childHandler)
        {
        }
    }
}
