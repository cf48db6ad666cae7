using System;

/// <summary>
/// Saved progress of one room: locks and collected stars of its levels
/// </summary>
[Serializable]
public class LevelSaveData
{
	public bool[] isLocked;
	public int[] collectedStars;
}
