// Stand-in for CN Controls' CNAbstractController (an on-screen joystick): raised from Input in its Update,
// touched when mouse button 0 goes down, moved by the mouse axes while it is held, lifted when it goes up.
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
	public event System.Action<Vector3, CNAbstractController> ControllerMovedEvent;
	public event System.Action<CNAbstractController> FingerTouchedEvent;
	public event System.Action<CNAbstractController> FingerLiftedEvent;
	bool touched;

	void Update()
	{
		bool down = Input.GetMouseButton(0);
		if (down && !touched)
			FingerTouchedEvent?.Invoke(this);
		if (down)
			ControllerMovedEvent?.Invoke(new Vector3(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"), 0), this);
		else if (touched)
			FingerLiftedEvent?.Invoke(this);
		touched = down;
	}
}
