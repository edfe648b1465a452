/*
 * When an animator state is entered, sets the animator to a random speed from 0.8 to 1.2. Then,
 * going by the parent object's name, it clears that animator's IsBegin flag and passes an index to
 * the WoodenScene object: MuNiu 1, TongNiu 2, any other name 3.
 */
using UnityEngine;

public class Speed : StateMachineBehaviour
{

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        float speed=Random.Range(0.8f,1.2f);
        animator.speed = speed;
        if (animator.transform.parent.gameObject.name == "MuNiu")
        {
            animator.SetBool("IsBegin1", false);
            GameObject.Find("WoodenScene").GetComponent<WoodenScene>().ChangeSpeed(animator, 1);
        }
        else if (animator.transform.parent.gameObject.name == "TongNiu")
        {
            animator.SetBool("IsBegin2", false);
            GameObject.Find("WoodenScene").GetComponent<WoodenScene>().ChangeSpeed(animator, 2);
        }
        else 
        {
            animator.SetBool("IsBegin3", false);
            GameObject.Find("WoodenScene").GetComponent<WoodenScene>().ChangeSpeed(animator, 3);
        }
    }
}
