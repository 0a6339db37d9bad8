/*
 * Turns EasyTouch gestures into left and right commands for OnTouch subscribers, through a lazily
 * created single instance. A one-finger swipe creates a command and dispatches it at once. A
 * one-finger tap outside buttons only dispatches a command still pending. Activate and Deactivate
 * attach and detach the gesture handlers, and SetSwipe injects a command without a gesture.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;
using UnityEngine;

public class TouchController
{

		private CommandOld _command;
		private Action<CommandOld> _onTouch;
		private static TouchController _i;

		protected TouchController ()
		{
		}
	
		public event Action<CommandOld> OnTouch {
				add { _onTouch += value; }
				remove { _onTouch -= value; }
		}

		public static TouchController I {
				get {
						if (_i == null)
								_i = new TouchController ();

						return _i;
				}
		}

		public bool IsLocked { get; private set; }

		#region EasyTouchHandlers

		private void OnSwipeHandler (Gesture gesture)
		{
		
				if (gesture.touchCount == 1) {
						_command = null;
					
						switch (gesture.swipe) {
						case EasyTouch.SwipeType.Right:
								_command = new CommandOld (CommandType.RIGHT);	
								break;
						case EasyTouch.SwipeType.Left:
								_command = new CommandOld (CommandType.LEFT);	
								break;
						case EasyTouch.SwipeType.Other:
								// An angle of at most 45 either way counts as right and one beyond
								// 135 as left; in between, such as 90, the command stays null and
								// nothing is sent.
								var angle = gesture.GetSwipeOrDragAngle ();
								if (Math.Abs (angle) <= 45) {
										_command = new CommandOld (CommandType.RIGHT);	
								} else if (Math.Abs (angle) > 135) {
										_command = new CommandOld (CommandType.LEFT);
								}
								break;
						}
						Despatcher ();
				}
		}
		
		private void Despatcher ()
		{
				// The command stays pending while IsLocked is true or there are no subscribers,
				// and it is cleared before the callback so a handler that dispatches again cannot
				// resend it.
				if (_command != null && _onTouch != null && !IsLocked) {
						var cb = _command;
						_command = null;
						_onTouch (cb);
				}
		}

		private void OnSimpleTapHandler (Gesture gesture)
		{	
				SimpleTap (gesture);
		}
		
		private void SimpleTap (Gesture gesture)
		{
				if (gesture.pickObject && gesture.pickObject.GetComponent<UIButton> ()) {
						return;
				}
		
				if (gesture.touchCount == 1) {
						Despatcher ();
				}
		}

		#endregion

		public void Activate ()
		{
				// Each call adds the handlers again, so calls to Activate and Deactivate must be
				// paired or each gesture is handled more than once.
				EasyTouch.On_SwipeEnd += OnSwipeHandler;
				EasyTouch.On_SimpleTap += OnSimpleTapHandler;
		}
		
		public void Deactivate ()
		{
				EasyTouch.On_SwipeEnd -= OnSwipeHandler;
				EasyTouch.On_SimpleTap -= OnSimpleTapHandler;
		}

		public void Lock ()
		{
		}
		
		public void Unlock ()
		{
				IsLocked = false;
		}

		public void ClearDelegates ()
		{
				_onTouch = null;
		}

		public void SetSwipe (CommandType commandType)
		{
				_command = new CommandOld (commandType);
				Despatcher ();
		}
}
