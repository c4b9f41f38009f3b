/*
 * Holds renderer and transform references for a hex and has no logic.
 */
using UnityEngine;

public class HexScript : MonoBehaviour
{
    public Renderer[] hpArrows;
    public Renderer selectionRenderer;
    public Transform selectionTransform;

    public HexScript() { }
}
