/*
 * Keeps the chat log as a newest-first list of at most 100 entries and draws it either as a
 * compact bar or as a scrolling page with an input row. Award and chat notices arrive through
 * static methods that add to the shared inst, while SendChat adds the player's own line and sends
 * an RPC. AddMessage and both render methods share atChatBase and lockToBase, so a new entry snaps
 * the page to its bottom only when the newest lines were in view.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatHandler : MonoBehaviour
{
	public static bool chatOpen;
	
	List<ChatMessage> messages;
	
	
	/// <summary>
	/// Seeds the log with one system entry holding Text.ClickToOpen, so the bar has text before any
	/// chat arrives.
	/// </summary>
	private ChatHandler()
	{
		messages = new List<ChatMessage>();
		
		ChatMessage cm = new ChatMessage();
		cm.type = ChatMessage.SYSTEM_MESSAGE;
		cm.message = Text.ClickToOpen;
		
		AddMessage(cm);
	}
	
	/// <summary>
	/// Built with new during static initialisation; GetAwardMessage and GetChatMessage add to this
	/// instance.
	/// </summary>
	public static ChatHandler inst = new ChatHandler();
	
	/// <summary>
	/// Builds an award notice from a packed name and a value string; ids 3 and 6, and any id whose
	/// value is formatted but fails to parse, add nothing.
	/// </summary>
	public static void GetAwardMessage(int awardId, string awardedName, string val)
	{
		ChatMessage ret = new ChatMessage();
		ret.type = ChatMessage.AWARD_MESSAGE;
		ret.senderName = GameCore.UnpackName(awardedName);
		
		string str = string.Empty;
		if(awardId == 0)
		{
			str = Text.ChatAwards[0].Replace("%p", ret.senderName).Replace("%1", GameCore.normaliseValue(long.Parse(val)));
		}
		if(awardId == 1)
		{
			str = Text.ChatAwards[1].Replace("%p", ret.senderName);
		}
		if(awardId == 2)
		{
			str = Text.ChatAwards[2].Replace("%p", ret.senderName).Replace("%1", GameCore.normaliseValue(long.Parse(val)));
		}
		if(awardId == 3)
		{
			Text.ChatAwards[3].Replace("%p", ret.senderName).Replace("%1", GameCore.normaliseValueLong(long.Parse(val)));
			return;
		}
		if(awardId == 4)
		{
			string name = ConfigurationClient.chassisDat[ int.Parse(val) ].chassisName;
			
			str = Text.ChatAwards[4].Replace("%p", ret.senderName).Replace("%1", name);
		}
		if(awardId == 5)
		{
			string name = ConfigurationClient.weaponDat[ int.Parse(val) ].weaponName;
			
			str = Text.ChatAwards[5].Replace("%p", ret.senderName).Replace("%1", name);
		}
		if(awardId == 6)
		{
			return;
		}

		// An id outside 0 to 6 matches no branch, so str stays empty and a blank award line is
		// added.
		ret.message = str; 
		
		inst.AddMessage(ret);
	}
	
	/// <summary>
	/// The rank is kept so ChatMessage.Render can draw rank stars in the 100-unit margin beside the
	/// line.
	/// </summary>
	public static void GetChatMessage(string sender, int rank, string message)
	{
		ChatMessage ret = new ChatMessage();
		ret.type = ChatMessage.OTHER_CHAT;
		ret.message = message;
		ret.senderName = GameCore.UnpackName(sender);
		ret.senderRank = rank;
		
		inst.AddMessage(ret);
	}
	
	public void SendChat(string message)
	{
		ChatMessage ret = new ChatMessage();
		ret.type = ChatMessage.MY_CHAT;
		ret.message = message;
		ret.senderName = UserPlayer.NAME;
		ret.senderRank = UserPlayer.SkillLevel;
		
		AddMessage(ret);
		
		GameCore.inst.networkView.RPC("ChatMessage", GameCore.inst.sendMode, currentMessage);
	}
	
	
	/// <summary>
	/// Inserting at index 0 keeps the newest first, and a 101st entry pushes the oldest to index
	/// 100, where the loop removes it. If the last draw showed the newest lines, lockToBase makes
	/// the next RenderChatPage scroll to the bottom.
	/// </summary>
	void AddMessage(ChatMessage cm)
	{
		messages.Insert(0, cm);
		
		while(messages.Count > 100)
		{
			messages.RemoveAt(100);
		}
		
		if(atChatBase)
		{
			lockToBase = true;
		}
	}
	
	bool atChatBase = false;
	bool lockToBase = false;
	
	/// <summary>
	/// Stacks messages upward from the bar's bottom edge using the y each Render returns, and stops
	/// once y reaches -20 or the list ends, so only the few visible lines are drawn.
	/// </summary>
	public void RenderRecentMessageBar(Rect rect)
	{
		GUI.color = Color.black;
		GUI.Box(rect, string.Empty, GUI.skin.customStyles[11]);
		GUI.color = Color.white;
		GameCore.setFont(10);
		
		GUI.BeginGroup(rect);
		
		float y = rect.height;
		int i = 0;
		
		while(y > -20 && i < messages.Count)
		{
			y = messages[i].Render(y, rect.width);
			i ++;
		}
		
		GUI.EndGroup();
		GUI.color = Color.white;
		
		if(Input.GetMouseButton(0))
		{
			if(rect.Contains( MousePos ))
			{
				chatOpen = true;
			}
		}
		
		// Setting atChatBase here means a message arriving while the bar is shown will open the
		// page at its bottom.
		atChatBase = true;
	}
	
	Vector2 chatScrollPosition;
	float chatHeight;
	
	bool writingMessage;
	string currentMessage = string.Empty;
	
	public void RenderChatPage(Rect rect)
	{
		GUI.color = Color.black;
		GUI.Box(rect, string.Empty, GUI.skin.customStyles[11]);
		GUI.color = Color.white;
		GameCore.setFont(20);
		
		if(chatHeight < rect.height)
		{
			chatHeight = rect.height;
		}
		
		Rect scrollRect = new Rect(0, 0, rect.width - 32, chatHeight);
		
		chatScrollPosition = GUI.BeginScrollView(rect, chatScrollPosition,
												scrollRect, false, true);
		
		// The bottom 50 units hold the chat button or the input row; messages stack above it.
		float y = chatHeight - 50;
		if(!writingMessage)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.color = Color.white;
			
			if(GUI.Button(new Rect(0, y, rect.width - 32, 50), Text.ClickToChat))
			{
				writingMessage = true;
				currentMessage = string.Empty;
				lockToBase = true;
			}
			
			GUI.color = Color.white;
		}
		else
		{
			GUI.color = Color.white;
			GameCore.setFont(35);
			
			if(Mathf.Sin(Time.realtimeSinceStartup * 5.0f) > 0)
			{
				GUI.Label(new Rect(0, y, 25, 30), ":");
			}
			
			GUIContent textCont = new GUIContent(currentMessage);
			// Once the typed text is wider than the field less a 16-unit margin, its first
			// character is dropped and the Send button is skipped that frame, so the text scrolls
			// instead of overflowing.
			if(GUI.skin.label.CalcSize(textCont).x >=  rect.width - 32 - 100 - 16)
			{
				currentMessage = currentMessage.Substring(1);
			}
			else if(GUI.Button(new Rect( rect.width - 32 - 100, y, 100, 50), Text.SendChat))
			{
				writingMessage = false;
				
				if(currentMessage.Length > 0)
				{
					SendChat(currentMessage);
				}
			}
			
			GUI.SetNextControlName("ChatInput");
			GUI.skin.textField.alignment = TextAnchor.MiddleLeft;
			currentMessage = GUI.TextField(new Rect(25, y, rect.width - 25 - 100 - 32, 50), currentMessage);
			GUI.FocusControl("ChatInput");
			GameCore.setFont(20);
		}
		
		foreach(ChatMessage c in messages)
		{
			y = c.Render(y, scrollRect.width);
		}

		
		GUI.EndScrollView(true);
		GUI.color = Color.white;
		
		// y ends at the top of the oldest line, so a negative y grows the content: chatHeight 400
		// with y -120 becomes 520 next frame. A positive y shrinks it, down to the rect.height
		// floor.
		chatHeight = chatHeight - y;
		
		Rect closeChatButton = new Rect(rect.x, rect.y, 100, 50);
		
		GUI.Button(closeChatButton, Text.CloseChat);
		
		atChatBase = chatScrollPosition.y >= (chatHeight - rect.height);
		
		if(lockToBase)
		{
			chatScrollPosition = new Vector2(0, 100000);
			lockToBase = false;
		}
		
		if(Input.GetMouseButton(0))
		{
			if(closeChatButton.Contains( MousePos ) )
			{
				chatOpen = false;
			}
		}
	}
	
	/// <summary>
	/// Mouse y counts up from the screen bottom, so after dividing by guiScaling.x it is flipped
	/// against originalHeight; with scale 2 and originalHeight 768, mouse (200, 100) gives (100,
	/// 718).
	/// </summary>
	static Vector2 MousePos
	{
		get
		{
			return new Vector2(Input.mousePosition.x / GameCore.guiScaling.x, GameCore.originalHeight - Input.mousePosition.y / GameCore.guiScaling.x);
		}
	}
}
