/*
 * Drives a legacy Animation component through a state machine whose current state is the delegate
 * aState, pointing at one of the state methods below. Each state method starts its clip if it is
 * not already playing. It then checks the clip's normalized time or the Controller's grounded flag
 * and moves to another state. That is often Null, which waits for the ground and then switches to
 * Idle. Assigning through animationState applies guards and runs the new state at once, while
 * assigning aState directly skips both.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {

	public AnimationSet idle;
	public AnimationSet jump;
	public AnimationSet run;
	public AnimationSet dead;
	public AnimationSet attack;
	public AnimationSet jumpLoop;
	public AnimationSet jumpDown1;
	public AnimationSet jumpDown2;
	public AnimationSet jumpBuffer1;
	public AnimationSet jumpBuffer2;
	
	/// <summary>
	/// Current state. Comparing it with a method group is true when it refers to that same method
	/// on this instance, which is how the guards test the state.
	/// </summary>
	public AnimationHandle aState;
	
	bool canJump = true;
	bool canJumpSecond = true;
	Controller controller; 
	public AnimationHandle animationState
	{
		get
		{
			return aState;
		}
		set
		{
			// No change made through the setter takes effect during Attack, so Update and Attack
			// leave it by assigning aState directly.
			if (aState == Attack)
			{
				return;
			}
			
			// An Idle request cannot cut a landing cushion short; the cushion finishes, goes to
			// Null, and Null reaches Idle once grounded.
			if (aState == JumpBuffer1 && value == Idle)
				return;
			if (aState == JumpBuffer2 && value == Idle)
				return;
			
			aState = value;
			// The new state runs once immediately, so its clip starts within the same call.
			aState();
		}
	}
	
	float speed_Run;
	
	[HideInInspector]
	public float default_Speed_Run;
	
	/// <summary>
	/// Last seen normalized time of the attack clip, which Update uses to notice the clip wrapping
	/// around.
	/// </summary>
	float animaitionProgress;
	
	bool canJumpForce = true;
	bool isForceJump;
	// Use this for initialization
	void Start () 
	{
		controller = GetComponent<Controller>();
		// The inspector speed is kept so setRunSpeed can scale relative to it.
		default_Speed_Run = run.speedAnimation;
		aState = Idle;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		
		if (aState == Attack)
		{
			// A drop in normalized time, for example 0.98 followed by 0.02, means the attack clip
			// has begun another cycle, so the attack counts as finished.
			if (animaitionProgress > animation[attack.animation.name].normalizedTime)
			{
				aState = Null;
			}
				
			else
			{
				animaitionProgress = animation[attack.animation.name].normalizedTime;
			}
		}
		
		// Update re-runs only these states each frame; the others need playAnimation or the
		// setter.
		if (aState== JumpBuffer1|| aState== Null || aState == JumpBuffer2 )
			aState();
		
	}
	
	public void Run()
	{
			animation.CrossFade(run.animation.name);
			animation[run.animation.name].speed = run.speedAnimation;
			
	}
	
	public void setRunSpeed( float speed)
	{
		
			// speed is a multiplier: 1.5 with a default of 2 gives a playback speed of 3.
			animation[run.animation.name].speed = speed * default_Speed_Run;
		
	}
	
	public void Idle()
	{
			animation.CrossFade(idle.animation.name);
	}
	
	public void JumpDown2()
	{
		// Near the end of the clip (95%), hand over to Null rather than letting it replay.
		if ( (animation.IsPlaying(jumpDown2.animation.name))
			&& (animation[jumpDown2.animation.name].normalizedTime >= 0.95f) )
		{
			aState = Null;
			
			return;
		}
		
		if (!animation.IsPlaying(jumpDown2.animation.name))
		{
			animation.Play(jumpDown2.animation.name);
			animation[jumpDown2.animation.name].speed = jumpDown2.speedAnimation;
		
		}
		
		// Landing before the clip ends switches to Idle straight away.
		if(controller.characterController.isGrounded)
		{
			aState = Idle;
			canJump = true;
		}
		
	}
	
	public void JumpBuffer1()
	{
		if (
			(animation.IsPlaying(jumpBuffer1.animation.name))
			&& (animation[jumpBuffer1.animation.name].normalizedTime >= 0.95f))
		{
			aState = Null;
			return;
		}
		if (!animation.IsPlaying(jumpBuffer1.animation.name))
		{
			animation.CrossFade(jumpBuffer1.animation.name);
			animation[jumpBuffer1.animation.name].speed = jumpBuffer1.speedAnimation;
			
		}
		
		
	}
	
	public void JumpBuffer2()
	{
		if (
			(animation.IsPlaying(jumpBuffer2.animation.name))
			&& (animation[jumpBuffer2.animation.name].normalizedTime >= 0.95f))
		{
			aState = Null;
			return;
		}
		
		if (!animation.IsPlaying(jumpBuffer2.animation.name))
		{
			animation.CrossFade(jumpBuffer2.animation.name);
			animation[jumpBuffer2.animation.name].speed = jumpBuffer2.speedAnimation;
		}
		
		
	}
	
	public void JumpDown1()
	{
		if ( 
			(animation.IsPlaying(jumpDown1.animation.name))
			&& (animation[jumpDown1.animation.name].normalizedTime >= 0.95f))
		{
			aState = Null;
			return;
		}
		
		if (!animation.IsPlaying(jumpDown1.animation.name))
		{
			animation.Play(jumpDown1.animation.name);
			animation[jumpDown1.animation.name].speed = jumpDown1.speedAnimation;
		
		}
		
		if(controller.characterController.isGrounded)
		{
			aState = Idle;
			canJump = true;
		}
	}
	

	public void Jump()
	{
		if (animation[jump.animation.name].normalizedTime >= 0.95f)
			aState = Null;
		if (!animation.IsPlaying(jump.animation.name))
		{
			animation[jump.animation.name].speed = jump.speedAnimation;
			animation.Play(jump.animation.name);
			canJumpSecond = true;
		}
		
		
		if(controller.characterController.isGrounded)
			aState = Idle;
			
	}
	public void ForceJump()
	{
		if (!animation.IsPlaying(jump.animation.name) && canJumpForce)
		{
			animation[jump.animation.name].speed = jump.speedAnimation;
			animation.Play(jump.animation.name);
			// isForceJump marks the frame the jump starts, so the grounded check below, which
			// still sees the ground, does not cancel it; the flag is cleared at the end of every
			// call.
			isForceJump = true;
			canJumpForce = false;
			canJump = false;
			canJumpSecond = true;
			
		}
		
			
		if (animation[jump.animation.name].normalizedTime >= 0.95f)
		{
			animationState = Null;
			canJumpForce = true;
			canJump = true;
		}
		
		if(controller.characterController.isGrounded && !isForceJump)
		{
			
			// The setter runs Run immediately, cross-fading to the run clip on landing.
			animationState = Run;
			canJumpForce = true;
			canJump = true;
		}
			
		isForceJump = false;
	}
	
	public void JumpSecond()
	{
		
		if (!animation.IsPlaying(jumpLoop.animation.name) && canJumpSecond )
		{
			animation[jumpLoop.animation.name].speed = jumpLoop.speedAnimation;
			animation.Play(jumpLoop.animation.name);
			canJumpSecond = false;
			canJump = true;
			canJumpForce = true;
			
		}
		
			
		if (animation[jumpLoop.animation.name].normalizedTime >= 0.95f)
		{
			animationState = Null;
			canJumpSecond = true;
		}
		
		if(controller.characterController.isGrounded)
		{
			animationState = Run;
			canJumpSecond = true;
		}
	}
	
	/// <summary>
	/// Does nothing until grounded, then sets Idle directly, so Idle's cross-fade waits for the
	/// next playAnimation or setter call.
	/// </summary>
	public void Null()
	{
		if(controller.characterController.isGrounded)
			aState = Idle;
	}
	
	public void Dead()
	{
		if (!animation.IsPlaying(dead.animation.name))
		{
			animation[dead.animation.name].speed = dead.speedAnimation;
			animation.Play(dead.animation.name);
			restart();
		}
		
		if (animation[dead.animation.name].normalizedTime >= 0.95f)
			aState = Null;
	}
	
	public void Attack()
	{
		if (!animation.IsPlaying(attack.animation.name))
		{
			animation[attack.animation.name].speed = attack.speedAnimation;
			animation.Play(attack.animation.name);
			restart();
			// Resets the progress so Update's wrap check starts from this attack's beginning.
			animaitionProgress = 0;
		}
		
		if (animation[attack.animation.name].normalizedTime >= 0.95f)
			aState = Null;
	}
	
	
	/// <summary>
	/// 死んだ時とか、ジャンプが途中で終わらせないために
	/// 呼ぶ関数。
	/// </summary>
	public void restart()
	{
		canJump = true;
		canJumpForce = true;
		canJumpSecond = true;
	
	}
	
	/// <summary>
	/// Swaps JumpDown1 or JumpDown2 for the matching cushion state and leaves other states
	/// unchanged; Update then runs the cushion.
	/// </summary>
	public void jumpCushion()
	{
		if (aState == JumpDown1)
		{
			aState = JumpBuffer1;
		}
		else if (aState == JumpDown2)
		{
			aState = JumpBuffer2;
		}
	}
	
	public delegate void AnimationHandle();
	[System.Serializable]
	public class AnimationSet
	{
		public AnimationClip animation;
		public float speedAnimation = 1f;
	}
	internal void playAnimation()
	{
		// The null check covers calls made before Start assigns Idle.
		if (aState != null)
			aState();

	}

	public bool IsPlaying(string name)
	{
		return animation.IsPlaying(name);
	}


	internal void Stop()
	{
		animation.Stop();
	}
}
