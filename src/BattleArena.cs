using UnityEngine;

/// <summary>
/// The battle scene: shows the boost popup until the player enters the battle, then places both
/// fleets and lets BattleArenaCamera frame them. The battle's own rules are not part of it.
/// </summary>
public class BattleArena : MonoBehaviour
{
	public static BattleArena inst;
	public static TargetDataClient opponent;

	public Camera cam;
	public Transform myFleet;
	public Transform theirFleet;
	public BattleArenaCamera arenaCamera;

	bool placed;

	void Awake()
	{
		inst = this;
		BattleBoostPopup.Clear();
	}

	void Update()
	{
		if(!placed && BattleBoostPopup.EnterBattle)
		{
			placed = true;
			PlaceFleets();
			arenaCamera.enabled = true;
		}
	}

	void OnGUI()
	{
		if(BattleBoostPopup.EnterBattle)
			return;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		GUI.skin = GameCore.inst.skin;
		BattleBoostPopup.Render();
	}

	/// <summary>
	/// Our fleet's cards with our designs and one ready mercenary's card with its design; the
	/// opponent's cards with its designs and its station with escorts.
	/// </summary>
	void PlaceFleets()
	{
		BattlePlayerClient me = new BattlePlayerClient();
		me.designs = UserPlayer.ChassisDesigns;
		string[] cards = UserPlayer.FLEET.Split(',');
		for(int i=1;i<cards.Length;i++)
		{
			int card = int.Parse(cards[i]);
			for(int copy=0;copy<=((card/8)&3);copy++)
				BattleFleetHandler.inst.AddShipsFromCard(myFleet, FleetComponentClient.getComponent(card/32), me);
		}
		foreach(MercDataClient merc in UserPlayer.MERCENARIES)
		{
			if(merc.lastTimeUsed <= GameCore.TimeNowCLIENT)
			{
				BattleFleetHandler.inst.AddShipsFromCard(myFleet, FleetComponentClient.getComponent(merc.mercCard), merc.mercShipDesign);
				break;
			}
		}
		foreach(int card in opponent.fleet)
		{
			for(int copy=0;copy<=((card/8)&3);copy++)
				BattleFleetHandler.inst.AddShipsFromCard(theirFleet, FleetComponentClient.getComponent(card/32), opponent);
		}
		if(opponent.stationTurretPower + opponent.stationGunPower + opponent.stationFighterPower + opponent.stationMissilePower + opponent.stationArmourPower > 0)
			BattleFleetHandler.inst.AddStation(theirFleet, FleetComponentClient.getComponent(0), opponent);
	}
}
