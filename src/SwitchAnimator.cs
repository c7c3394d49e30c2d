using UnityEngine;

/// <summary>
/// Swaps the Animator between the two controllers it holds.
/// </summary>
public class SwitchAnimator : MonoBehaviour {

	public RuntimeAnimatorController firstController;
	public RuntimeAnimatorController secondController;

	private Animator anim;

	void Awake () {
		anim = GetComponent<Animator> ();
	}

	public void SwitchAnim () {
		if (anim.runtimeAnimatorController == firstController) {
			anim.runtimeAnimatorController = secondController;
		} else {
			anim.runtimeAnimatorController = firstController;
		}
	}
}
