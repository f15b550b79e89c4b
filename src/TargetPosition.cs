/*
 * Makes a sprite into a drag-and-drop piece. resetObject records its current local position as the
 * target and moves it to the start. A release within 0.75 units of the target snaps and locks it;
 * otherwise it returns to the start and triggers PopupManager.countdownTimer and a sound.
 */
using UnityEngine;

public class TargetPosition : MonoBehaviour
{
	public float startX;
	public float startY;

	public float targetX;
	public float targetY;
	
	public float currentX;
	public float currentY;

	public float distance;

	public bool isOnTarget;

	bool dragging;

	PopupManager PopupManager;
	Splayer Splayer;
	void Start()
	{
		PopupManager = GameObject.Find("MainGameLogic").GetComponent<PopupManager>();
		Splayer = GameObject.Find("MainGameLogic").GetComponent<Splayer>();
	}

	public void resetObject()
	{
		isOnTarget = false;
		// The target is taken from where the object stands now, so this must be called while it
		// sits in its solved position.
		targetX = gameObject.transform.localPosition.x;
		targetY = gameObject.transform.localPosition.y;
		transform.localPosition = new Vector2(startX, startY);
	}

	public void gameIsOver()
	{
		transform.localPosition = new Vector2(targetX, targetY);
	}
	
	void Update()
	{
		currentX = gameObject.transform.localPosition.x;
		currentY = gameObject.transform.localPosition.y;
		calcDistanceToTargetPos();
	}

	void calcDistanceToTargetPos()
	{
		float diffX = Mathf.Abs(currentX-targetX);
		float diffY = Mathf.Abs(currentY-targetY);
		// For example, offsets of 0.6 and 0.3 give sqrt(0.45), about 0.67, which is below 0.75, so
		// a release there snaps.
		distance = Mathf.Sqrt((diffX*diffX)+(diffY*diffY));
	}

	void OnMouseDrag()
	{
		if(!isOnTarget)
		{
			// Sorting order 10 draws the dragged piece above the others, and a release drops it
			// back to 5.
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 10;
			Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = mousePos;
		}
	}

	void OnMouseUp()
	{
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5;
		
		// Once snapped, isOnTarget blocks further dragging, so the piece stays at its target.
		if(distance < 0.75f)
		{
			transform.localPosition = new Vector2(targetX, targetY);
			isOnTarget = true;
		}
		else
		{
			transform.localPosition = new Vector2(startX, startY);
			PopupManager.countdownTimer();
			Splayer.PlayAction(15);
		}
	}
}
