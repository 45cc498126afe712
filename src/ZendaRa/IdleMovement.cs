/*
 * A Movement that overrides every hook of the base, but each override either calls the base or
 * does nothing, so idling leaves the character untouched.
 */
using UnityEngine;
using ZendaRa;
namespace ZendaRa
{
    namespace StrategyGameKit
    {
        public class IdleMovement : Movement
        {
            public override void Reset()
            {
                // The base Reset is empty, so this call has no effect.
                base.Reset();
            }

            public override Movement Init(BaseCharacter character)
            {
                return base.Init(character);
            }
            

            public override void GainingControl()
            {
                
            }

            public override void LosingControl()
            {

            }

            public override void DoMove()
            {
                
            }
        }
    }

}
