/*
 * Delegate types for InputManager's keyboard and mouse events, each taking its own event data.
 */
using XNATools.Events.EventArgs;

namespace XNATools.Events
{
    public delegate void KeyboardActionEventHandler(object sender, KeyboardActionEventArgs e);

    public delegate void MouseActionEventHandler(object sender, MouseActionEventArgs e);
}
