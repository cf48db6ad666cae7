using UnityEngine;

/// <summary>
/// The level's goal and stars
/// </summary>
public class GoalManager : MonoBehaviour
{
	public static GoalManager Instance;
	public GameObject goal;
	public GameObject[] stars;
	private int starsCollected = 0;
	private bool goalReached = false;

	void Awake()
	{
		Instance = this;
	}
	/// <summary>
	/// reached- the star or the goal that was touched, by- the ball
	/// </summary>
	public void TriggerEvent(GameObject reached, GameObject by)
	{
		if(System.Array.IndexOf(stars, reached) >= 0 && reached.activeSelf)
		{
			reached.SetActive(false);
			starsCollected++;
		}
		else if(reached == goal && !goalReached)
		{
			goalReached = true;
			GUIs gui = GameObject.FindWithTag("GUIs").GetComponent<GUIs>();
			gui.WinSound();
			gui.GoalReached(starsCollected);
		}
	}
}
