using XNATools.Events;

namespace XNATools.Services.Interfaces
{
    /// <summary>
    /// Game service raising the input events
    /// </summary>
    public interface IInputManagerService
    {
        event KeyboardActionEventHandler KeyboardAction;
    }
}
