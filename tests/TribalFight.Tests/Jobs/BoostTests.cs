using com.VelteRel.Games.TribalFight;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    public class BoostTests
    {
        [Fact]
        public void J63_TheBoostWindowsWidgetsSpendItsFourFreePointsByEachBoostsSizeAndRefuseOneThatDoesNotFit()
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
        }
    }
}
