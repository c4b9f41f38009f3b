using UnityEngine;

/// <summary>
/// Shared art and sounds: the chassis and weapon prefabs, card and icon textures, the ship colours
/// and the UI sounds.
/// </summary>
public class Gfx : MonoBehaviour
{
	public static Gfx inst;

	public Chassis[] chassies;
	public Weapon[] weapons;
	public Texture[] cardTextures;
	public Texture[] extraCardTex;
	public Texture[] pigs;
	public Texture weaponTex;
	public Texture healthBarsTex;
	public Texture updateTex;
	public Texture rankStar;

	public AudioSource audioSource;
	public AudioClip speedUp;
	public AudioClip speedDown;
	public AudioClip selectMenu;
	public AudioClip selectCard;
	public AudioClip selectHex;
	public AudioClip equipWeapon;
	public AudioClip unequipModule;

	/// <summary>
	/// Colours per ship slot, set by setColours and applied by Chassis.setShipColour.
	/// </summary>
	public Color[][] shipColours = new Color[1][];

	void Awake()
	{
		inst = this;
	}

	public void DrawPig(float x, float y, float w, float h, int image)
	{
		GUI.DrawTexture(new Rect(x, y, w, h), pigs[image]);
	}

	public void setColours(int ship, int primary, int secondary, int trim)
	{
		shipColours[ship] = new Color[] { getColor(primary), getColor(secondary), getColor(trim) };
	}

	public static Color getColor(int rgb)
	{
		return new Color(((rgb >> 16) & 0xFF)/255f, ((rgb >> 8) & 0xFF)/255f, (rgb & 0xFF)/255f);
	}

	/// <summary>
	/// One star per rank, at most five, each as wide as the row is high.
	/// </summary>
	public static void RenderRankStars(int rank, Rect r)
	{
		for(int i=0;i<rank && i<5;i++)
		{
			GUI.DrawTexture(new Rect(r.x + i*r.height, r.y, r.height, r.height), inst.rankStar);
		}
	}

	public string normaliseValue(long value)
	{
		return GameCore.normaliseValue(value);
	}

	public void SpeedUp() { audioSource.PlayOneShot(speedUp); }
	public void SpeedDown() { audioSource.PlayOneShot(speedDown); }
	public void SelectMenu() { audioSource.PlayOneShot(selectMenu); }
	public void SelectCard() { audioSource.PlayOneShot(selectCard); }
	public void SelectHex() { audioSource.PlayOneShot(selectHex); }
	public void EquipWeapon() { audioSource.PlayOneShot(equipWeapon); }
	public void UnequipModule() { audioSource.PlayOneShot(unequipModule); }
}
