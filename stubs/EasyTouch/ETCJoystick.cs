// Stand-in for the EasyTouch on-screen joystick: it moves the player only while activated.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
	public bool activated = true;
}
