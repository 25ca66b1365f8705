/*
 * Passes the serialized transforms' positions to the pointer, so Drag and Click can be triggered
 * for testing over one second.
 */
using UnityEngine;

public class ClickANdDragTest : MonoBehaviour
{
    [SerializeField] private ArtificialPointer click;
    [SerializeField] private Transform startPosition;
    [SerializeField] private Transform endPosition;
    [SerializeField] private Transform position;

    public void Test()
    {
        click.Drag(startPosition.position, endPosition.position, 1f);
    }

    public void Click()
    {
        click.Click(position.position, 1f);
    }
}
