using UnityEngine;

/// <summary>
/// The popup shown when the player cannot pay: what is missing, the store and a close button.
/// While open is set, the screens ignore input.
/// </summary>
public class BuyPopup : MonoBehaviour
{
	public static bool open;

	public static string message;

	public static void Show(string text)
	{
		message = text;
		open = true;
	}

	void OnGUI()
	{
		if(message == null)
			return;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		GUI.skin = GameCore.inst.skin;
		GUI.depth = -2;
		GameCore.setFont(24);
		Rect box = new Rect(GameCore.originalWidth/2 - 250, GameCore.originalHeight/2 - 150, 500, 300);
		GUI.Box(box, string.Empty, GUI.skin.customStyles[3]);
		GUI.Label(new Rect(box.x + 20, box.y + 20, box.width - 40, 180), message);
		if(GUI.Button(new Rect(box.x + 20, box.y + 220, 200, 60), Text.shopWords[12]))
		{
			if(!StoreKit.Purchase(message))
				message = Text.PURCHASE_CANCELLED;
		}
		if(GUI.Button(new Rect(box.x + 280, box.y + 220, 200, 60), Text.shopWords[8]))
		{
			message = null;
			open = false;
		}
	}
}
