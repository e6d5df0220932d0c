using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen stick: a drag moves the stick from its centre, within radius.
/// </summary>
public class EasyJoystick : MonoBehaviour, IDragHandler
{
    public RectTransform stick;
    public float radius = 50;

    Vector2 centre;

    void Awake()
    {
        centre = stick.anchoredPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        stick.anchoredPosition = centre + Vector2.ClampMagnitude(stick.anchoredPosition - centre + eventData.delta, radius);
    }

    /// <summary>
    /// The stick's offset from its centre over the radius; zero once the stick is put back.
    /// </summary>
    public Vector2 MoveInput()
    {
        return (stick.anchoredPosition - centre) / radius;
    }
}
