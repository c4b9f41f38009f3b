/*
 * Each frame this pins the enemy fleet at a fixed x offset from the player's fleet and eases the
 * camera toward a view aimed from a point between them. OnGUI lays out a column of five card
 * buttons with a deck box beside it.
 */
using UnityEngine;

public class BattleArenaCamera : MonoBehaviour
{
    public Transform myFleet;
    public Transform theirFleet;
    public int battleRange = 150;
    public int a1 = 35;
    public int a2 = 40;
    public float s = 0.4f;

    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        // With battleRange 150 and myFleet at the origin, theirFleet sits at (150, 0, 0), so d
        // below is 150 and c is (50, 0, 0).
        theirFleet.position = myFleet.position + new Vector3(battleRange, 0);

        Vector3 c1 = myFleet.position;
        Vector3 c2 = theirFleet.position;

        Vector3 c = (c1 * 2 + c2) / 3;
        float d = (c1 - c2).magnitude;

        transform.position = c;
        transform.Translate(Vector3.back * d);


        // The rotation is saved before LookAt so the Slerp below turns only a Time.deltaTime
        // fraction of the gap each frame, which smooths the turn.
        Quaternion quat = transform.rotation;

        transform.position = c;
        transform.LookAt(theirFleet.position);
        transform.Rotate(Vector3.up, a1);
        transform.Rotate(Vector3.right, a2);

        transform.rotation = Quaternion.Slerp(quat, transform.rotation, Time.deltaTime);

        transform.position = c;
        // Translate works in local space, so this backs the camera along its new view direction by
        // d*s, which is 60 units with the defaults.
        transform.Translate(Vector3.back * d * s);

        transform.position = transform.position + new Vector3(0, 50, 0);
    }

    void OnGUI()
    {
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);

        int cardHeight = GameCore.originalHeight / 5;
        if (cardHeight > GameCore.originalWidth / 7)
        {
            cardHeight = GameCore.originalWidth / 7;
        }

        int cardWidth = cardHeight;
        int x = 0;
        int y = GameCore.originalHeight - cardHeight * 5;

        for (int i = 0; i < 5; i++)
        {
            GUI.Button(new Rect(x, y, cardWidth, cardHeight), "CARD " + i);
            y += cardHeight;
        }

        x += cardWidth;
        y = GameCore.originalHeight - cardHeight;

        GUI.Box(new Rect(x, y, cardWidth, cardHeight), "DECK");
    }
}
