/*
 * Empty Animator state behaviour; it overrides no StateMachineBehaviour callbacks.
 */
using UnityEngine;

public class AttackMove : StateMachineBehaviour {


}
