/*
 * Drives the player Animator from joystick touch events: touching sets the integer parameter State
 * to 1, lifting sets it back to 0, and movement events change nothing.
 */
using UnityEngine;

public class PlayerControl2 : MonoBehaviour {

    public Animator playerAnimator;
    public CNAbstractController MovementJoystick;

    void Start()
    {
        // Start subscribes once, so MovementJoystick must already be assigned.
        MovementJoystick.ControllerMovedEvent += OnJoyStickMoved;
        MovementJoystick.FingerLiftedEvent += OnJoyStickFingerLift;
        MovementJoystick.FingerTouchedEvent += OnJoyStickFingerDown;
    }

    private void OnJoyStickMoved(Vector3 movement, CNAbstractController arg2)
    {
    }

    private void OnJoyStickFingerLift(CNAbstractController arg2)
    {
        playerAnimator.SetInteger("State", 0);
    }

    private void OnJoyStickFingerDown(CNAbstractController arg2)
    {
        playerAnimator.SetInteger("State", 1);
    }


}
