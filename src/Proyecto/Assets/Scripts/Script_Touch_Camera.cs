/*
 * Tracks one finger dragging on a canvas. Pressing sets Dedo_Pulsado and records the start point,
 * dragging stores the offset from that point divided by 4 in Posicion_Dedo, and releasing clears
 * both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Script_Touch_Camera : MonoBehaviour,IDragHandler,IPointerDownHandler,IPointerUpHandler
{
    public Vector2 Posicion_Dedo = new Vector2(0,0);
	public bool Dedo_Pulsado;
	public RectTransform Canvas_Var;
	public Vector2 Inputa0;
	void Start()
	{
		
	}

	void Update()
	{
		
	}

	public virtual void OnDrag(PointerEventData ped)
	{
		Vector2 pos = Vector2.zero;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(Canvas_Var, ped.position, ped.pressEventCamera, out pos))
		{
			pos -= Inputa0;
    
			// For example, a press at (100,40) dragged to (180,20) gives an offset of (80,-20) and
			// so stores (20,-5).
			Posicion_Dedo = new Vector2(pos.x/4,pos.y/4);
		}
	}

	public virtual void OnPointerDown(PointerEventData ped)
	{
		Dedo_Pulsado = true;
		Vector2 pos = Vector2.zero;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(Canvas_Var, ped.position, ped.pressEventCamera, out pos))
		{
    
			Inputa0 = pos;
			// Clears the previous offset so that each new press starts from zero.
			Posicion_Dedo = new Vector2(0,0);
		}
	}

	public virtual void OnPointerUp(PointerEventData ped)
	{
		Dedo_Pulsado = false;
		Posicion_Dedo = new Vector2(0,0);
	}













}
