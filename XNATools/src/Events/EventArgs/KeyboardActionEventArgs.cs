/*
 * Event data for KeyboardAction that hands handlers the KeyboardService, so they can query this
 * update's key states.
 */
using XNATools.Services;

namespace XNATools.Events.EventArgs
{
    public class KeyboardActionEventArgs : System.EventArgs
    {
        private KeyboardService _KeyboardService;

        public KeyboardActionEventArgs(KeyboardService keyboardService)
        {
            _KeyboardService = keyboardService;
        }

        public KeyboardService KeyboardService
        {
            get { return _KeyboardService; }
        }
    }
}
