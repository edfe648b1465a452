/*
 * Animator state behaviour that shows the child objects Box001 and Box015 while its state runs and
 * hides them when the state exits.
 */
using UnityEngine;

public class changeChui : StateMachineBehaviour {
	public override void OnStateEnter(Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
	{
		animator.transform.FindChild ("Box001").gameObject.SetActive (true);
		animator.transform.FindChild ("Box015").gameObject.SetActive (true);
	}
	//动作结束的时候执行
	public override void OnStateExit(Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
	{
		animator.transform.FindChild ("Box001").gameObject.SetActive (false);
		animator.transform.FindChild ("Box015").gameObject.SetActive (false);
	}
}
