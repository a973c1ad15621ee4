// Stand-in for 2D Toolkit's UI layout (tk2d): only the members QuitPopup calls.
using System.Collections.Generic;
using UnityEngine;

public class tk2dUILayout : MonoBehaviour {
	public List<tk2dUILayoutItem> layoutItems = new List<tk2dUILayoutItem>();
	public int ItemCount {
		get { return layoutItems.Count; }
	}
	public void AddLayoutAtIndex(tk2dUILayout layout, tk2dUILayoutItem item, int index){
		layoutItems.Insert(index, item);
		layout.transform.parent = transform;
	}
}

public class tk2dUILayoutItem {
	public static tk2dUILayoutItem FixedSizeLayoutItem(){
		return new tk2dUILayoutItem();
	}
}

public class tk2dUIScrollableArea : MonoBehaviour {
	public tk2dUILayout ContentLayoutContainer;
}
