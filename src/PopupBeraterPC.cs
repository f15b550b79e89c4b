/*
 * Pages through info-terminal texts stored in Dialogs.Berater under the keys "pc1" to "pc19",
 * wrapping at both ends, and hands closing back to MainGameLogic. Start resolves both components
 * and shows page 1, so it must run before any page button is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBeraterPC : MonoBehaviour {

	private int firstPage = 1;
	private int lastPage = 19;
	private int currentPage;
	private Dialogs Dialogs;
	private MainGameLogic MainGameLogic;
	public Text title;
	public Text message;

	private void Start () {
		Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		currentPage = firstPage;
		title.text = "INFO TERMINAL";
		message.text = Dialogs.Berater["pc"+currentPage];
	}
	/// <summary>
	/// Stepping past 19 wraps to 1, and PrevPage wraps 1 back to 19.
	/// </summary>
	public void NextPage () {
		currentPage++;
		if (currentPage > lastPage) {
			currentPage = firstPage;
		}
		Debug.Log("next page: " + currentPage);
		message.text = Dialogs.Berater["pc"+currentPage];
	}
	public void PrevPage () {
		currentPage--;
		if (currentPage < firstPage) {
			currentPage = lastPage;
		}
		Debug.Log("previous page: " + currentPage);
		message.text = Dialogs.Berater["pc"+currentPage];
	}

	public void ClosePC() {
		MainGameLogic.CloseBeraterPC();
		MainGameLogic.ShowMainButtons(true);
	}
}
