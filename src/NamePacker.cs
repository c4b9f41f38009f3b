/*
 * Tests name packing on screen: each GUI pass packs the edited text with GameCore.PackName, shows
 * the packed string and its length, then unpacks it again so the round trip can be compared with
 * the input.
 */
using UnityEngine;

public class NamePacker : MonoBehaviour 
{
	
	public Font font;
	
	string fullName;
	
	void Start()
	{
		fullName = TextCNY.LEGENDARY + "????????????????????????H";
	}
	
	void Update()
	{
		
	}
	
	void OnGUI()
	{
		GUI.skin.textField.font = font;
		GUI.skin.label.font = font;
		fullName = GUI.TextField(new Rect(0, 0, 400, 50), fullName);
		
		string packedName = PackName(fullName);
		
		GUI.Label(new Rect(0, 75, 400, 50), packedName);
		
		GUI.Label(new Rect(0, 100, 400, 50), packedName.Length.ToString());
		
		string unpackedName = UnpackName(packedName);
		
		GUI.Label(new Rect(0, 150, 400, 50), unpackedName);
	}
	
	string PackName(string name)
	{
		return GameCore.PackName(name);
	}
	
	string UnpackName(string name)
	{
		return GameCore.UnpackName(name);
	}
}
