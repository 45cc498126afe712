/*
 * Empty Animator state behaviour with no StateMachineBehaviour callbacks overridden.
 */
using UnityEngine;

public class DamageMove : StateMachineBehaviour {


}
