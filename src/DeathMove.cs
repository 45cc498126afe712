/*
 * Empty Animator state behaviour; none of its StateMachineBehaviour callbacks are overridden.
 */
using UnityEngine;

public class DeathMove : StateMachineBehaviour {


}
