/*
 * Inbox reward message that stores amounts per reward type in a dictionary. Set and Get both first
 * create a missing type with 0, so Get never throws, and reading an absent type adds it.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.InBox.Data.Message
{
    public class InBoxMessageReward : IInBoxMessage
    {
        Dictionary<InBoxMessageRewardType, Int32> _rewards;

        public InBoxMessageType Type { get { return InBoxMessageType.Reward; } }

        public string Id { get; private set; }

        public Int32 Silver { get; private set; }

        public Int32 ScrollFragments { get; private set; }

        public InBoxMessageReward(string id)
        {
            Id = id;

            _rewards = new Dictionary<InBoxMessageRewardType, int>();
        }

        public void Set(InBoxMessageRewardType rewardType, Int32 value)
        {
            CheckForHasKey(rewardType);

            _rewards[rewardType] = value;
        }

        public Int32 Get(InBoxMessageRewardType rewardType)
        {
            CheckForHasKey(rewardType);

            return _rewards[rewardType];
        }

        /// <summary>
        /// Adds to the stored amount, and a missing type starts from 0 for a positive or zero
        /// value. Example: on an empty message Add(Silver, -5) does nothing, Add(Silver, 5) gives
        /// 5, and Add(Silver, -2) then gives 3.
        /// </summary>
        public void Add(InBoxMessageRewardType rewardType, Int32 value)
        {
            // ignore decrement when rewardType key is not find
            if (!_rewards.ContainsKey(rewardType) && value < 0)
            {
                return;
            }

            CheckForHasKey(rewardType);
            _rewards[rewardType] += value;
        }

        private void CheckForHasKey(InBoxMessageRewardType rewardType)
        {
            if (!_rewards.ContainsKey(rewardType))
            {
                _rewards.Add(rewardType, 0);
            }
        }
    }
}
