/*
 * A lazily created shared instance that forwards save and load calls to an ISaver and an ILoader
 * supplied through Init. Until Init has run, the setters do nothing and the getters return 0, an
 * empty string or false instead of throwing. Calling Init again replaces both backends. The
 * JetBrains NotNull attributes only help static analysis and do no check at run time, so a null
 * passed to Init leaves the matching calls on their fallback path.
 */
using JetBrains.Annotations;

namespace com.VelteRel.Games.TribalFight.Saver
{
    public class SaveManager : ISaver, ILoader
    {   
        #region Singlton
        static SaveManager _instance;

        /// <summary>
        /// Created on first access, with no locking around the check.
        /// </summary>
        public static SaveManager I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SaveManager();
                }
                return _instance;
            }
        }
        #endregion
        

        ISaver _saver;
        ILoader _loader;

        /// <summary>
        /// Setters test only _saver and getters test only _loader, so each backend switches on its
        /// own side independently.
        /// </summary>
        public void Init([NotNull] ISaver saver, [NotNull] ILoader loader)
        {
            _saver = saver;
            _loader = loader;
        }

        #region ISaver implementation

        /// <summary>
        /// The value is silently dropped when no saver has been set; no error reaches the caller.
        /// </summary>
        public void SetFloat(string key, float value)
        {
            if(_saver == null)
            {
                return;
            }
            _saver.SetFloat(key, value);
        }

        public void SetInt(string key, int value)
        {
            if (_saver == null)
            {
                return;
            }
            _saver.SetInt(key, value);
        }

        public void SetString(string key, string value)
        {
            if (_saver == null)
            {
                return;
            }
            _saver.SetString(key, value);
        }

        #endregion

        #region ILoader implementation

        /// <summary>
        /// Before Init, every GetFloat and GetInt overload returns 0.
        /// </summary>
        public float GetFloat(string key)
        {
            if (_loader == null)
            {
                return 0;
            }
            return _loader.GetFloat(key);
        }

        public float GetFloat(string key, float defaultValue)
        {
            if (_loader == null)
            {
                return 0;
            }
            return _loader.GetFloat(key, defaultValue);
        }

        public int GetInt(string key)
        {
            if (_loader == null)
            {
                return 0;
            }
            return _loader.GetInt(key);

        }

        public int GetInt(string key, int defaultValue)
        {
            if (_loader == null)
            {
                return 0;
            }
            return _loader.GetInt(key, defaultValue);
        }

        /// <summary>
        /// Before Init, both GetString overloads return an empty string.
        /// </summary>
        public string GetString(string key)
        {
            if (_loader == null)
            {
                return "";
            }
            return _loader.GetString(key);
        }

        public string GetString(string key, string defaultValue)
        {
            if (_loader == null)
            {
                return "";
            }
            return _loader.GetString(key, defaultValue);
        }

        /// <summary>
        /// Before Init, every key reports as absent.
        /// </summary>
        public bool HasKey(string key)
        {
            if (_loader == null)
            {
                return false;
            }
            return _loader.HasKey(key);
        }

        #endregion
    }
}
