using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZombieAnimationHandler : MonoBehaviour 
{
	/// <summary>
	/// Animation as available in 3ds max notation
	/// </summary>
	private enum AvailableAnimations 
    {
		idle,
		shamble,
		walk,
		fallToFace,
		beginToCrawl,
		crawl,
		standUp,
		fallBack,
		hit1,
		hit2,
		attack1,
		attack2,
		run,
		refpose,
        zombieRun,
	}

	/// <summary>
	/// Animation state interface
	/// </summary>
	public enum AnimState
	{
		Walk,
		Running,
		Attack,
		Hit,
		Die,
		Idle,
		Shamble,
		FallToFace,
		Crawl,
		Stand
	}

	private Animator _Animator;

	public Animator AnimatorComponent
    {
		get
        {
			return _Animator;
		}
	}
	
	/// <summary>
	/// Maps animation states to their corresponding animation clip
	/// </summary>
	public IDictionary<AnimState, string> StateClipMapping = new Dictionary<AnimState, string> {
		{ AnimState.Walk, "Walk" },
		{ AnimState.Running, "Run" },
		{ AnimState.Attack, "Attack" },
		{ AnimState.Hit, "Hit" },
		{ AnimState.Die, "Die" },
		{ AnimState.Idle, "Idle" },
		{ AnimState.Shamble, string.Empty },
		{ AnimState.FallToFace, "Die"},
		{ AnimState.Crawl, string.Empty},
		{ AnimState.Stand, string.Empty}
	};
	
	/// <summary>
	/// Maps animation states to transition values in the Animator component
	/// </summary>
	public IDictionary<AnimState, int> StateTransitionMapping = new Dictionary<AnimState, int> {
		{ AnimState.Walk, 0 },
		{ AnimState.Running, 3 },
		{ AnimState.Attack, 5 },
		{ AnimState.Hit, 4 },
		{ AnimState.Die, 2 },
		{ AnimState.Idle, 1 },
		{ AnimState.Shamble, 100 },
		{ AnimState.FallToFace, 100 },
		{ AnimState.Crawl, 100 },
		{ AnimState.Stand, 100 }
	};
    string prevState = "idle";

    void Start()
    {
        // Until Start runs, _Animator is null and playAnimation returns without effect.
        _Animator = GetComponent<Animator>();
    }

	/// <summary>
	/// Play the specified animation in the given mode
	/// </summary>
	public void playAnimation(AnimState anim, WrapMode mode)
    {
        if (_Animator == null)
            return;

		// Die is final: once set, every later call is ignored. FallToFace fires the same Die
		// trigger but does not lock.
		if ( currAnim == AnimState.Die ) {
			return;
		}

		// Every AnimState needs an entry in both maps, or the indexer throws KeyNotFoundException.
		_Animator.SetTrigger(StateClipMapping[anim]);
		// Example: Running sets the Run trigger and StateTransition 3; Shamble, FallToFace, Crawl
		// and Stand all send 100.
		_Animator.SetInteger("StateTransition", StateTransitionMapping[anim]);
		// Assigned only after both Animator calls, so a throwing lookup leaves the previous state.
		currAnim = anim;
	}
		
	private void recoverHit()
    {
        animation.Play(prevState);
        Debug.Log("After Hit Animation is" + animation.clip.name);
    }

    /// <summary>
    /// Written by playAnimation on each accepted call and read to enforce the Die lock.
    /// </summary>
    public AnimState currAnim;
}
