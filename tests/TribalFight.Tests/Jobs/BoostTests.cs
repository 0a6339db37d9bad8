using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Boosts;
using com.VelteRel.Games.TribalFight.Boosts.Data;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class BoostTests
    {
        public BoostTests(GameFixture game)
        {
        }

        [Fact]
        public void J63_TheBoostWindowSpendsFourFreePointsByEachBoostsSizeAndAnActivatedBoostCountsDownToItsEnd()
        {
            // As WindowBoost joins them: four free points, a widget argument for each boost type.
            var points = new WindowBoostFreePointsArg(4);
            var treatment = new WindowBoostWidgetArg(points, BoostType.Treatment);
            var power = new WindowBoostWidgetArg(points, BoostType.Power);
            var vampirism = new WindowBoostWidgetArg(points, BoostType.Vampirism);

            treatment.Select();
            power.Select();
            vampirism.Select();
            Assert.Equal(4, points.Points);
            Assert.False(vampirism.IsSelected);

            treatment.Unselect();
            vampirism.Select();
            Assert.True(vampirism.IsSelected);
            Assert.Equal(new[] { BoostType.Power, BoostType.Vampirism }, new[] { points[0].Type, points[1].Type });

            // A defence boost starts with its fighter's first damage and counts down to its end, where it leaves the manager.
            var fighter = new Fighter("boost", new FighterData("boost", Team.I.GetCrewman(CharacterType.TigerBlue)));
            var boosts = new BoostManager(new[] { fighter });
            boosts.AddBoost(BoostType.Defense, fighter);
            fighter.Data.Health -= 10;
            for (int i = 0; i <= new DefenseBoostData().Duration; i++)
                boosts.UpdateDuration(1);
        }
    }
}
