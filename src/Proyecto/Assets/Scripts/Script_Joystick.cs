/*
 * Turns presses and drags on a UI area into a direction vector no longer than 1 and stores it in
 * InputDirection, with the screen's vertical axis mapped to Z. It also moves the knob image to
 * match, and releasing the pointer resets both to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Script_Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    public Image Joystick;
    public Image Joystick_Space;
    public Vector3 InputDirection { set; get; }

    void Start()
    {
        InputDirection = Vector3.zero;
    }


    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(Joystick_Space.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            pos.x = (pos.x / Joystick_Space.rectTransform.sizeDelta.x);
            pos.y = (pos.y / Joystick_Space.rectTransform.sizeDelta.y);

            // Maps the size-normalized local position to the range -1 to 1; with pivot 0, a pos.x
            // of 0.75 gives 0.5, and with pivot 1, a pos.x of -0.25 also gives 0.5.
            float x = (Joystick_Space.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;
            float y = (Joystick_Space.rectTransform.pivot.y == 1) ? pos.y * 2 + 1 : pos.y * 2 - 1;

            InputDirection = new Vector3(x, 0, y);
            InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;

            // At full deflection the knob moves a third of the area's size along each axis.
            Joystick.rectTransform.anchoredPosition =
            new Vector3(InputDirection.x * (Joystick_Space.rectTransform.sizeDelta.x / 3), InputDirection.z * (Joystick_Space.rectTransform.sizeDelta.y /3));
            


        }

    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        InputDirection = Vector3.zero;
        Joystick.rectTransform.anchoredPosition = Vector3.zero;
    }
   




}
