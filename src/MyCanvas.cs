/*
 * Toggles a direct child of the canvas by exact name; Start must cache the Canvas first, else
 * calls fail.
 */
using UnityEngine;

public class MyCanvas : MonoBehaviour {
	static Canvas _canvas;
	
	// Use this for initialization
	void Start () {
		_canvas = GetComponent<Canvas>();
	}
	
	public static void SetActive(string name, bool b)
	{
		foreach(Transform t in _canvas.transform)
		{
			if(t.name==name)
			{
				t.gameObject.SetActive(b);
				return;
			}
		}
		Debug.LogWarning("Not found objname:"+name);
	}
}
