/*
 * Shows floating combat text at a world position. Update counts down a four second timer and
 * drifts the label upward, and OnGUI draws a shadowed damage number or effect text that fades with
 * the timer.
 */
using UnityEngine;

public class DamageRenderer : MonoBehaviour
{
    public int damageDealt;
    public string effectText;
    float oy = 0;

    float time = 4;

    public DamageRenderer() { }

    void Update()
    {
        time -= Time.deltaTime;
        oy -= Time.deltaTime * 25;
    }

    void OnGUI()
    {
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
        GUI.skin = GameCore.inst.skin;

        string text = "-" + damageDealt;
        if (damageDealt > 0)
            GameCore.setFont(48);
        else
        {
            text = effectText;
            GameCore.setFont(24);
        }

        Vector3 screenPos = BattleArena.inst.cam.WorldToScreenPoint(transform.position);

        // Screen y counts from the bottom and GUI y from the top, so y is flipped before scaling
        // to the virtual size.
        float x = screenPos.x * GameCore.originalWidth / Screen.width;
        float y = (Screen.height - screenPos.y) * GameCore.originalHeight / Screen.height;

        float px = x - 200;
        if (px < 0) px = 0;
        if (px > GameCore.originalWidth - 400) px = GameCore.originalWidth - 400;

        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        // Alpha is 1 at the start and 0.5 when the timer reaches zero.
        GUI.color = new Color(0, 0, 0, time / 8 + 0.5f);
        GUI.Label(new Rect(px + 1, y - 40 + oy + 1, 400, 80), text);
        GUI.color = new Color(1, 1, 1, time / 8 + 0.5f);
        GUI.Label(new Rect(px, y - 40 + oy, 400, 80), text);
    }
}
