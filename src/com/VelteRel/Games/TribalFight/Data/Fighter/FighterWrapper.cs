/*
 * A base for decorators around an IFighter. Every member forwards to the inner fighter, and the
 * constructor makes the inner fighter's Root point back at the wrapper. Subclasses can override
 * Update and Destroy to add behaviour. GetComponent and HasComponent walk the chain outward-in, so
 * any layer can be found from the outermost one.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    public abstract class FighterWrapper : IFighter
    {

        /// <summary>
        /// Handlers attach directly to the inner fighter; the wrapper stores no delegates of its
        /// own.
        /// </summary>
        public event Action<IFighter> OnDamaged
        {
            add { _childHandler.OnDamaged += value; }
            remove { _childHandler.OnDamaged -= value; }
        }

        public event Action<IFighter> OnFreed
        {
            add { _childHandler.OnFreed += value; }
            remove { _childHandler.OnFreed -= value; }
        }

        public event Action<IFighter> OnAction
        {
            add { _childHandler.OnAction += value; }
            remove { _childHandler.OnAction -= value; }
        }

        public event Action<IFighter, ActionData> OnActionEvent
        {
            add { _childHandler.OnActionEvent += value; }
            remove { _childHandler.OnActionEvent -= value; }
        }
        
        public ActionType Action
        {
            get { return _childHandler.Action; }
            set { _childHandler.Action = value; }
        }

        public ActionType LastAction
        {
            get { return _childHandler.LastAction; }
        }

        /// <summary>
        /// Overrides should call the base method, or the inner fighter stops receiving updates.
        /// </summary>
        public virtual void Update(float value)
        {
            _childHandler.Update(value);
        }

        public virtual void Destroy()
        {
            _childHandler.Destroy();
        }

        public FighterData Data
        {
            get { return _childHandler.Data; }
        }

        public DirectionType LookAt
        {
            get { return _childHandler.LookAt; }
            set { _childHandler.LookAt = value; }
        }

        public IFighter Root
        {
            get { return _childHandler.Root; }
            set { _childHandler.Root = value; }
        }

        public bool IsBusy
        {
            get { return _childHandler.IsBusy; }
            set { _childHandler.IsBusy = value; }
        }

        public void DoAction(ActionData action)
        {
            _childHandler.DoAction(action);
        }

        private IFighter _childHandler;
        /// <summary>
        /// Wrapping a wrapper chains the Root assignment: for Outer(Inner(core)), Inner's
        /// constructor sets core.Root to Inner. Outer's constructor then sets Inner.Root, which
        /// forwards to core.Root, so core.Root ends up as Outer.
        /// </summary>
        protected FighterWrapper(IFighter childHandler)
        {
            _childHandler = childHandler;
            _childHandler.Root = this;
        }



        /// <summary>
        /// Checks this layer first, then asks the inner fighter. For Outer(Inner(core)), asking for
        /// Inner's type gets false on Outer, then true on Inner, so Inner is returned.
        /// </summary>
        public T GetComponent<T>() where T : IFighter
        {
            if (this is T)
            {
                // Cast through object so any interface or base type that this wrapper satisfies
                // returns this wrapper.
                return (T)(object)this;
            }

            if (_childHandler != null)
            {
                return _childHandler.GetComponent<T>();
            }
            return (T)Convert.ChangeType(null, typeof(T));
        }

        /// <summary>
        /// Walks the chain in the same order as GetComponent, returning true at the first layer
        /// that is a T.
        /// </summary>
        public bool HasComponent<T>() where T : IFighter
        {
            if (this is T)
            {
                return true;
            }
            if (_childHandler != null)
            {
                return _childHandler.HasComponent<T>();
            }

            return false;
        }

        public string ID
        {
            get { return _childHandler.ID; }
        }
    }
}
