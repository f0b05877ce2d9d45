// Stand-in for the Easy Joystick on-screen joystick plugin: a finger held on the stick at an offset
// moves it each frame; releasing it ends the move. The host forwards the finger with drag/release.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public static event JoystickMoveHandler On_JoystickMove;
    public static event JoystickMoveHandler On_JoystickMoveEnd;

    Vector2 finger;
    bool held;

    public void drag(float x, float y)
    {
        finger = new Vector2(x, y);
        held = true;
    }

    public void release()
    {
        if (!held) return;
        held = false;
        On_JoystickMoveEnd?.Invoke(Move());
    }

    void Update()
    {
        if (held) On_JoystickMove?.Invoke(Move());
    }

    MovingJoystick Move() => new MovingJoystick
    {
        joystickName = name,
        joystickAxis = finger.magnitude > 1 ? finger.normalized : finger,
        joystick = this
    };
}
