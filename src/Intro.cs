/*
 * Runs a timed intro: Update counts delay down, and each time it reaches zero, mode advances one
 * step and sets that step's caption, button label and camera target, until step 14 sends a
 * StartNPCBattle RPC. Pressing the on-screen button zeroes delay, so the next step starts on the
 * following frame. lookPosition snaps the camera to a fixed pose, while scrollPosition makes it
 * drift toward one. Three scientist meshes are also cycled once per second.
 */
using UnityEngine;

public class Intro : MonoBehaviour 
{
	public GUISkin skin;
	
	public Camera cam;
	public Transform pigPosition;
	public Transform captainPosition;
	public Transform twillyPosition;
	public Transform snailPosition;
	public Transform externPosition;
	
	private Transform lookPosition;
	private Transform scrollPosition;
	/// <summary>
	/// Seconds left before the next step; the first step waits 5.
	/// </summary>
	float delay = 5.0f;
	public MeshRenderer[] scientistAnims;
	
	string text;
	string buttonText;
	
	/// <summary>
	/// Step counter. After step 14 it reads 15 and no branch matches, so the sequence stops and the
	/// RPC is sent once.
	/// </summary>
	int mode; 
	
	void Update()
	{
		delay -= Time.deltaTime;
		if(delay <= 0.0f)
		{
			if(mode == 0)
			{
				mode ++;
				delay = 1.0f;
				text = Text.introText[0];
				scrollPosition = externPosition;
			}
			else if(mode == 1)
			{
				mode ++;
				delay = 10.0f;
				buttonText = Text.introText[1];
			}
			else if(mode == 2)
			{
				mode ++;
				delay = 0.1f;
				
				text = null;
				buttonText = null;
			}
			else if(mode == 3)
			{
				// The 0.1-second steps clear the text and move the camera to the next scene pose.
				mode ++;
				delay = 0.1f;
				
				lookPosition = pigPosition;
				scrollPosition = null;
			}
			else if(mode == 4)
			{
				mode ++;
				delay = 10.0f;
				
				text = Text.introText[2];
				buttonText = Text.introText[3];	
			}
			else if(mode == 5)
			{
				mode ++;
				delay = 10.0f;
				
				text = Text.introText[4];
				buttonText = Text.introText[5];	
				scrollPosition = captainPosition;
			}
			else if(mode == 6)
			{
				mode ++;
				delay = 10.0f;
				
				text = Text.introText[6];
				buttonText = Text.introText[7];	
			}
			else if(mode == 7)
			{
				mode ++;
				delay = 0.1f;
				
				text = null;
				buttonText = null;				
				
				lookPosition = snailPosition;
				scrollPosition = null;
			}			
			else if(mode == 8)
			{
				mode ++;
				delay = 10.0f;
				
				text = Text.introText[8];
				buttonText = Text.introText[9];	
			}
			else if(mode == 9)
			{
				mode ++;
				delay = 10.0f;
				
				text = Text.introText[10];
				buttonText = Text.introText[11];	
			}
			else if(mode == 10)
			{
				mode ++;
				delay = 0.1f;
				
				text = null;
				buttonText = null;				
				lookPosition = externPosition;
			}
			else if(mode == 11)
			{
				mode ++;
				delay = 10.0f;
				
				text = Text.introText[12];
				buttonText = Text.introText[13];
			}	
			else if(mode == 12)
			{
				mode ++;
				delay = 10.0f;
				
				text = Text.introText[14];
				buttonText = Text.introText[15];
				lookPosition = pigPosition;
			}			
			
			else if(mode == 13)
			{
				mode ++;
				delay = 10.0f;
				
				text = Text.introText[16];
				buttonText = Text.introText[17];
				scrollPosition = twillyPosition;
			}			
			
			else if(mode == 14)
			{
				mode ++;
			
				GameCore.inst.networkView.RPC("StartNPCBattle", GameCore.inst.sendMode, 0);
			}
		}
		
		
		if(scrollPosition != null)
		{
			// The drift moves the camera itself from the pose it shows, so the scene's pose objects
			// keep their places.
			if(lookPosition != cam.transform)
			{
				lookPosition = cam.transform;
			}
			
			lookAt(scrollPosition, Time.deltaTime * 0.1f);
		}
		
		// While drifting, lookPosition is the camera itself, so this copy changes nothing; with a
		// fixed pose it snaps the camera every frame.
		if(lookPosition != null)
		{
			cam.transform.position = lookPosition.position;
			cam.transform.rotation = lookPosition.rotation;
		}
		// time is the fraction of the current second, and its quarters map to meshes 0, 1, 2 and
		// 1; for example, 0.6 gives index 2. scientistAnims needs at least three entries.
		float time = Time.timeSinceLevelLoad - (int)Time.timeSinceLevelLoad;
		int animIndex = 0; 
		if(time > 0.25f)
		{
			animIndex = 1;
		}
		if(time > 0.5f)
		{
			animIndex = 2;
		}
		if(time > 0.75f)
		{
			animIndex = 1;
		}
		
		for(int i = 0; i < 3; i ++)
		{
			scientistAnims[i].enabled = (animIndex == i);
		}
	}
	
	void lookAt(Transform look, float delta)
	{
		// lookPosition is the camera's own transform here, so only the camera moves toward the
		// scroll target.
		lookPosition.position = Vector3.Slerp(lookPosition.position, look.position, delta);
		lookPosition.rotation = Quaternion.Slerp(lookPosition.rotation, look.rotation, delta);
	}
	
	void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		GUI.skin = skin;
		GameCore.setFont(24);
		if(text != null)
		{
			GUI.Box(new Rect(32, 32, GameCore.originalWidth - 64, 96), string.Empty, skin.customStyles[3]);
			GUI.Label(new Rect(32, 32, GameCore.originalWidth - 64, 96), text);
		}
		
		
		if(buttonText != null)
		{
			// Shown only while the step sets buttonText, 32 units in from the bottom-right corner.
			if(GUI.Button(new Rect(GameCore.originalWidth - 300 - 32, GameCore.originalHeight - 75 - 32, 300, 75), buttonText))
			{
				delay = 0.0f;
			}
		}
		
		
	}
}
