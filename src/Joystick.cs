/*
 * A horizontal-only on-screen stick. Pointer down and drag turn the touch point into an
 * InputDirection whose x lies in [-1, 1], with y and z always zero, and move the knob image to
 * match. Pointer up resets both the direction and the knob to zero.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class Joystick : MonoBehaviour , IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    public Vector3 InputDirection { set; get; }

    private Image bgImg;

    private Image joystickImg;

    void Start()
    {
        bgImg = GetComponent<Image>();
        // The knob is the Image on the first child, so that child must exist and carry an Image.
        joystickImg = transform.GetChild(0).GetComponent<Image>();
        InputDirection = Vector3.zero;
    }

    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos = Vector2.zero;

        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            // Dividing by the background size turns the local point into a fraction of the
            // background's width and height.
            pos.x = (pos.x / bgImg.rectTransform.sizeDelta.x);
            pos.y = (pos.y / bgImg.rectTransform.sizeDelta.y);

            // The fraction is mapped to -1..1 according to the pivot. With pivot x at 1, -0.25
            // gives -0.5+1 = 0.5. With any other pivot, 0.75 gives 1.5-1 = 0.5.
            float x = (bgImg.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;

            InputDirection = new Vector3(x, 0, 0);
            // The length is clamped to 1, so a touch beyond the edge still gives an x of exactly
            // ±1.
            InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;

            // The knob travels at most a quarter of the background width; its y offset uses z,
            // which is always 0 here.
            joystickImg.rectTransform.anchoredPosition = new Vector3(InputDirection.x *
               (bgImg.rectTransform.sizeDelta.x / 4), InputDirection.z *
               (bgImg.rectTransform.sizeDelta.y / 3));
        }
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        InputDirection = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
    }

}
