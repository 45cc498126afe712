/*
 * UGUI touch button that turns pointer down and up events into a ButtonState. A press inside
 * bgImage gives DOWN, the first Update after it gives HELD, and release gives UP.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ZendaRa.StrategyGameKit
{
	public class TouchButtonUGUI :MonoBehaviour,ITouchButton, IPointerDownHandler, IPointerUpHandler
	{
		public Image bgImage;

		protected ButtonState buttonState;

		public virtual ButtonState ButtonState 
		{ 
			get{ return buttonState; } 
		}

		
		protected virtual void UpdateFingerState(PointerEventData ped)
		{
			int count=Input.touchCount;
			buttonState=ButtonState.NONE;
			Vector2 pos=Vector2.zero;
			// Starts from NONE, so a press outside the background rect leaves the button at NONE.
			if (RectTransformUtility.RectangleContainsScreenPoint(bgImage.rectTransform,  ped.position)) 		
			{				
				buttonState=ButtonState.DOWN;
			}
		}

		protected virtual void Released()
		{
		}

		bool gangGangDown;

		public virtual void OnPointerDown (PointerEventData ped)
		{
			UpdateFingerState (ped);

			gangGangDown = true;

		}

		public virtual void OnPointerUp (PointerEventData ped)
		{
			buttonState = ButtonState.UP;
			gangGangDown = false;
		}

		void Update()
        { 
			// The flag is cleared before the check below, so the first Update after OnPointerDown
			// already turns DOWN into HELD. UP is left unchanged until the next press.
			if (gangGangDown)
            {
				gangGangDown = false;
			}
			if (buttonState == ButtonState.DOWN && !gangGangDown) {
				buttonState = ButtonState.HELD;
			
			}
		}
	}
}
