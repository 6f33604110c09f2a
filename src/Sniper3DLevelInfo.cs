using UnityEngine;

/// <summary>
/// One level's menu data; IsLocked is worked out at runtime from player XP and not serialized.
/// </summary>
[System.Serializable]
public class Sniper3DLevelData
{
	public string Title;
	public string Message1;
	public string Message2;
	public int CashCost;
	public int EnergyCost;
	public int RecommendedGunId;
	public int MinimumXP;

	public bool IsLocked
	{
		get;
		set;
	}
}

public class Sniper3DLevelInfo : MonoBehaviour {
	
	
	public Sniper3DLevelData[] _LevelData;
	 
	// Use this for initialization
	void Start () {
 
	}
	
	// Update is called once per frame
	void Update () {

	}
}
