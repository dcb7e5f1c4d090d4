/*
 * A serializable pair of item name and description.
 */
using UnityEngine;


[System.Serializable]
public class ItemData{

	
	public string Name;
	public string Description;


}
