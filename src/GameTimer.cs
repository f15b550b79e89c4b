using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The job's countdown clock: PopupManager writes the seconds left into CountdownText, and the hand
/// (a RotateMe) turns once round in the job's time.
/// </summary>
public class GameTimer : MonoBehaviour
{
	public Text CountdownText;
	public RotateMe ClockHand;

	public void resetClock()
	{
		ClockHand.run(false);
		ClockHand.rotateTo(0);
	}

	public void startClock(int seconds)
	{
		CountdownText.text = seconds.ToString();
		// RotateMe turns by rotationSpeed degrees per frame, clockwise when negative.
		ClockHand.rotationSpeed = -360f / (seconds * Application.targetFrameRate);
		ClockHand.run(true);
	}

	public void stopClock()
	{
		ClockHand.run(false);
	}
}
