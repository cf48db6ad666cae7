using UnityEngine;

/// <summary>
/// One room of the level select: its title, level buttons and progress
/// </summary>
public class Rooms
{
	public UITextInstance title;
	public UISprite[] levelHolder;
	public UIButton[] levelSelectBckg;
	public UIButton[] levelSelectBckgLocked;
	public UIButton[] videoAds;
	public UISprite[] levelDigit;
	public UIStateSprite[] levelStar;
	public int[] levelsForLoad;
	public bool[] isLocked;
	public int[] stars;
}
