/*
 * Holds one group's app names, icons and links, set together as parallel arrays.
 */
using UnityEngine;

public class QuitGroup : MonoBehaviour {

	public string[] names;
	public string[] icons;
	public string[] links;

	public void SetGroupApp(string[] name, string[] icon, string[] linkDown){
		names = name;
		icons = icon;
		links = linkDown;
	}
}
