/*
 * A Movement that carries a DamageInfo, hidden in the Inspector, and otherwise does nothing. Its
 * control hooks are empty, and Init only passes the character to the base, which stores it and
 * returns this component.
 */
using UnityEngine;
using ZendaRa;
namespace ZendaRa
{
    namespace StrategyGameKit
    {
        public class DamageMovement : Movement
        {
            [HideInInspector]
            public DamageInfo DamageInfo;

            public override void DoMove()
            {

            }

            public override void GainingControl()
            {
                
            }

            public override void LosingControl()
            {

            }

           
            public override Movement Init(BaseCharacter character)
            {
                return base.Init(character);
            }
        }
    }

}
