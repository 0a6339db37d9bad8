/*
 * Rebuilds the shared inbox from a get-messages response. It works on InBoxManager.I.Messages and
 * first removes the reward messages that the response restates. It then adds a daily reward
 * message, one brutal top message per character, one best gear message per item, and one revenge
 * message per fight not already present. Message ids are fixed prefixes plus a character name,
 * item id or fight id.
 */
using com.VelteRel.Games.TribalFight.InBox.Data;
using com.VelteRel.Games.TribalFight.InBox.Web.GetMessages;
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.InBox.DataSourceReaders
{
    public class GetMessagesDsr : DataSourceReaderCore 
    {
        public GetMessagesDsr():base(typeof(GetMessagesResults))
        { }

        protected override void ReadCore<T>(com.VelteRel.IData data, T source, DataSourceReaderCallback callback = null)
        {
            // The data argument is not read; results always go to the singleton's message store.
            InBox.Data.Messages messanges = InBoxManager.I.Messages;
            GetMessagesResults results = source as GetMessagesResults;

            // Brutal top and best gear rewards are removed before the null checks and are added
            // back from the response's awards.
            messanges.Remove(messanges.Get(InBoxMessageType.BrutalTopReward));
            messanges.Remove(messanges.Get(InBoxMessageType.BestGearsReward));

            // A response without a revenge list still has its awards read.
            if (messanges != null && results != null)
            {
                // awards =============================
                if (results.Award != null)
                {
                    // daily

                    if (results.Award.Daily != null)
                    {
                        // The daily message is reused by its fixed id when it exists, and its
                        // silver and scroll amounts are overwritten, not added to.
                        InBox.Data.Message.InBoxMessageReward reward = messanges.Get("ibmr_dailyRewards") as InBox.Data.Message.InBoxMessageReward;
                        if (reward == null)
                        {
                            reward = new InBox.Data.Message.InBoxMessageReward("ibmr_dailyRewards");
                        }
                        reward.Set(InBoxMessageRewardType.Silver, results.Award.Daily.Silver);
                        reward.Set(InBoxMessageRewardType.ScrollFragmente, results.Award.Daily.Scroll);
                        messanges.Add(reward);
                    }

                    // brutal top

                    if (results.Award.Brutal != null)
                    {
                        InBox.Data.Message.InBoxMessageBrutalTopReward message;
                        foreach (Profile.Web.GetData.DSAwardBrutal profileReward in results.Award.Brutal)
                        {
                            // The id is built from the character name, so the response yields one
                            // message per character. Enum.Parse throws ArgumentException if the
                            // name is not a CharacterType member.
                            message = new InBox.Data.Message.InBoxMessageBrutalTopReward(
                                "ibmr_brutalRewards" + profileReward.Character,
                                (CharacterType)Enum.Parse(typeof(CharacterType), profileReward.Character),
                                new InBox.Data.Message.InBoxMessageBrutalTopReward.SbChallange(profileReward.Challenge.Ready, profileReward.Challenge.Time, profileReward.Challenge.Cost));
                            messanges.Add(message);
                        }
                    }

                    // best gear 

                    if (results.Award.BestGear != null)
                    {
                        InBox.Data.Message.InBoxMessageBestGearsReward message;
                        foreach (Int32 item_id in results.Award.BestGear.Items)
                        {
                            // The item is resolved through ItemsManager by its numeric id, and the
                            // message id combines the prefix with that number.
                            message = new InBox.Data.Message.InBoxMessageBestGearsReward("ibmr_bestGearsRewards" + item_id, Items.ItemsManager.I.Items.Get(item_id));
                            messanges.Add(message);
                        }
                    }
                }

                // revenge ============================

                if (results.Revenge != null)
                foreach (Web.Data.DSRevenge dsrevenge in results.Revenge)
                {
                    // Revenge messages are not removed before reading, so a fight id already in
                    // the inbox is skipped and its message is left as it was.
                    if (!messanges.Has(dsrevenge.FightId))
                    {
                        InBox.Data.Message.InBoxMessageRevenge.SCAttacker attacker =
                            new InBox.Data.Message.InBoxMessageRevenge.SCAttacker
                            (
                                dsrevenge.FightId,
                                dsrevenge.Nickname,
                                (CharacterType)Enum.Parse(typeof(CharacterType), dsrevenge.Character),
                                dsrevenge.Rating
                            );

                        // The has-fragment flag becomes a scroll fragment count of 1 or 0.
                        InBox.Data.Message.InBoxMessageRevenge.SCStolen revenge =
                            new InBox.Data.Message.InBoxMessageRevenge.SCStolen
                            (
                                dsrevenge.Reward.Silver,
                                dsrevenge.Reward.HasFragmente ? 1 : 0
                            );

                        messanges.Add(new InBox.Data.Message.InBoxMessageRevenge(dsrevenge.FightId, attacker, revenge));
                    }
                }
            }
        }
    }
}
