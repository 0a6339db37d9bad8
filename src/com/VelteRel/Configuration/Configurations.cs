/*
 * Facade over ConfigurationsDAO: each Get method sends one configuration query and raises the
 * matching event when the DAO calls back. The events use explicit add and remove, so subscribers
 * attach to private delegate fields that are null-checked at callback time. Listeners receive no
 * arguments and read the shared Data object instead. The DAO reads the reply into that object
 * before it calls back.
 */
namespace com.VelteRel.Configuration
{
    using System;
    using Data;
    using Net;
    using com.VelteRel.Web;

    /// <summary>
    /// Configurations module model/facade. Retrieves all necessary configurations from the base
    /// </summary>
    public class Configurations : ModelBase
    {
        /// <summary>
        /// Each delegate stays null until a subscriber is added, which is why every callback checks
        /// it before invoking.
        /// </summary>
        private Action _onGotBets;
        private Action _onGotBetsForDuels;
        private Action _onGotGameList;
        private Action _onGotExchangeRate;

        public event Action OnGotBets
        {
            add { _onGotBets += value; }
            remove { _onGotBets -= value; }
        }

        public event Action OnGotBetsForDuels
        {
            add { _onGotBetsForDuels += value; }
            remove { _onGotBetsForDuels -= value; }
        }

        public event Action OnGotGameList
        {
            add { _onGotGameList += value; }
            remove { _onGotGameList -= value; }
        }

        public event Action OnGotExchangeRate
        {
            add { _onGotExchangeRate += value; }
            remove { _onGotExchangeRate -= value; }
        }

        public Configurations(IWebController webController) : base(new ConfigurationsDAO(webController))
        {
        }

        /// <summary>
        /// Narrows the base DAO to ConfigurationsDAO; the constructor here always passes that type,
        /// so the cast matches.
        /// </summary>
        protected ConfigurationsDAO Dao { get { return (ConfigurationsDAO)base.Dao; } }

        /// <summary>
        /// Gets configuration data.
        /// </summary>
        /// <value>The configurations data.</value>
        public ConfigurationsData Data
        {
            get { return (ConfigurationsData) Dao.Data; }
        }

        /// <summary>
        /// Gets the betting configuration.
        /// </summary>
        public void GetBetConfiguration()
        {
            // The DAO drops this send while another of its queries is pending, and in that case
            // the event does not fire for this call.
            Dao.SendGetBetConfigurationQuery(() =>
            {
                if (_onGotBets != null)
                    _onGotBets();
            });
        }

        /// <summary>
        /// Gets the betting configuration for duels.
        /// </summary>
        public void GetDuelsSettingsConfiguration()
        {
            Dao.SendGetDuelsSettingsConfigurationQuery(() =>
            {
                if (_onGotBetsForDuels != null)
                    _onGotBetsForDuels();
            });
        }

        /// <summary>
        /// Gets the game list.
        /// </summary>
        public void GetGameList()
        {
            Dao.SendGetGameListQuery(() =>
            {
                if (_onGotGameList != null)
                    _onGotGameList();
            });
        }

        /// <summary>
        /// Gets the exchange rate.
        /// </summary>
        public void GetExchangeRate()
        {
            Dao.SendGetExchangeRateQuery(() =>
            {
                if (_onGotExchangeRate != null)
                    _onGotExchangeRate();
            });
        }
    }
}
