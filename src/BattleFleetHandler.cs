/*
 * Spawns ship models for battle cards under a parent transform. Each AddShipsFromCard overload
 * reads a card's fleetLayout as a count followed by triples of design index, x and z. It then
 * instantiates the chassis prefab chosen by field 0 of a design string, loads the design onto it
 * and places it relative to the parent. The public overloads differ mainly in where design strings
 * come from. AddStation builds a station body and adds escort cards chosen by fighter power, and
 * one shared instance is created lazily through inst.
 */
using System;
using UnityEngine;

public class BattleFleetHandler
{
    private static BattleFleetHandler instance;

    public BattleFleetHandler()
    {
        
    }

    public static BattleFleetHandler inst
    {
        get
        {
            if (instance == null)
            {
                instance = new BattleFleetHandler();
            }

            return instance;
        }
    }

    public void AddShipsFromCard(Transform centre, FleetComponentClient cardComponent, string design)
    {
        string[] ships = cardComponent.fleetLayout.Split(',');

        // Random.Range with int arguments returns -25 to 24, and this one value per card lifts or
        // lowers all of the card's ships together.
        float offset = UnityEngine.Random.Range(-25, 25);

        // The loop runs once per ship: with a count of 3, i takes the values 1, 4 and 7.
        for (int i = 1; i < int.Parse(ships[0]) * 3; i += 3)
        {
            // This overload uses the given design for every ship and ignores the design index in
            // each triple.
            int index = int.Parse(design.Split(',')[0]);

            GameObject chassis = (GameObject)GameObject.Instantiate(Gfx.inst.chassies[index].gameObject, centre.position, centre.rotation);
            chassis.transform.parent = centre;
            Chassis c = chassis.GetComponent<Chassis>();

            c.loadFromBits(design.Split(','));

            float x = float.Parse(ships[i + 1]);
            // Translate uses the chassis's local axes, which copy centre's rotation, and y drops
            // each ship by twice its footprint.
            float y = -c.footPrint * 2;
            float z = float.Parse(ships[i + 2]);

            chassis.transform.Translate(new Vector3(x, y, z));
            chassis.transform.position += Vector3.up * offset;
        }
    }

    public void AddShipsFromCard(Transform centre, FleetComponentClient cardComponent, TargetDataClient player)
    {
        string[] ships = cardComponent.fleetLayout.Split(',');
        float offset = UnityEngine.Random.Range(-25, 25);

        for (int i = 1; i < int.Parse(ships[0]) * 3; i += 3)
        {
            // Here the triple's first value indexes the target's ship designs.
            int designIndex = int.Parse(ships[i]);
            int index = int.Parse(player.shipDesigns[designIndex].Split(',')[0]);

            GameObject chassis = (GameObject)GameObject.Instantiate(Gfx.inst.chassies[index].gameObject, centre.position, centre.rotation);
            chassis.transform.parent = centre;
            Chassis c = chassis.GetComponent<Chassis>();

            c.loadFromBits(player.shipDesigns[designIndex].Split(','));

            float x = float.Parse(ships[i + 1]);
            float y = -c.footPrint * 2;
            float z = float.Parse(ships[i + 2]);

            chassis.transform.Translate(new Vector3(x, y, z));
            chassis.transform.position += Vector3.up * offset;
        }
    }

    public void AddStation(Transform centre, FleetComponentClient cardComponent, TargetDataClient enemy)
    {
        // Chassis prefab 16 serves as the station body.
        int index = 16;

        GameObject chassis = (GameObject)GameObject.Instantiate(Gfx.inst.chassies[index].gameObject, centre.position, centre.rotation);
        chassis.transform.parent = centre;
        Chassis chassisComponent = chassis.GetComponent<Chassis>();

        StationDesign.SetupSpaceStation(chassisComponent, enemy.stationTurretPower, enemy.stationGunPower, enemy.stationFighterPower, enemy.stationMissilePower, enemy.stationArmourPower);

        // Escort cards follow fighter power: 1 gives card 17, 2 gives 19, 3 gives 19 and 40, and 4
        // or more gives 40 and 21.
        if (enemy.stationFighterPower == 1)
        {
            AddShipsFromCard(centre, FleetComponentClient.getComponent(17), enemy);
        }

        if (enemy.stationFighterPower == 2)
        {
            AddShipsFromCard(centre, FleetComponentClient.getComponent(19), enemy);
        }

        if (enemy.stationFighterPower == 3)
        {
            AddShipsFromCard(centre, FleetComponentClient.getComponent(19), enemy);
        }

        if (enemy.stationFighterPower >= 3)
        {
            AddShipsFromCard(centre, FleetComponentClient.getComponent(40), enemy);
        }

        if (enemy.stationFighterPower >= 4)
        {
            AddShipsFromCard(centre, FleetComponentClient.getComponent(21), enemy);
        }
    }

    public void AddShipsFromCard(Transform centre, FleetComponentClient cardComponent, BattlePlayerClient player)
    {
        string[] ships = cardComponent.fleetLayout.Split(',');
        float offset = UnityEngine.Random.Range(-25, 25);

        for (int i = 1; i < int.Parse(ships[0]) * 3; i += 3)
        {
            int designIndex = int.Parse(ships[i]);
            // Placement matches the TargetDataClient overload, with designs taken from the battle
            // player.
            int index = int.Parse(player.designs[designIndex].Split(',')[0]);

            GameObject chassis = (GameObject)GameObject.Instantiate(Gfx.inst.chassies[index].gameObject, centre.position, centre.rotation);
            chassis.transform.parent = centre;
            Chassis c = chassis.GetComponent<Chassis>();

            c.loadFromBits(player.designs[designIndex].Split(','));

            float x = float.Parse(ships[i + 1]);
            float y = -c.footPrint * 2;
            float z = float.Parse(ships[i + 2]);

            chassis.transform.Translate(new Vector3(x, y, z));
            chassis.transform.position += Vector3.up * offset;
        }
    }

    /// <summary>
    /// Here the layout value is the chassis prefab index itself, every Slot child is destroyed so
    /// the hull carries no fittings, and no random height offset is applied.
    /// </summary>
    void AddShipsFromCard(Transform centre, FleetComponentClient cardComponent)
    {
        string[] ships = cardComponent.fleetLayout.Split(',');

        for (int i = 1; i < int.Parse(ships[0]) * 3; i += 3)
        {
            int index = int.Parse(ships[i]);

            GameObject chassis = (GameObject)GameObject.Instantiate(Gfx.inst.chassies[index].gameObject, centre.position, centre.rotation);
            chassis.transform.parent = centre;
            Chassis c = chassis.GetComponent<Chassis>();

            foreach (Slot s in c.GetComponentsInChildren<Slot>()) {
                GameObject.DestroyImmediate(s.gameObject);
            }

            float x = float.Parse(ships[i + 1]);
            float y = -c.footPrint * 2;
            float z = float.Parse(ships[i + 2]);

            chassis.transform.Translate(new Vector3(x, y, z));
        }
    }
}
