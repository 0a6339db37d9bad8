/*
 * Applies a level purchase response. Unlike the other customisation readers, it derives from
 * DataSourceReaderCore with no child reader. It brings the selected character's experience up to
 * the server's value by adding the difference, then overwrites gold, silver and the scroll count
 * from the returned balance.
 */
using com.VelteRel.Games.TribalFight.Customisation.Data;

using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;

namespace com.VelteRel.Games.TribalFight.Customisation.DataSourceReaders
{
    public class ExperienceBuyDsr : DataSourceReaderCore
    {
        public ExperienceBuyDsr() : base(typeof(Web.ExperienceBuy.ExperienceBuyResults)) {}

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var custom      = data as CustomisationData;
            var ds          = source as Web.ExperienceBuy.ExperienceBuyResults;

            if (custom != null && custom.Character != null && ds != null)
            {
                // The gap is taken as an absolute value and added. For local 40 and server 101, 61
                // is added. For local 40 and server 30, 10 is still added rather than subtracted.
                float dlExp = System.Math.Abs(custom.Character.Experience.Value - ds.Experience);

                Debug.DebugManager.Log("custom.Character.Experience = " + custom.Character.Experience.Value + " " + 
                                    "ds.Experience = " + ds.Experience +
                                    "dlExp = "+dlExp);
                custom.Character.AddExperience(dlExp);
                Debug.DebugManager.Log("custom.Character.Experience = " + custom.Character.Experience.Value + " " + 
                                    "custom.Character.Levele = " + custom.Character.Level.Number);

                MoneyManager.I.Set(CurrencyType.Gold,   ds.Money.Gold);
                MoneyManager.I.Set(CurrencyType.Silver, ds.Money.Silver);

                ScrollManager.I.SetNumberOfCollected    (ds.Money.Scroll);
            }
        }
    }
}
