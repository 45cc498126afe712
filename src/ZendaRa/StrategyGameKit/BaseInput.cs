/*
 * Input component that holds axis values and the state of eight buttons, each with its own event.
 * Setting a button to DOWN marks it, and LateUpdate resets every marked button to NONE at the end
 * of that frame, so DOWN is visible for one frame only. Values arrive through the virtual setters,
 * and every event is raised with null arguments.
 */
using System;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
	/// <summary>
	/// This class never fills one in: every event here passes null.
	/// </summary>
	public class InputEventArgs : EventArgs
	{
		public ButtonState ButtonState;
		public InputEventArgs()
		{

		}
	}

	public class BaseInput:MonoBehaviour
	{
		protected float horizontalAxis;
		public virtual float HorizontalAxis
		{
			get
			{
				return horizontalAxis;
			}
			// Stores the value first, then notifies, so handlers that read HorizontalAxis see the
			// new value.
			set
			{
				horizontalAxis=value;
				if(OnHorizontalAxis!=null)
					OnHorizontalAxis(this,null);
			}
		}

        /// <summary>
        /// Auto-properties: unlike HorizontalAxis and Axis, setting these raises no event.
        /// </summary>
        public virtual int HorizontalAxisDigital
        { get; set; }

        public virtual ButtonState HorizontalAxisState
        { get; set; }

        //垂直轴
        public virtual float VerticalAxis
        { get; set; }

        public virtual int VerticalAxisDigital
        { get; set; }

        public virtual ButtonState VerticalAxisState
        { get; set; }

		public event EventHandlerEx<InputEventArgs> OnHorizontalAxis;

		protected Vector2 axis;
		public virtual Vector2 Axis 
        { 
			get 
            { 
				return axis; 
			} 
			set
			{ 
				axis=value;
				// Same store-then-notify order as HorizontalAxis.
				if(OnAxis!=null)
					OnAxis(this,null);
			}
		}

        public virtual ButtonState AxisState
        { get; set; }

		public event EventHandlerEx<InputEventArgs> OnAxis;

		protected ButtonState jumpButton;
		/// <summary>
		/// Set by the setter on DOWN and cleared in LateUpdate; it marks the button for reset at
		/// frame end.
		/// </summary>
		private bool jumpButtonDown;
		public virtual ButtonState JumpButton
		{
			get	
			{	
				return jumpButton;
			}
			// Handlers run before the new value is stored, so reading JumpButton inside
			// OnJumpButton still returns the previous state. Only DOWN sets the reset flag. A
			// later set to HELD in the same frame leaves the flag set, and LateUpdate still turns
			// the button to NONE.
			set
			{
				if (value == ButtonState.DOWN)
				{
					jumpButtonDown = true;
				}
				if(OnJumpButton!=null)
					OnJumpButton(this,null);
				jumpButton=value;
			}
		}

		public event EventHandlerEx<InputEventArgs> OnJumpButton;

		protected ButtonState rollButton;
		private bool rollButtonDown;
        /// <summary>
        /// Same pattern as JumpButton; every button below repeats it with its own flag and event.
        /// </summary>
        public virtual ButtonState RollButton
        {
            get
            {
                return rollButton;
            }
            set
            {
                if (value == ButtonState.DOWN)
                {
                    rollButtonDown = true;
                }
                if (OnRollButton != null)
                    OnRollButton(this, null);
                rollButton = value;
            }
        }

        public event EventHandlerEx<InputEventArgs> OnRollButton;

		protected ButtonState actionButton;
		private bool actionButtonDown;
		public virtual ButtonState ActionButton
		{
			get	
			{	
				return actionButton;
			}
			set
			{
				if (value == ButtonState.DOWN)
				{
					actionButtonDown = true;
				}
				if(OnActionButton!=null)
					OnActionButton(this,null);
				actionButton=value;
			}
		}

		public event EventHandlerEx<InputEventArgs> OnActionButton;

		protected ButtonState skill1Button;
		private bool skillButton1Down;
		public virtual ButtonState Skill1Button
		{
			get	
			{	
				return skill1Button;
			}
			set
			{
				if (value == ButtonState.DOWN)
				{
					skillButton1Down = true;
				}
				if(OnSkill1Button!=null)
					OnSkill1Button(this,null);
				skill1Button=value;
			}
		}

		public event EventHandlerEx<InputEventArgs> OnSkill1Button;

		protected ButtonState skill2Button;
		private bool skillButton2Down;
		public virtual ButtonState Skill2Button
		{
			get	
			{	
				return skill2Button;
			}
			set
			{
				if (value == ButtonState.DOWN)
				{
					skillButton2Down = true;
				}
				if(OnSkill2Button!=null)
					OnSkill2Button(this,null);
				skill2Button=value;
			}
		}

		public event EventHandlerEx<InputEventArgs> OnSkill2Button;

		protected ButtonState skill3Button;
		private bool skillButton3Down;
		public virtual ButtonState Skill3Button
		{
			get	
			{	
				return skill3Button;
			}
			set
			{
				if (value == ButtonState.DOWN)
				{
					skillButton3Down = true;
				}
				if(OnSkill3Button!=null)
					OnSkill3Button(this,null);
				skill3Button=value;
			}
		}

		public event EventHandlerEx<InputEventArgs> OnSkill3Button;

        protected ButtonState switchGunButton;
        private bool switchGunButtonDown;
        public virtual ButtonState SwitchGunButton
        {
            get
            {
                return switchGunButton;
            }
            set
            {
                if (value == ButtonState.DOWN)
                {
                    switchGunButtonDown = true;
                }
                if (OnSwitchGunButton != null)
                    OnSwitchGunButton(this, null);
                switchGunButton = value;
            }
        }

        public event EventHandlerEx<InputEventArgs> OnSwitchGunButton;

        protected ButtonState addAmmoButton;
        private bool addAmmoButtonDown;
        public virtual ButtonState AddAmmoButton
        {
            get
            {
                return addAmmoButton;
            }
            set
            {
                if (value == ButtonState.DOWN)
                {
                    addAmmoButtonDown = true;
                }
                if (OnAddAmmoButton != null)
                    OnAddAmmoButton(this, null);
                addAmmoButton = value;
            }
        }

        public event EventHandlerEx<InputEventArgs> OnAddAmmoButton;
       
      
        /// <summary>
        /// Runs after every Update, so a DOWN set during the frame can be read by Update code
        /// before it is cleared. Writes go to the backing fields, not the setters, so the reset to
        /// NONE raises no event. A button set to HELD or UP without a prior DOWN keeps that state.
        /// </summary>
        void LateUpdate()
        {
            //Actionbutton
            if (actionButtonDown)
            {
                actionButtonDown = false;
                actionButton = ButtonState.NONE;
            }

            //rollbutton
            if (rollButtonDown)
            {
                rollButtonDown = false;
                rollButton = ButtonState.NONE;
            }

            //Skillbutton1
            if (skillButton1Down)
            {
                skillButton1Down = false;
                skill1Button = ButtonState.NONE;
            }

            //Skillbutton2
            if (skillButton2Down)
            {
                skillButton2Down = false;
                skill2Button = ButtonState.NONE;
            }

            //Skillbutton3
            if (skillButton3Down)
            {
                skillButton3Down = false;
                skill3Button = ButtonState.NONE;
            }

            //jumpbutton
            if (jumpButtonDown)
            {
                jumpButtonDown = false;
                jumpButton = ButtonState.NONE;
            }

            //switchgun
            if (switchGunButtonDown)
            {
                switchGunButtonDown = false;
                switchGunButton = ButtonState.NONE;
            }

            //add ammo
            if (addAmmoButtonDown)
            {
                addAmmoButtonDown = false;
                addAmmoButton = ButtonState.NONE;
            }
        }
	}

}
