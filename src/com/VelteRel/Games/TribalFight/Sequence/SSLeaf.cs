/*
 * Links leaves into a chain in which each leaf has at most one parent and one child. Setting
 * either side also sets the matching side on the other leaf, and a child subscribes to its
 * parent's OnFinished. Finish raises OnFinished to those subscribers.
 */
using System;
using UnityEngine;

namespace com.VelteRel.Games.TribalFight.Sequence
{
    public class SSLeaf 
    {
        private SSLeaf _parent;
        public SSLeaf Parent 
        {
            get 
            {
                return _parent;
            }
            // Clearing detaches from the old parent by writing its _child field directly, so the
            // Child setter is not re-entered, and it unsubscribes from the parent's OnFinished.
            internal set
            {
                if (_parent != value)
                {
                    if(value == null && _parent != null)
                    {
                        _parent._child = null;
                        _parent.OnFinished -= OnFinishedHandler;
                    }

                    // _parent is set before the parent's Child setter runs and sets Parent back to
                    // this; the equality test then stops the loop.
                    _parent = value;

                    if (_parent != null)
                    {
                        _parent.Child = this;
                        _parent.OnFinished += OnFinishedHandler;
                    }
                }                
            }
        }

        private SSLeaf _child;
        public SSLeaf Child
        {
            get 
            {
                return _child;
            }
            internal set
            {
                if (_child != value) 
                {
                    if(value == null && _child != null)
                    {
                        // On clearing, only the child's _parent field is reset, without going
                        // through its setter.
                        _child._parent = null;
                    }

                    // Assigning _child first ends the mutual calls. a.Child = b sets a._child,
                    // then b.Parent = a sets b._parent and calls a.Child = b, which is now a
                    // no-op, and finally subscribes b to a.OnFinished.
                    _child = value;

                    if(_child != null)
                    {
                        _child.Parent = this;
                    }
                }
            }
        }

        private Action _onFinished;
        public event Action OnFinished
        {
            add 
            {
                _onFinished += value;
            }
            remove
            {
                _onFinished -= value;
            }
        }

        public SSLeaf()
        {

        }

        /// <summary>
        /// Linking through the Child property also makes the child subscribe to this leaf's
        /// OnFinished.
        /// </summary>
        public SSLeaf(SSLeaf child)
        {
            Child = child;
        }

        public void Finish()
        {
            if (_onFinished != null)
            {
                _onFinished();
            }
        }

        /// <summary>
        /// The handler is empty, so a parent finishing has no effect on its child.
        /// </summary>
        private void OnFinishedHandler()
        {
            
        }
    }
}
