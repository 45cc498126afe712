/*
 * A Movement whose overrides are all empty or pass straight to the base, so taking, keeping or
 * giving up control changes nothing. Init just records the character and returns this component.
 */
using UnityEngine;
using ZendaRa;
namespace ZendaRa
{
    namespace StrategyGameKit
    {
        public class GroundMovement : Movement
        {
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
