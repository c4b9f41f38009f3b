using UnityEngine;

/// <summary>
/// The tutorial prompt. Screens set it every frame for the state they handle; clearTutorial moves
/// to the next state. A tap-to-continue prompt advances on any tap.
/// </summary>
public class TutorialRenderer : MonoBehaviour
{
	public static int tutorialState;

	static string text;
	static int column;
	static int row;
	static bool tapToContinue;

	public static void setTutorial(int x, int y, string prompt)
	{
		setTutorial(x, y, prompt, false);
	}

	/// <summary>
	/// x is the column (of 14) the prompt points at, y puts it at the top (0) or bottom (1).
	/// </summary>
	public static void setTutorial(int x, int y, string prompt, bool tap)
	{
		column = x;
		row = y;
		text = prompt;
		tapToContinue = tap;
	}

	public static void clearTutorial()
	{
		tutorialState++;
		text = null;
	}

	void OnGUI()
	{
		if(text == null)
			return;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		GUI.skin = GameCore.inst.skin;
		GUI.depth = -1;
		GameCore.setFont(20);
		float x = column * GameCore.originalWidth / 14f - 200;
		if(x < 0)
			x = 0;
		if(x > GameCore.originalWidth - 400)
			x = GameCore.originalWidth - 400;
		float y = row == 0 ? 80 : GameCore.originalHeight - 230;
		GUI.Box(new Rect(x, y, 400, 150), text, GUI.skin.customStyles[3]);
		if(tapToContinue && Input.GetMouseButtonDown(0))
			clearTutorial();
		else
			text = null;
	}
}
