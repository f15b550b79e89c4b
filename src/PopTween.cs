/*
 * Plays a single 0.5-second iTween slide-in when it starts, coming from 5 units off on the
 * MoveOrigin side, and marks MainGameLogic.popupIsOpen.
 */
using UnityEngine;

public class PopTween : MonoBehaviour {

	public enum moveFrom {top, right, down, left};
	public moveFrom MoveOrigin;

	private MainGameLogic MainGameLogic;

	void Start () {
		MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();

		pop();

	}
	public void pop () {
		int tweenX = 0;
		int tweenY = 5;
		if (MoveOrigin == moveFrom.top) {
			tweenX = 0;
			tweenY = 5;
		}
		if (MoveOrigin == moveFrom.down) {
			tweenX = 0;
			tweenY = -5;
		}
		if (MoveOrigin == moveFrom.left) {
			tweenX = -5;
			tweenY = 0;
		}
		if (MoveOrigin == moveFrom.right) {
			tweenX = 5;
			tweenY = 0;
		}
		iTween.MoveFrom (this.gameObject, new Vector3 (this.transform.position.x + tweenX, this.transform.position.y + tweenY, this.transform.position.z), 0.5f);
	}

	/// <summary>
	/// Runs every frame with no open check, so the flag stays true for as long as this component is
	/// enabled.
	/// </summary>
	void Update () {
        MainGameLogic.popupIsOpen = true;
	}
}
