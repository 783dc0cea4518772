/*
 * Event data for MouseMove that gives handlers the MouseService, whose Position holds the
 * pointer's window position.
 */
using XNATools.Services;

namespace XNATools.Events.EventArgs
{
    public class MouseActionEventArgs : System.EventArgs
    {
        private MouseService _MouseService;

        public MouseActionEventArgs(MouseService mouseService)
        {
            _MouseService = mouseService;
        }

        public MouseService MouseService
        {
            get { return _MouseService; }
        }
    }
}
