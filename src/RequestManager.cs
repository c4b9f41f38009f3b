using UnityEngine;

/// <summary>
/// Guards requests that wait for the server: B is a button that does nothing while an answer is due.
/// </summary>
public class RequestManager
{
	public static bool waiting;

	public static bool B(Rect rect, string text)
	{
		if(waiting)
			GUI.color = Color.gray;
		bool pressed = GUI.Button(rect, text);
		GUI.color = Color.white;
		return pressed && !waiting;
	}
}
