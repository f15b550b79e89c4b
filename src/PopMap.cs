/*
 * Slides a panel in from one side and back out with iTween, keeping MainGameLogic.popupIsOpen in
 * step with it. popIn snaps the panel to (xOffset, yOffset) and animates it in from moveX or moveY
 * units off on the MoveOrigin side. popOut moves it that far back out toward the same side. While
 * the panel is open, Update reasserts the flag every frame.
 */
using UnityEngine;

public class PopMap : MonoBehaviour {
	public MainGameLogic MainGameLogic;
	public enum moveFrom {top, right, down, left};

	public float xOffset;
	public float yOffset;
	public float moveX = 10f;
	public float moveY = 10f;
	private bool isOpen;
	public moveFrom MoveOrigin;
    
	void Update () {
		if (isOpen) {
			MainGameLogic.popupIsOpen = true;
		}
	}
	public void popIn() {
		float tweenX = 0;
		float tweenY = moveY;
		if (MoveOrigin == moveFrom.top) {
			tweenX = 0;
			tweenY = moveY;
		}
		if (MoveOrigin == moveFrom.down) {
			tweenX = 0;
			tweenY = moveY * -1;
		}
		if (MoveOrigin == moveFrom.left) {
			tweenX = moveX * -1;
			tweenY = 0;
		}
		if (MoveOrigin == moveFrom.right) {
			tweenX = moveX;
			tweenY = 0;
		}
        
		isOpen = true;
        MainGameLogic.popupIsOpen = true;

		this.gameObject.transform.position = new Vector3 (xOffset, yOffset, 0);
        // MoveFrom starts the panel at the offset point and eases it to the position set just
        // above; with MoveOrigin left and moveX 10, it travels from xOffset - 10 to xOffset.
        iTween.MoveFrom (this.gameObject, new Vector3 (this.transform.position.x + tweenX, this.transform.position.y + tweenY, this.transform.position.z), 0.5f);
	}
	public void popOut() {
		float tweenX = 0;
		float tweenY = moveY;
		if (MoveOrigin == moveFrom.top) {
			tweenX = 0;
			tweenY = moveY;
		}
		if (MoveOrigin == moveFrom.down) {
			tweenX = 0;
			tweenY = moveY * -1;
		}
		if (MoveOrigin == moveFrom.left) {
			tweenX = moveX * -1;
			tweenY = 0;
		}
		if (MoveOrigin == moveFrom.right) {
			tweenX = moveX;
			tweenY = 0;
		}
        iTween.MoveTo (this.gameObject, new Vector3 (this.transform.position.x + tweenX, this.transform.position.y + tweenY, this.transform.position.z), 0.5f);
		isOpen = false;
        MainGameLogic.popupIsOpen = false;
    }
}
