/*
 * Applies a downloaded profile result to shared game state: the nickname, the social login type,
 * silver and gold, scroll counters, team characters, item states and finished tutorials. ReadCore
 * acts only when the target is a ProfileData and the source is a GetProfileResult; otherwise it
 * changes nothing. Characters and items are first forced into a closed or locked state and then
 * reopened from the server lists, so anything the server omits ends up locked.
 */
using System;
using com.VelteRel.Games.TribalFight.Profile.Data;
using com.VelteRel.Games.TribalFight.Profile.Web.GetData;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;

using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;

using com.VelteRel.Games.TribalFight.Tutorials;

using com.VelteRel.Games.TribalFight.GameSession;
using Debug = com.VelteRel.Debug.DebugManager;

namespace com.VelteRel.Games.TribalFight.Profile.DataSourceReaders
{
    public class GetProfileDsr : DataSourceReaderCore
    {
        public GetProfileDsr():base(typeof(GetProfileResult))
        {

        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var datum = data as ProfileData;
            var sourceProfile = source as GetProfileResult;

            if (datum != null && sourceProfile != null)
            {
                // The id comes from the DAO's stored identity, not from the response's identity
                // field.
                datum.Id = DAOBase.IDENTITY;
                datum.Nickname = sourceProfile.Nickname;

                // An empty provider, or any value other than "direct" and "facebook", leaves the
                // current social setting unchanged.
                if(!string.IsNullOrEmpty(sourceProfile.provider))
                {
                    switch (sourceProfile.provider)
                    {
                        case "direct":
                            GameSession.GameSession.I.Data.UseSocial = SocialType.None;
                            break;
                        case "facebook":
                            GameSession.GameSession.I.Data.UseSocial = SocialType.Facebook;
                            break;
                    }
                }

                // Only silver and gold are set here; DSMoney carries no other currency.
                MoneyManager.I.Set(CurrencyType.Silver, sourceProfile.Money.Silver);
                MoneyManager.I.Set(CurrencyType.Gold, sourceProfile.Money.Gold);


                ScrollManager.I.SetNumberOfCollected(sourceProfile.Scrolls.Collected);
                ScrollManager.I.SetFragments(sourceProfile.Scrolls.Fragments);
                ScrollManager.I.Wins = sourceProfile.Scrolls.Wins;
                ScrollManager.I.NumFights = sourceProfile.Scrolls.NumFights;

                // Every team member is closed and locked first, so characters absent from the
                // server list stay locked after the loop below.
                foreach (Character character in Team.I)
                {
                    character.Close();
                    character.Lock();
                }

                foreach (var character in sourceProfile.Characters)
                {
                    // Enum.Parse throws on a type string that names no CharacterType; a parsed
                    // type for which Team.I returns null is skipped.
                    var characterWithinTeam = Team.I[(CharacterType)Enum.Parse(typeof(CharacterType), character.Type)];

                    if(characterWithinTeam != null)
                    {
                        characterWithinTeam.SetExperience(character.Experience);
                        characterWithinTeam.Unlock();
                        
                        // A zero avatar id leaves the character closed; any other id opens it.
                        if (character.AvatarId != 0)
                        {
                            characterWithinTeam.Open();
                        }
                        else
                        {
                            characterWithinTeam.Close();
                        }

                        // Nonzero avatar ids are shifted down by one, e.g. 3 becomes index 2; 0
                        // stays index 0, the same index that 1 produces.
                        characterWithinTeam.SetAvatarIndex(character.AvatarId == 0 ? character.AvatarId : character.AvatarId - 1);
                        characterWithinTeam.SetAuraIndex(character.AuraId);
                    }
                }

                // Only when the owned list is null or empty is every item made unavailable and
                // every character unequipped; otherwise earlier availability stays as is and
                // listed items are made available below.
                if(sourceProfile.Items == null || sourceProfile.Items.Length == 0)
                {
                    foreach (Item item in ItemsManager.I.Items)
                    {
                        if (item != null)
                        {
                            item.Unavailable();
                        }
                    }
                    
                    foreach (Character character in Team.I)
                    {
                        character.UnequipAll();
                    }
                }

                // All items are locked before the two unlock lists are applied, so an item stays
                // locked unless it appears in unlock_items or items.
                foreach (Item item in ItemsManager.I.Items)
                {
                    item.Lock();
                }

                if(sourceProfile.UnlockItems != null)
                {
                    foreach (var itemId in sourceProfile.UnlockItems)
                    {
                        var itemData = ItemsManager.I.Items.Get(itemId);
                        if (itemData != null)
                        {
                            itemData.Unlock();
                        }
                    }
                }

                if (sourceProfile.Items != null)
                {
                    // Owned items are both unlocked and made available; ids the item manager does
                    // not return are ignored.
                    foreach (var itemId in sourceProfile.Items)
                    {
                        var itemData = ItemsManager.I.Items.Get(itemId);
                        if (itemData != null)
                        {
                            itemData.Unlock();
                            itemData.Available();
                        }
                    }
                }

                if(sourceProfile.ActiveItems != null)
                {
                    // Equipping runs after availability is set; apart from the empty-items case
                    // above, nothing here unequips items that are no longer listed.
                    foreach (var itemId in sourceProfile.ActiveItems)
                    {
                        var itemData = ItemsManager.I.Items.Get(itemId);
                        if (itemData != null)
                        {
                            itemData.Equip();
                        }
                    }
                }

                if(sourceProfile.Tutorials != null)
                {
                    // Listed tutorials are marked done; unlisted ones keep whatever IsDone state
                    // they already had.
                    foreach (var tutorialId in sourceProfile.Tutorials)
                    {
                        var tutorialData = TutorialsManager.I.GeTutorialById(tutorialId);
                        if(tutorialData != null)
                        {
                            tutorialData.IsDone = true;                           
                        }
                    }
                }
            }

        }      
    }
}
