// The start: does Unity's part, building the scene, running its frames and turning typed lines into input.
using System;
using System.Linq;
using UnityEngine;

GameObject game = Scene();
// Two frames run before printing: the first runs Start on each active behaviour and steps any
// Start coroutine once, and the second steps it again.
GameObject.Frame();
GameObject.Frame();
// Each child of the content container must carry a QuitGroup, whose names, icons and links are
// printed side by side by index.
foreach (Transform t in QuitPopup.Instance.autoScrollableArea.ContentLayoutContainer.transform) {
	QuitGroup g = t.GetComponent<QuitGroup>();
	Console.WriteLine("Group: " + string.Join(" | ", g.names.Select((n, i) => n + " " + g.icons[i] + " " + g.links[i])));
}
string line;
while (!Application.quit && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ');
	// Escape counts as released for the next frame only. Any other word names a method sent to the
	// first main object's components, with the remaining words parsed as int arguments.
	if (words[0] == "Escape") Input.released = KeyCode.Escape;
	else if (words[0] == "Load") Scene();
	else if (words[0] == "Disconnect") GooglePlayConnection.Instance.Disconnect();
	else game.SendMessage(words[0], words.Skip(1).Select(w => (object) int.Parse(w)).ToArray());
	GameObject.Frame();
	QuitPopup popup = QuitPopup.Instance;
	Console.WriteLine($"timeScale {Time.timeScale}, lock {popup.uiLock.activeSelf}, camera {popup.quitCamera.activeSelf}");
}

GameObject Scene(){
	GameObject main = new GameObject();
	main.AddComponent<AdMobController>();
	QuitPopup popup = main.AddComponent<QuitPopup>();
	GameObject item = new GameObject();
	item.SetActive(false);
	popup.prefabItem = item.AddComponent<tk2dUILayout>();
	item.AddComponent<QuitGroup>();
	popup.autoScrollableArea = new GameObject().AddComponent<tk2dUIScrollableArea>();
	popup.autoScrollableArea.ContentLayoutContainer = new GameObject().AddComponent<tk2dUILayout>();
	popup.quitCamera = new GameObject();
	popup.uiLock = new GameObject();
	popup.uiLock.SetActive(false);
	// A command-line argument replaces linksUrl.
	if (args.Length > 0) popup.linksUrl = args[0];
	return main;
}
