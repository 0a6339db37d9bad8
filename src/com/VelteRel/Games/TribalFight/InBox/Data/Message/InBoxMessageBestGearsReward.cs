/*
 * An inbox message of the BestGearsReward type that carries the reward items under a message id.
 */
using com.VelteRel.Games.TribalFight.Items.Data;

namespace com.VelteRel.Games.TribalFight.InBox.Data.Message
{
    public class InBoxMessageBestGearsReward : IInBoxMessage
    {
        public InBoxMessageType Type { get { return InBoxMessageType.BestGearsReward; } }
        public string Id { get; private set; }

        /// <summary>
        /// Holds the array passed in, not a copy; readonly only stops the field from being
        /// reassigned.
        /// </summary>
        public readonly Item[] Items;

        public InBoxMessageBestGearsReward(string id, Item[] items)
        {
            this.Id = id;
            this.Items = items;
        }

        public InBoxMessageBestGearsReward(string id, Item item)
        {
            this.Id = id;
            // Wraps the single item in a one-element array so readers always see Items as an
            // array.
            this.Items = new[] { item };
        }
    }
}
