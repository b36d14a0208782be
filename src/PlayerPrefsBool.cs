/*
 * Stores booleans in PlayerPrefs as 1 or 0. Only 1 reads back as true, and the overload returns
 * defaultValue when the key is absent.
 */
using UnityEngine;

public class PlayerPrefsBool 
{
	
	public static void SetBool(string name, bool booleanValue){
		PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);

		
	}
	
	public static bool GetBool(string name){
		return PlayerPrefs.GetInt (name) == 1;
	}
	
	
	public static bool GetBool(string name, bool defaultValue){
		if (PlayerPrefs.HasKey (name)){
			return GetBool(name);
		}
		
		return defaultValue;
	}
	
}
