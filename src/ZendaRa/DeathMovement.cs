/*
 * A Movement that passes Init through to the base and gives GainingControl an empty body. Its
 * other hooks keep the base's empty versions.
 */
using UnityEngine;
using ZendaRa;
namespace ZendaRa
{
    namespace StrategyGameKit
    {
        public class DeathMovement : Movement
        {
            public override Movement Init(BaseCharacter character)
            {
                return base.Init(character);
            }

            public override void GainingControl()
            {
                
            }
        }
    }

}
