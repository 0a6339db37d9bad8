/*
 * Reads the game's own data through its singletons, under the shared "game" fixture. One test
 * reads a localisation text. The other follows a combo from TigerBlue's combo ids to its key
 * sequence. It then turns a key's command names into commands with CommandFactory.
 */
using com.VelteRel.Games.TribalFight;
using Talnorio;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class TextAndComboDataTests
    {
        public TextAndComboDataTests(GameFixture game)
        {
        }

        [Fact]
        public void ATextOfTheLocalisationTableIsReadThroughLocalizationManager()
        {
            Assert.Equal("Back", LocalizationManager.Text("button.back"));
        }

        [Fact]
        public void AComboKeySequenceIsBuiltFromTheDataFilesAndItsKeysMakeTheComboCommands()
        {
            // Index 1 picks TigerBlue's second combo, "baseCombo2", whose sequence has three keys.
            ComboData combo = CombosConfig.I.GetByComboId(ComboCharactersRelationsConfig.I.GetCombos(CharacterType.TigerBlue))[1];
            SequenceKeysData sequence = SequenceKeysConfig.I.GetSequence(combo.SequenceKeysId);
            var factory = new CommandFactory();

            Assert.Equal("baseCombo2", combo.Id);
            Assert.Equal("weakPunch,biff,weakPunch", sequence.Sequence);
            // The second key's success and failure names must make a ComboCommand and a
            // ComboFailCommand.
            Assert.IsType<ComboCommand>(factory.CreateCommand(sequence[1].Command, null));
            Assert.IsType<ComboFailCommand>(factory.CreateCommand(sequence[1].CommandFaild, null));
            Assert.Equal(combo.Count, sequence.Length);
        }
    }
}
