using UnityEngine;

//help build for easy use & able for scripting way.
public class MovingJoystick
{

	public string joystickName;						//name of joystick
	public Vector2 joystickAxis;				//joystick axis
	public Vector2 joystickValue;			//joystick value between [0,1].
	public int fingerIndex;
	public EasyJoystick joystick;

	public MovingJoystick ()
	{
	}


	//convert joystick axis to angle in degree or radius.
	public float Axis2Angle (bool	inDegree = true)
	{
		// Atan2(x, y) measures from stick-up toward right: up 0, right 90, left -90, down ±180
		// degrees.
		float radus = Mathf.Atan2 (joystickAxis.x, joystickAxis.y);

		if (inDegree)
			return Mathf.Rad2Deg * radus;

		return radus;
	}


}
