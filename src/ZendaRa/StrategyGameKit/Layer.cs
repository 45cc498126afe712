/*
 * Names Unity layer indices 8 to 17 as static ints, for layer comparisons or for masks built as 1
 * << value; they are non-readonly static fields, so they can be reassigned at runtime.
 */
using UnityEngine;
namespace ZendaRa.StrategyGameKit
{
    public class Layer
    {
        public static int Ground = 8;
        public static int Wall = 9;
        public static int Player = 10;
        public static int Enemy = 11;
        public static int PassThrough = 12;
        public static int PlayerProjectile = 13;
        public static int OpponentProjectile = 14;
        public static int AllProjectile = 15;
        public static int PlayerBase = 16;
        public static int EnemyBase = 17;
    }
}
