using UnityEngine;

/// <summary>
/// A scroll view moved by dragging: scrollViewRect is where it sits on screen, viewRect the size of
/// its content. Taps count only while it is not being dragged.
/// </summary>
public class TouchArea
{
	public Rect scrollViewRect;
	public Rect viewRect;
	public Vector2 scrollPosition;

	bool pressed;
	bool dragging;
	Vector2 pressPoint;
	Vector2 lastMouse;
	Vector2 velocity;

	public void setViewRect(Rect rect)
	{
		viewRect = rect;
	}

	/// <summary>
	/// Begins the scroll view; false while a drag is moving it, so buttons inside ignore the touch.
	/// </summary>
	public bool start()
	{
		scrollPosition = GUI.BeginScrollView(scrollViewRect, scrollPosition, viewRect, false, false);
		return !dragging;
	}

	public void end()
	{
		GUI.EndScrollView(true);
	}

	/// <summary>
	/// Follows a drag that began inside the view; after release the view glides and slows down.
	/// </summary>
	public void updateScroll(float dt)
	{
		Vector2 mouse = new Vector2(Input.mousePosition.x / GameCore.guiScaling.x, GameCore.originalHeight - Input.mousePosition.y / GameCore.guiScaling.y);
		if(Input.GetMouseButtonDown(0))
		{
			pressed = scrollViewRect.Contains(mouse);
			dragging = false;
			pressPoint = mouse;
			velocity = new Vector2(0, 0);
		}
		else if(pressed && Input.GetMouseButton(0))
		{
			Vector2 delta = mouse - lastMouse;
			if((mouse - pressPoint).magnitude > 10)
				dragging = true;
			scrollPosition = scrollPosition - delta;
			velocity = delta * (-1f / dt);
		}
		else
		{
			pressed = false;
			dragging = false;
			scrollPosition = scrollPosition + velocity * dt;
			velocity = velocity * 0.9f;
			if(velocity.magnitude < 1)
				velocity = new Vector2(0, 0);
		}
		lastMouse = mouse;
	}
}
