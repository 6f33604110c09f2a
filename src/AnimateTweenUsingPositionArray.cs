using UnityEngine;

public class AnimateTweenUsingPositionArray : MonoBehaviour {
}
