/*
 * A component that holds one editable string, EditorText, and has no behaviour of its own.
 */
using UnityEngine;
public class PolygonGizmo : MonoBehaviour
{
    public string EditorText;
}
