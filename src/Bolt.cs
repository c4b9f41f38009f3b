using UnityEngine;

/// <summary>
/// A shot; MoveForwards on the same object flies it. shielded holds the shield-hit effect of
/// bolts that shields deflect (null for the others). It is removed after its lifetime.
/// </summary>
public class Bolt : MonoBehaviour
{
	public Object shielded;
	public float lifetime = 2;

	void Update()
	{
		lifetime -= Time.deltaTime;
		if(lifetime <= 0)
			Destroy(gameObject);
	}
}
