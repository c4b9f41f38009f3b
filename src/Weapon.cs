using UnityEngine;

/// <summary>
/// A weapon prefab; fitted copies fire their bolt every fireRate seconds.
/// </summary>
public class Weapon : MonoBehaviour
{
	public int id;
	public int levelRequired;
	public string prefix;
	public string weaponName;
	public int size;
	public int ammo;
	public bool defencive;
	public float fireRate = 1;
	public Bolt bolt;

	float reload;

	public void fireWeapons()
	{
		reload -= Time.deltaTime;
		if(reload > 0 || bolt == null)
			return;
		reload = fireRate;
		Instantiate(bolt.gameObject, transform.position, transform.rotation);
	}
}
