/*
 * Holds one chat log entry and draws it as a wrapped label whose bottom edge is the y passed in,
 * returning the label's top so callers can stack entries upward. The type chooses colour,
 * alignment and text, and the two chat types get a 100-unit left margin holding rank stars.
 */
using UnityEngine;

public class ChatMessage
{
	public const int MY_CHAT = 0;
	public const int OTHER_CHAT = 1;
	public const int AWARD_MESSAGE = 2;
	public const int SYSTEM_MESSAGE = 3;
	

	public int type;
	public string message;
	public string senderName;
	
	public long messageTime;
	
	public int senderRank;
	
	public ChatMessage()
	{
		messageTime = GameCore.TimeNowCLIENT;
	}
	
	/// <summary>
	/// Sets GUI.color and label alignment as a side effect, so Render calls it before measuring; an
	/// unknown type gives empty text.
	/// </summary>
	string GetText()
	{
		if(type == MY_CHAT)
		{
			GUI.color = new Color(0.8f, 0.8f, 0.5f);
			
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			return this.senderName + ": " + this.message;
		}
		else if(type == OTHER_CHAT)
		{
			GUI.color = new Color(0.8f, 0.5f, 0.5f);
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;

			return this.senderName + ": " + this.message;
		}
		else if(type == AWARD_MESSAGE)
		{
			GUI.color = new Color(0.8f, 0.8f, 0.8f);
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			return message;
		}
		else if(type == SYSTEM_MESSAGE)
		{
			GUI.color = Color.gray;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			return message;
		}
		
		return string.Empty;
	}
	
	
	public float Render(float y, float w)
	{
		float x = 0;
		string text = GetText();
		
		GUIContent cont = new GUIContent(text);
		if(type != AWARD_MESSAGE)
		{
			x += 100;
			w -= 100;
		}
		
		float height = GUI.skin.label.CalcHeight(cont, w);
		y -= height;
		
		GUI.Label(new Rect(x, y, w, height), cont);
		
		if(type == MY_CHAT || type == OTHER_CHAT)
		{
			// Colour is reset to white because GetText left it tinted for the label.
			GUI.color = Color.white;
			float lineHeight = GUI.skin.label.CalcHeight( new GUIContent("X"), 100);
			Gfx.RenderRankStars(senderRank, new Rect(0, y, 100, lineHeight));
		}
		
		return y;
	}
}
