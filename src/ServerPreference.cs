/*
 * Keeps the player's purchased weapons, cash, gold, KP and XP in Unity PlayerPrefs, each under a
 * fixed string key. Every getter falls back to the matching DEFAULT_ constant when its key has
 * never been written, so a fresh install reads 200 cash and 5 gold. The Add methods read through
 * the getter and write back the sum, so the default is counted in the first addition.
 */
using UnityEngine;

public class ServerPreference {

	public const string 		SERVER_PURCAHSED_WEAPON_ID = "SERVER_PURCAHSED_WEAPON_ID";

	 
	
	public const int			DEFAULT_CASH = 200;
	public const string 		SERVER_CASH_AMOUNT = "SERVER_CASH_AMOUNT";	
	
	
	public const int			DEFAULT_GOLD = 5;
	public const string 		SERVER_GOLD_AMOUNT = "SERVER_GOLD_AMOUNT";	
	
	
	public const int			DEFAULT_KP = 0;
	public const string 		SERVER_KP_AMOUNT = "SERVER_KP_AMOUNT";	
	
	public const int			DEFAULT_XP = 0;
	public const string 		SERVER_XP_AMOUNT = "SERVER_XP_AMOUNT";	
	
	 
	
	/// <summary>
	/// Ownership uses one key per weapon, formed by appending the id to the prefix. For example, id
	/// 3 reads SERVER_PURCAHSED_WEAPON_ID3. A missing key reads as 0, which means not purchased.
	/// </summary>
	public static bool 	GetIsWeaponPurchased(int weaponId)
	{
		return PlayerPrefs.GetInt(SERVER_PURCAHSED_WEAPON_ID+weaponId,0)>0;
	}
	
	public static void 	SetIsWeaponPurchased(int weaponId, bool flag)
	{
		if(flag){
			PlayerPrefs.SetInt(SERVER_PURCAHSED_WEAPON_ID+weaponId,1);
		}else{
			PlayerPrefs.SetInt(SERVER_PURCAHSED_WEAPON_ID+weaponId,0);
		}
	}
	 

	public static int GetCash ()
	{
		return PlayerPrefs.GetInt(SERVER_CASH_AMOUNT,DEFAULT_CASH);
	}
	
	public static void SetCash (int cash)
	{
		PlayerPrefs.SetInt(SERVER_CASH_AMOUNT,cash);
	}
	
 	/// <summary>
 	/// Example: with no stored cash, AddCash(50) stores 250, because GetCash returns the default
 	/// 200. A negative argument lowers the total, with no floor applied.
 	/// </summary>
 	public static void AddCash (int cash)
	{
		PlayerPrefs.SetInt(SERVER_CASH_AMOUNT,GetCash ()+cash);
	}
	
	public static int GetGold ()
	{
		return PlayerPrefs.GetInt(SERVER_GOLD_AMOUNT,DEFAULT_GOLD);
	}
	
	public static void SetGold (int gold)
	{
		PlayerPrefs.SetInt(SERVER_GOLD_AMOUNT,gold);
	}
	
 	public static void AddGold (int gold)
	{
		PlayerPrefs.SetInt(SERVER_GOLD_AMOUNT,GetGold ()+gold);
	}
	
	public static int GetKP ()
	{
		return PlayerPrefs.GetInt(SERVER_KP_AMOUNT,DEFAULT_KP);
	}
	
	public static void SetKP (int kp)
	{
		PlayerPrefs.SetInt(SERVER_KP_AMOUNT,kp);
	}
	
 	public static void AddKP (int kp)
	{
		PlayerPrefs.SetInt(SERVER_KP_AMOUNT,GetKP ()+kp);
	}
	
	public static int GetXP ()
	{
		return PlayerPrefs.GetInt(SERVER_XP_AMOUNT,DEFAULT_XP);
	}
	
	public static void SetXP (int xp)
	{
		PlayerPrefs.SetInt(SERVER_XP_AMOUNT,xp);
	}
	
 	public static void AddXP(int xp)
	{
		PlayerPrefs.SetInt(SERVER_XP_AMOUNT,GetXP()+xp);
	}
}
