/*
 * Static error hub with two separate paths. DispatchError raises OnErrorEvent with a title, a
 * message, an optional action and a code. ErrorHandle passes structured error data to a single
 * installed handler.
 */
using System;
using JetBrains.Annotations;
using com.VelteRel.Error.Handler;

namespace com.VelteRel.Error
{
    public static class ErrorsManager
    {
        private static IErrorHandler _errorHandler;

        /// <summary>
        /// Replaces any previous handler; the parameter is marked NotNull but is not checked.
        /// </summary>
        public static void SetErrorHandler([NotNull] IErrorHandler errorHandler)
        {
            _errorHandler = errorHandler;
        }

        public static event EventHandler<ErrorEventArgs> OnErrorEvent
        {
            add{_onErrorEvent += value;}
            remove{_onErrorEvent -= value;}
        }
        private static EventHandler<ErrorEventArgs> _onErrorEvent;


        public static void DispatchError(string title, string message, Action action = null, string code = "")
        {
            // With no subscribers the error is dropped; the sender is always null because the
            // manager is static.
            if(_onErrorEvent != null)
                _onErrorEvent(null, new ErrorEventArgs(title, message, action, code));
        }

        public static void ErrorHandle([NotNull] IErrorData error)
        {
            // Errors passed here before SetErrorHandler is called are ignored.
            if(_errorHandler != null)    
                _errorHandler.Handle(error);
        }
    }
    
    public class ErrorEventArgs : EventArgs
    {
        [NotNull] public readonly string Title;
        [NotNull] public readonly string Message;
        [CanBeNull] public readonly Action Action;
        [NotNull] public readonly string Code;
        
        public ErrorEventArgs([NotNull] string title, [NotNull] string message, [CanBeNull] Action action,
            [NotNull] string code)
        {
            Title = title;
            Message = message;
            Action = action;
            Code = code;
        }
    }
}
