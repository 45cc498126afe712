/*
 * Empty animator state behaviour that adds no logic of its own.
 */
using UnityEngine;

public class IdleMove : StateMachineBehaviour {
}
