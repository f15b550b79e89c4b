/*
 * Keeps the character stopped while the wardrobe popup is active by setting popupIsOpen every
 * frame; closeThisPopup hides the wardrobe through PopupManager and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class PopupWardrobeControl : MonoBehaviour {



    private MainGameLogic MainGameLogic;
    private PopupManager PopupManager;




	void Awake()
	{
		this.MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		this.PopupManager = GameObject.Find("MainGameLogic").GetComponent<PopupManager>();
    }


	// Update is called once per frame
	void Update () {
		// stop walking char
		MainGameLogic.popupIsOpen = true;
	}




	public void closeThisPopup()
	{
        this.PopupManager.HidePopupWardrobe();
        this.MainGameLogic.popupIsOpen = false;
	}







}
