/*
 * Global debug log switch: messages reach the debugger only while logging is enabled, which is the
 * default, and after SetDebuger has supplied one; otherwise Log drops them.
 */
using com.VelteRel.Debug;

namespace com.VelteRel.Debug
{
    public static class DebugManager
    {
        private static bool _isEnabled = true;
        private static IDebuger _debuger;

        public static void SetDebuger(IDebuger debuger)
        {
            _debuger = debuger;
        }

        public static void Enable(bool flag)
        {
            _isEnabled = flag;
        }
		
        public static void Log(string msg)
        {
            if (_isEnabled && _debuger != null)
                _debuger.Log(msg);
        }
    }
}
