/*
 * Turns a sprite into a clickable hotspot. While the pointer is over it, the sprite is tinted and
 * can be enlarged. A click either moves the player on the map or opens one or more popups through
 * the PopupManager found on the MainGameLogic object. Unity's mouse callbacks drive it, and they
 * rely on Start having cached the renderer and components first.
 */
using UnityEngine;
using UnityEngine.EventSystems; // EventTrigger dll
using UnityEngine.UI;   // UI dll


public class MouseOver : MonoBehaviour {

	// COLOR OPTIONS

	public Color32 s_MouseOverColor = new Color(255, 255, 255, 255); // rgba
	public bool zoomOnMouseOver = true;
	/// <summary>
	/// Sprite color captured in Start and put back on click and on exit.
	/// </summary>
	private Color32 s_OriginalColor;
	private SpriteRenderer s_Renderer;

	// COMPONENTS
	private Dialogs Dialogs;
	private MainGameLogic MainGameLogic;
	private PopupManager PopupManager;
	private GameStats GameStats;

    public bool isActive = false;


	[Header("HOT SPOT TYPE - choose one")]
	public bool isMapButton = false;
	public bool popupStory = false;
	public bool popupMulti = false;
	public bool popupGamble = false;
	public bool popupJob = false;
	public bool popupPC = false;
	public bool popupUrl = false;
	public bool popupWardrobe = false;
    private bool popupPhone = false;
	private bool popupTutorial = false;
    private bool popupMinigame = false;

	[Header("POPUP SETTINGS - Enter DB keys!")]
	[ConditionalHide("isMapButton", true, true)]
	public string DialogObject;
	[ConditionalHide("isMapButton", true, true)]
	public string messageKey;
	[ConditionalHide("popupStory", true, false)]
	public string btnText;
	[ConditionalHide("popupMulti", true, false)]
	public string npcName;
	[ConditionalHide("popupMulti", true, false)]
	public string npcDescription;
	[ConditionalHide("popupMulti", true, false)]
	public string answer1;
	[ConditionalHide("popupMulti", true, false)]
	public string answer2;
	[ConditionalHide("popupJob", true, false)]
	public string jobHourlyWage;


    void Start()
    {
        s_Renderer = GetComponent<SpriteRenderer>();
        s_OriginalColor = s_Renderer.color;


		// All four components come from the one object named MainGameLogic, which must exist when
		// Start runs.
		this.Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		this.MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		this.PopupManager = GameObject.Find("MainGameLogic").GetComponent<PopupManager>();
		this.GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();


    }

    /// <summary>
    /// Unity calls this every frame while the pointer stays over the collider, so the color and
    /// scale are set again each frame rather than toggled.
    /// </summary>
    void OnMouseOver()
    {
        s_Renderer.color = s_MouseOverColor;
		if (zoomOnMouseOver) {
			this.gameObject.transform.localScale = new Vector3(1.2f,1.2f,1f);

		}
    }

	void OnMouseDown()
	{
		s_Renderer.color = s_OriginalColor;

		if (zoomOnMouseOver) {
			this.gameObject.transform.localScale = new Vector3(1f,1f,1f);
		}

		if(isMapButton) {
			// The target location comes from the first character of the object's name, which must
			// be a digit or int.Parse throws; e.g. an object whose name starts with "3" yields 3.
			int goTo = int.Parse(this.gameObject.name.Substring(0,1));
			// 7 closes the map. Any other number travels there only when checkMapHotspot allows
			// it; otherwise the map just closes.
			if(goTo == 7)
			{
				// close map
				MainGameLogic.ToggleMap(false);
			} else if(MainGameLogic.checkMapHotspot(goTo)){
				MainGameLogic.GotoLocation(goTo);
			} else {
				MainGameLogic.ToggleMap(false);
			}
		} else {
			// These flags are tested independently, so if more than one is set, each matching
			// popup opens, in this order.
			if (popupStory) {
				this.PopupManager.ShowPopup (DialogObject, messageKey, btnText);

				// Opening this particular story popup also sets the blog_gestartet stat to "1".
				if(DialogObject == "Marius" && messageKey == "helfen")
                {
                    GameStats.setStat("blog_gestartet","1");
                }
			}
			if(popupWardrobe) {
				PopupManager.ShowPopupWardrobe ();
			}
			if (popupMulti) {
				PopupManager.ShowPopupMulti (npcName, npcDescription, DialogObject, messageKey, answer1, answer2);
			}
			if (popupGamble) {
				PopupManager.ShowPopupGamble (messageKey);
			}
			if (popupJob) {
				PopupManager.ShowPopupJob (DialogObject, messageKey);
			}
			if(popupPC) {
				MainGameLogic.OpenBeraterPC();
			}
			if (popupUrl) {
				PopupManager.showPopupUrl (messageKey);
			}
		}

	}

	void OnMouseExit()
	{
		s_Renderer.color = s_OriginalColor;
		if (zoomOnMouseOver) {
			this.gameObject.transform.localScale = new Vector3(1f,1f,1f);
		}


	}

}
