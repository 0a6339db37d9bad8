/*
 * Identity parameters plus the item to unlock, sent as "item".
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Items.Web.Unlock
{
    class UnlockRequestParams : IdentityParamsBase
    {
        [JsonName(Name = "item")]
        public string Item;
    }
}
