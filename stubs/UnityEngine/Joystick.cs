// Stand-in for the Standard Assets touch joystick: the stick's deflection (-1..1), set by the
// host's `stick` command.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position;
}
