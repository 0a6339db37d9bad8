/*
 * Base for models that sit over a DAO. It keeps the DAO it was given, and subclasses reach it
 * through the virtual Dao property.
 */
using Privanor;
using com.VelteRel.Utils;
using UnityEngine;

namespace com.VelteRel
{
    public class ModelBase
    {
        private Logger _logger = LogManager.GetLogger("ModelBase");

        private readonly DAOBase _dao;
        protected virtual DAOBase Dao
        {
            get { return _dao; }
        }

        public ModelBase(DAOBase dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Empty in this class; calling it does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void UpdateValueExtrapolator(float dlValue = 0)
        {
         
        }
    }
}
