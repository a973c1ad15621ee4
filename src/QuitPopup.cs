/*
 * Shows a paused popup listing other apps, built from a downloaded text list, when Escape is
 * pressed or ShowMore is called. Start waits for the download, passes its text to ShowListApps,
 * then hides the camera and sets loaded. ShowListApps parses the text into name, icon and link
 * triples, drops some, orders the rest and hands them in groups of up to four to QuitGroup
 * components in a scrollable layout. Update and ShowMore open the popup by enabling the lock and
 * camera and setting Time.timeScale to 0, and Cancel reverses this.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
public class QuitPopup : MonoBehaviour {


	public tk2dUILayout prefabItem;
	public tk2dUIScrollableArea autoScrollableArea;
	public GameObject quitCamera;
	static QuitPopup instance;
	public GameObject uiLock;
	public string linksUrl = "https://apps.example/links.txt";
	private bool loaded = false;
	private bool pause;
	public static  QuitPopup Instance{
		get{
			return instance;
		}
	}
	/// <summary>
	/// The first instance survives scene loads; any later copy destroys its own GameObject, leaving
	/// Instance on the first.
	/// </summary>
	void Awake(){
		if (instance != null) {
			Destroy(gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	IEnumerator Start(){
		WWW www = new WWW(linksUrl);
		
		yield return www;
		ShowListApps(www.text);
		quitCamera.SetActive(false);
		loaded = true;
	}
	void Update(){
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Until Start has built the list, Escape quits at once. After that it toggles the
			// popup, and the closing press goes through Cancel.
			if(!loaded){
				Application.Quit();
			}else{
				pause = !pause;
				if (pause) {
					uiLock.SetActive(true);
					quitCamera.SetActive(true);
					quitCamera.transform.localPosition = new Vector3 (0, 0, -100);
					Time.timeScale = 0;
				} else {
					Cancel();
				}
			}
		}
	}
	public void ShowMore(){
		pause = true;
		uiLock.SetActive(true);
		quitCamera.SetActive(true);
		quitCamera.transform.localPosition = new Vector3 (0, 0, -100);
		Time.timeScale = 0;
	}
   
	public void ShowListApps(string s)
	{
		// Clears both the child objects and the layout's item list, so calling this again rebuilds
		// the content from scratch.
		foreach (Transform t in autoScrollableArea.ContentLayoutContainer.transform) {
			Destroy(t.gameObject);
		}
		autoScrollableArea.ContentLayoutContainer.layoutItems.RemoveRange(0,autoScrollableArea.ContentLayoutContainer.ItemCount);
		List<string> listAppNameRaw = s.Split ('\n').ToList ();
		// Count/3 is re-read on each pass. After a triple whose third line contains "bike" is
		// removed, i-- rechecks the same index, because the next triple has shifted into it.
		// Trailing lines that do not form a full triple are never checked.
		for (int i = 0; i<listAppNameRaw.Count/3; i++) {
			if(listAppNameRaw[i*3+2].Contains("bike")){
				listAppNameRaw.RemoveAt(i*3+2);
				listAppNameRaw.RemoveAt(i*3+1);
				listAppNameRaw.RemoveAt(i*3);
				i--;
			}
		}
		int r;
		int count=0;
		List<string> listTemp = new List<string>();
		// The first four remaining triples keep their order.
		while(count<4 && listAppNameRaw.Count>=3){
			listTemp.Add(listAppNameRaw[0]);
			listTemp.Add(listAppNameRaw[1]);
			listTemp.Add(listAppNameRaw[2]);
			listAppNameRaw.RemoveAt(2);
			listAppNameRaw.RemoveAt(1);
			listAppNameRaw.RemoveAt(0);
			count++;
		}
		// The remaining triples are added in random order: a random triple index is picked and
		// removed until fewer than three lines remain.
		while(listAppNameRaw.Count>=3){
			r = Random.Range (0, listAppNameRaw.Count / 3);
			listTemp.Add(listAppNameRaw[r*3]);
			listTemp.Add(listAppNameRaw[r*3+1]);
			listTemp.Add(listAppNameRaw[r*3+2]);
			
			listAppNameRaw.RemoveAt(r*3+2);
			listAppNameRaw.RemoveAt(r*3+1);
			listAppNameRaw.RemoveAt(r*3);
		}
		listAppNameRaw = listTemp;
		// Each prefab copy holds four apps, which is 12 lines. With 14 apps (42 lines), groups is
		// 3 and the last block gets the remaining 6 lines, which is two apps.
		int groups = listAppNameRaw.Count / 12;
		for (int i = 0; i<groups; i++) {
			// Sets the prefab's own z to the container's z before copying, so each copy starts at
			// that depth.
			Vector3 temPosition = prefabItem.transform.position;
			temPosition.z = autoScrollableArea.ContentLayoutContainer.transform.position.z;
			prefabItem.transform.position = temPosition;
			
			tk2dUILayout tempLayout = Instantiate (prefabItem);
			
			string[] name = new string[4];
			string[] icon = new string[4];
			string[] linkDown = new string[4];
			for(int j = 0; j<4; j++){
				name[j] = listAppNameRaw[i*12+j*3];
				icon[j] = listAppNameRaw[i*12+j*3+1];
				linkDown[j] = listAppNameRaw[i*12+j*3+2];
			}
			tempLayout.GetComponent<QuitGroup>().SetGroupApp(name,icon,linkDown);
			autoScrollableArea.ContentLayoutContainer.AddLayoutAtIndex(tempLayout, tk2dUILayoutItem.FixedSizeLayoutItem(), 
			                                                           autoScrollableArea.ContentLayoutContainer.ItemCount);
			tempLayout.gameObject.SetActive(true);
		}
		if (groups * 12 < listAppNameRaw.Count) {
			Vector3 temPosition = prefabItem.transform.position;
			temPosition.z = autoScrollableArea.ContentLayoutContainer.transform.position.z;
			prefabItem.transform.position = temPosition;
			
			tk2dUILayout tempLayout = Instantiate (prefabItem);
			int sizeTempGroup = listAppNameRaw.Count-4*3*groups;
			string[] name = new string[sizeTempGroup/3];
			string[] icon = new string[sizeTempGroup/3];
			string[] linkDown = new string[sizeTempGroup/3];
			for(int i =0; i<sizeTempGroup/3; i++){
				name[i] = listAppNameRaw[groups*12+i*3];
				icon[i] = listAppNameRaw[groups*12+i*3+1];
				linkDown[i] = listAppNameRaw[groups*12+i*3+2];
			}
			tempLayout.GetComponent<QuitGroup>().SetGroupApp(name,icon,linkDown);
			autoScrollableArea.ContentLayoutContainer.AddLayoutAtIndex(tempLayout, tk2dUILayoutItem.FixedSizeLayoutItem(), 
			                                                           autoScrollableArea.ContentLayoutContainer.ItemCount);
			tempLayout.gameObject.SetActive(true);
		}
		
	}
	void Quit(){
		Application.Quit ();
	}
	/// <summary>
	/// Resets pause and restores timeScale to 1, so time runs again and the next Escape reopens the
	/// popup.
	/// </summary>
	void Cancel(){
		uiLock.SetActive (false);
		quitCamera.transform.localPosition = new Vector3 (-2000, 10000, -1000);
		quitCamera.SetActive(false);
		pause = false;
		Time.timeScale = 1f;	
	}
}
