/*
 * Tracks the skater's contact state from 2D collisions and keeps the active collider and animator
 * trigger in line with it. OnCollisionEnter2D sets the floor, grind, jump and bail flags by the
 * tag it hits, and MG_Skater reads those flags and sets them on a jump. Each frame, checkState
 * derives a single PlayerState from the flags and plays landing sounds only when that state
 * changes. resetSkater is the only place SkaterAnimator is fetched, so it must run before Update
 * or any collision.
 */
using UnityEngine;

public class SkaterCollideReporter : MonoBehaviour
{
	public enum PlayerState {roll, jump, grind, bail};
	private Animator SkaterAnimator;
	
	public bool SkaterOnFloor;
	public bool SkaterBailed;
	public bool SkaterGrinds;
	public bool SkaterJumps;
	public bool SkateSessionIsOver;

	public GameObject SkateCollider;
	public GameObject JumpCollider;
	public GameObject GrindCollider;
	public GameObject BailCollider;
	PlayerState newState;
	PlayerState oldState;

	private MG_Skater MG_Skater;
	private Splayer Splayer;
	
	private void checkState()
	{
		// Later checks win, so the precedence is bail over jump over grind over roll. With every
		// flag false, newState keeps its previous value.
		oldState = newState;

		if(SkaterOnFloor)
		{
			newState = PlayerState.roll;
		}
		if(SkaterGrinds)
		{
			newState = PlayerState.grind;
		}
		if(SkaterJumps)
		{
			newState = PlayerState.jump;
		}
		if(SkaterBailed)
		{
			newState = PlayerState.bail;
		}
		
		/* ONLY PLAY SOUNDS IF STATE IS CHANGED */

		if(oldState != newState)
		{
			// Once bail has been recorded, it is forced again and the bail collider restored, so
			// no later flag change leaves that state until resetSkater.
			if(oldState == PlayerState.bail)
			{
				newState = PlayerState.bail;
				/* overcheat */
				SkaterBailed = true;

				SkateCollider.SetActive(false);
				JumpCollider.SetActive(false);
				GrindCollider.SetActive(false);
				BailCollider.SetActive(true);
			}
			/* land on grind */
			if(oldState == PlayerState.jump && newState == PlayerState.grind)
			{
				Splayer.PlayMGSound(6);
			}
			/* land on floor */
			if(oldState == PlayerState.jump && newState == PlayerState.roll || oldState == PlayerState.grind && newState == PlayerState.roll)
			{
				// The && binds tighter than ||, so this sound plays for jump to roll or for grind
				// to roll.
				Splayer.PlayMGSound(5);
			}
		}
	}

	void Start()
    {
        MG_Skater = GameObject.Find("skate").GetComponent<MG_Skater>();
		Splayer = GameObject.Find("MainGameLogic").GetComponent<Splayer>();
    }

	void Update()
	{

		if(!SkaterOnFloor && !SkaterBailed && !SkaterGrinds && SkaterJumps)
		{
			// While airborne, only the jump collider is active, and the jump trigger is set again
			// on every such frame.
			JumpCollider.SetActive(true);
			SkateCollider.SetActive(false);
			GrindCollider.SetActive(false);
			BailCollider.SetActive(false);
			
			SkaterAnimator.SetTrigger("jump");
		}

		checkState();
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		string collisionObjTag = collision.collider.tag;
		
		// Each branch checks !SkaterBailed, so after a bail no floor or obstacle contact changes
		// the flags until resetSkater.
		if(collisionObjTag == "Minigame" && !SkaterBailed)
		{
			SkaterOnFloor = true;
			SkaterBailed = false;
			SkaterGrinds = false;
			SkaterJumps = false;
			
			SkaterAnimator.ResetTrigger("grind");
			SkaterAnimator.ResetTrigger("bail");
			SkaterAnimator.ResetTrigger("jump");

			SkaterAnimator.SetTrigger("skate");
			
			SkateCollider.SetActive(true);
			JumpCollider.SetActive(false);
			GrindCollider.SetActive(false);
			BailCollider.SetActive(false);

			return;
		}
		else if(collisionObjTag == "ObstacleSafezone" && !SkaterBailed)
		{
			// A safe-zone hit clears every flag, so checkState keeps its previous state while the
			// grind animation and collider show.
			SkaterOnFloor = false;
			SkaterBailed = false;
			SkaterGrinds = false;
			SkaterJumps = false;
			
			SkaterAnimator.ResetTrigger("bail");
			SkaterAnimator.ResetTrigger("jump");
			SkaterAnimator.ResetTrigger("skate");

			SkaterAnimator.SetTrigger("grind");
			
			SkateCollider.SetActive(false);
			JumpCollider.SetActive(false);
			GrindCollider.SetActive(true);
			BailCollider.SetActive(false);

			Splayer.PlayMGSound(5);

			return;
		}
		else if(collisionObjTag == "ObstacleGrind" && !SkaterBailed)
		{
			SkaterOnFloor = false;
			SkaterBailed = false;
			SkaterGrinds = true;
			SkaterJumps = false;
			
			SkaterAnimator.ResetTrigger("bail");
			SkaterAnimator.ResetTrigger("jump");
			SkaterAnimator.ResetTrigger("skate");

			SkaterAnimator.SetTrigger("grind");
			
			SkateCollider.SetActive(false);
			JumpCollider.SetActive(false);
			GrindCollider.SetActive(true);
			BailCollider.SetActive(false);
			
			return;
		}
		else if(collisionObjTag == "Obstacle" && !SkaterBailed && !SkateSessionIsOver)
		{
			// SkateSessionIsOver is also set by MG_Skater when a level ends. Once set, later
			// obstacle hits can't start another bail.
			SkateSessionIsOver = true;

			SkaterOnFloor = false;
			SkaterBailed = true;
			SkaterGrinds = false;
			SkaterJumps = false;

			SkaterAnimator.ResetTrigger("grind");
			SkaterAnimator.ResetTrigger("jump");
			SkaterAnimator.ResetTrigger("skate");

			SkaterAnimator.SetTrigger("bail");
			
			SkateCollider.SetActive(false);
			JumpCollider.SetActive(false);
			GrindCollider.SetActive(false);
			BailCollider.SetActive(true);
			
			MG_Skater.bailed();
		}
	}
	
	public void resetSkater()
	{
		Debug.Log("RESET SKATER!");
		
		// Both states start as jump, so the first frame on the floor counts as a jump-to-roll
		// change and plays the landing sound.
		oldState = PlayerState.jump;
		newState = PlayerState.jump;
		
		SkaterAnimator = GetComponent<Animator>();

		SkaterOnFloor = true;
		SkaterBailed = false;
		SkaterGrinds = false;
		SkaterJumps = false;
		SkateSessionIsOver = false;
		
		SkateCollider.SetActive(true);
		JumpCollider.SetActive(false);
		GrindCollider.SetActive(false);
		BailCollider.SetActive(false);
		
		SkaterAnimator.ResetTrigger("grind");
		SkaterAnimator.ResetTrigger("bail");
		SkaterAnimator.ResetTrigger("skate");

		SkaterAnimator.SetTrigger("jump");
	}
}
