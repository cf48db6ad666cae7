using UnityEngine;

/// <summary>
/// The level's link to GUIs: help button, help markers, pause and restart
/// </summary>
public class GUIManager : MonoBehaviour
{
	public GameObject[] helpMarkers;
	private GUIs gui;

	void Start()
	{
		gui = GameObject.FindWithTag("GUIs").GetComponent<GUIs>();
		gui.guiManager = this;
		gui.ShowHelpButton();
	}
	public void PauseLevel()
	{
		gui.HideHelpButton();
	}
	public void UnpauseLevel()
	{
		gui.ShowHelpButton();
	}
	public void RestartFromPause()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}
	public void RestartFromFinish()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}
	public void ShowHelpMarkers()
	{
		foreach(GameObject marker in helpMarkers)
		{
			marker.SetActive(true);
		}
	}
}
