/*
 * Scrolls three background layers plus an obstacle container by scrollSpeed every frame, and
 * passes that speed to MG_Skater.stepDistance as the distance step. Each layer is built from two
 * tiles that leapfrog each other. Layers 1 and 0 move at fractions of the speed set by
 * speedDecreasePerLevel. MG_Skater slows and stops the scroll and sets stopNewObstacles, and
 * resetScroller restores the start speed.
 */
using UnityEngine;

public class ParallaxBG : MonoBehaviour
{
	public GameObject BG0a;
	public GameObject BG0b;

	public GameObject BG1a;
	public GameObject BG1b;

	public GameObject BG2a;
	public GameObject BG2b;

	public GameObject ObstacleContainer;
	
	public GameObject[] Obstacles;

	public float scrollSpeed;
	float startScrollSpeed;
	public float speedDecreasePerLevel;
	
	
	public bool stopNewObstacles;

	MG_Skater MG_Skater;

	void Start()
    {
        MG_Skater = GameObject.Find("skate").GetComponent<MG_Skater>();
    }
	
	void Awake()
    {
        // Awake stores the inspector speed before any frame changes it, so resetScroller can
        // restore it.
        startScrollSpeed = scrollSpeed;
    }

	void Update()
	{
		float limit0 = 26.6f;
		float limit1 = 19.9f;
		float limit2 = 21f;

		// When a tile has moved a full tile width left, it is placed right after its partner. For
		// example, with limit2 at 21 and the partner at 0, the tile jumps to 21.
		if(BG2a.transform.position.x <= (limit2*-1))
		{
			BG2a.transform.position = new Vector3(BG2b.transform.position.x+limit2, BG2a.transform.position.y, BG2a.transform.position.z);
		}
		if(BG2b.transform.position.x <= (limit2*-1))
		{
			BG2b.transform.position = new Vector3(BG2a.transform.position.x+limit2, BG2b.transform.position.y, BG2b.transform.position.z);
		}
		
		if(BG1a.transform.position.x <= (limit1*-1))
		{
			BG1a.transform.position = new Vector3(BG1b.transform.position.x+limit1, BG1a.transform.position.y, BG1a.transform.position.z);
		}
		if(BG1b.transform.position.x <= (limit1*-1))
		{
			BG1b.transform.position = new Vector3(BG1a.transform.position.x+limit1, BG1b.transform.position.y, BG1b.transform.position.z);
		}
		
		if(BG0a.transform.position.x <= (limit0*-1))
		{
			BG0a.transform.position = new Vector3(BG0b.transform.position.x+limit0, BG0a.transform.position.y, BG0a.transform.position.z);
		}
		if(BG0b.transform.position.x <= (limit0*-1))
		{
			BG0b.transform.position = new Vector3(BG0a.transform.position.x+limit0, BG0b.transform.position.y, BG0b.transform.position.z);
		}
		
		if(!stopNewObstacles)
		{
			if(ObstacleContainer.transform.position.x <= -15.0f)
			{
				// Random.Range(0,20) yields 0 to 19, so the container respawns between 12.5 and
				// 31.5, which varies the gap between obstacles.
				ObstacleContainer.transform.position = new Vector3(12.5f+Random.Range(0,20), ObstacleContainer.transform.position.y, ObstacleContainer.transform.position.z);
				randomObstacle();
			}
		}

		BG2a.transform.Translate(scrollSpeed, 0, 0);
		BG2b.transform.Translate(scrollSpeed, 0, 0);
		BG1a.transform.Translate(scrollSpeed*speedDecreasePerLevel, 0, 0);
		BG1b.transform.Translate(scrollSpeed*speedDecreasePerLevel, 0, 0);
		// Layer 0 moves at half of layer 1's factor. For example, with a factor of 0.5, layer 1
		// moves at half of scrollSpeed and layer 0 at a quarter.
		BG0a.transform.Translate(scrollSpeed*(speedDecreasePerLevel*0.5f), 0, 0);
		BG0b.transform.Translate(scrollSpeed*(speedDecreasePerLevel*0.5f), 0, 0);
		
		ObstacleContainer.transform.Translate(scrollSpeed, 0, 0);

		MG_Skater.stepDistance(scrollSpeed);
	}

	public void randomObstacle()
	{
		// Random.Range(0,4) gives 0 to 3, so Obstacles needs at least four entries. All of them
		// are hidden first so only the chosen one shows.
		int ranObs = Random.Range(0,4);
		foreach(GameObject Obstacle in Obstacles)
		{
			Obstacle.SetActive(false);
		}
		Obstacles[ranObs].SetActive(true);
	}

	public void enableObstacles()
	{
		ObstacleContainer.SetActive(true);
	}

	public void disableObstacles()
	{
		ObstacleContainer.SetActive(false);
	}

	public void resetScroller()
	{
		scrollSpeed = startScrollSpeed;
		stopNewObstacles = false;
		ObstacleContainer.transform.position = new Vector3(20, ObstacleContainer.transform.position.y, ObstacleContainer.transform.position.z);
	}
}
