/*
 * Defines the callback signature for animation events and the phase each callback reports: none,
 * start or end.
 */
namespace AnimationEventSystem
{
    public enum AE_Event_State : int
    {
        NONE = 0,
        START = 1,
        END = 2,
    }

    public delegate void AnimationEventDelegate(string animation_tag, int state_ID, string state_name, AE_Event_State event_state);
}
