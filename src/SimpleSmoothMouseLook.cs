using UnityEngine;
using System.Collections;
 
/// <summary>
/// Mouse-driven camera that also fires bullets while the left button is held, at most once per
/// FIRE_RATE seconds.
/// </summary>
[AddComponentMenu("Camera/Simple Smooth Mouse Look ")]
public class SimpleSmoothMouseLook : MonoBehaviour
{	private const float FIRE_RATE = .5f;
	private Vector2 _mouseAbsolute;
	private Vector2 _smoothMouse;

	public Vector2 clampInDegrees = new Vector2(360, 180);
	public Vector2 sensitivity = new Vector2(2, 2);
	public Vector2 smoothing = new Vector2(3, 3);
	public Vector2 targetDirection;
	public Vector2 targetCharacterDirection;
	public Bullet bulletPrefab;
	private bool missFrame=false;
	
	private bool canFire = true;
	
	void Start ()
	{	// Set target direction to the camera's initial orientation.
		 
		targetDirection = transform.localRotation.eulerAngles;
	}
	void Update ()
	{
		 
		// canFire is cleared here and set again only by enableFire, so holding the button fires
		// every 0.5 s.
		if(Input.GetMouseButton(0) && canFire) {
			 
				bulletPrefab.Spawn(transform.position, transform.rotation);
			// On a firing frame the rotation is not applied, so the shot leaves along the aim it
			// was spawned with; mouse movement still accumulates.
			missFrame = true;
			canFire = false;
			StartCoroutine("enableFire");
		}
		
		// Allow the script to clamp based on a desired target value.
		var targetOrientation = Quaternion.Euler(targetDirection);
		var targetCharacterOrientation = Quaternion.Euler(targetCharacterDirection);

		// Get raw mouse input for a cleaner reading on more sensitive mice.
		var mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
		
		// Scale input against the sensitivity setting and multiply that against the smoothing value.
		mouseDelta = Vector2.Scale(mouseDelta, new Vector2(sensitivity.x * smoothing.x, sensitivity.y * smoothing.y));

		// Interpolate mouse movement over time to apply smoothing delta.
		_smoothMouse.x = Mathf.Lerp(_smoothMouse.x, mouseDelta.x, 1f / smoothing.x);
		_smoothMouse.y = Mathf.Lerp(_smoothMouse.y, mouseDelta.y, 1f / smoothing.y);
		
		// Find the absolute mouse movement value from point zero.
		_mouseAbsolute += _smoothMouse;
		
		// Clamp and apply the local x value first, so as not to be affected by world transforms.
		if (clampInDegrees.x < 360)
			_mouseAbsolute.x = Mathf.Clamp(_mouseAbsolute.x, -clampInDegrees.x * 0.5f, clampInDegrees.x * 0.5f);
		
		// Then clamp and apply the global y value.
		if(clampInDegrees.y < 360)
			_mouseAbsolute.y = Mathf.Clamp(_mouseAbsolute.y, -clampInDegrees.y * 0.5f, clampInDegrees.y * 0.5f);
		var xRotation = Quaternion.AngleAxis(-_mouseAbsolute.y, targetOrientation * Vector3.right);
		if (missFrame==false)
		transform.localRotation = xRotation;
			
		if (missFrame==false)
		transform.localRotation *= targetOrientation;
		
		// Then clamp and apply the local y value, and combine with the local x value.
		var yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, transform.InverseTransformDirection(Vector3.up));
		
		if (missFrame==false)
			transform.localRotation *= yRotation;
		
		// Reset so only the single frame after a shot skips rotation.
		missFrame = false;
	}
	 
	
	IEnumerator enableFire()
	{
		yield return new WaitForSeconds(FIRE_RATE);
		canFire = true;
	}
}
