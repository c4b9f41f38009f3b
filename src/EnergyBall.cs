/*
 * A GUI icon that, once its delay runs out, closes 10% of the remaining gap to destination on each
 * Move call; Move returns true within 16 units.
 */
using UnityEngine;

public class EnergyBall
{
    public Vector2 position;
    public float delay;
    public Vector2 destination;

    public EnergyBall()
    {
        
    }

    public bool Move()
    {
        delay -= Time.deltaTime;

        if (delay <= 0)
        {
            position = position * 0.9f + destination * 0.1f;
        }
        return (position - destination).magnitude < 16;
    }

    public void Draw()
    {
        GUI.DrawTexture(new Rect(position.x - 24, position.y - 24, 48, 48), GameCore.inst.mainIcons[28]);
    }
}
