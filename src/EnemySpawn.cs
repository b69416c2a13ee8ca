/*
 * Two animator state behaviours, each of which writes a random value into an Animator float when
 * its state is entered. Random gets a value from 0 to 1, and Offset gets a value from 0 to the
 * state's length in seconds.
 */
using UnityEngine;

public class StateRandom : StateMachineBehaviour
{

    static int AnimatorRandom = Animator.StringToHash("Random");

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetFloat(AnimatorRandom, Random.Range(0.0f, 1.0f));
    }

}
public class StateRandomOffset : StateMachineBehaviour
{

    static int AnimatorOffset = Animator.StringToHash("Offset");

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetFloat(AnimatorOffset, Random.Range(0, stateInfo.length));
    }
}
