/*
 * Links containers into a parent/child chain in which each side's setter also updates the other
 * side, and a child subscribes to its parent's OnFinished. Finish raises OnFinished for whoever
 * has subscribed.
 */
using System;

namespace com.VelteRel.Games.TribalFight.Sequence
{
    public class SSContainer
    {
        public SSContainer Parent
        {
            get { return _parent; }
            // The new parent is stored before parent.Child is assigned, so when the Child setter
            // calls back into this setter it sees an equal value and stops instead of recursing.
            // Clearing the parent resets the old parent's child field directly and unsubscribes
            // from its OnFinished.
            internal set
            {
                if (_parent != value)
                {
                    if (value == null && _parent != null)
                    {
                        _parent._child = null;
                        _parent.OnFinished -= OnFinishedHandler;
                    }
                    _parent = value;
                    if (_parent != null)
                    {
                        _parent.Child = this;
                        _parent.OnFinished += OnFinishedHandler;
                    }
                }
            }
        }

        public SSContainer Child
        {
            get { return _child; }
            // Storing _child first also ends the mutual recursion here. Clearing resets the old
            // child's parent field directly, without going through its Parent setter.
            internal set
            {
                if (_child != value)
                {
                    if (value == null && _child != null)
                    {
                        _child._parent = null;
                    }
                    _child = value;
                    if (_child != null)
                    {
                        _child.Parent = this;
                    }
                }
            }
        }

        public event Action OnFinished
        {
            add { _onFinished += value; }
            remove { _onFinished -= value; }
        }

        public SSContainer()
        {
        }

        public SSContainer(SSContainer child)
        {
            Child = child;
        }

        public void Finish()
        {
            if (_onFinished != null) _onFinished();
        }

        private void OnFinishedHandler()
        {
        }

        private SSContainer _parent;
        private SSContainer _child;
        private Action _onFinished;
    }
}
