/*
 * Runs a three-press sequence: button 1, then button 2, then the solve button, with step counting
 * the correct presses so far. A press out of order plays "wrong" and leaves step unchanged. The
 * final correct press plays "solve" and, after a delay, loads Menu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController4 : MonoBehaviour {

	/// <summary>
	/// Is 0 before any press, 1 after button 1 and 2 after button 2, and is never reset.
	/// </summary>
	int step = 0;

	public void pressButton1(Button sender){

		Animator animator = sender.transform.FindChild("Image").gameObject.GetComponent<Animator> ();

		if (step == 0) {
			animator.SetTrigger ("solve");
			step++;
		} else {
			animator.SetTrigger("wrong");
		}

	}

	public void pressButton2(Button sender){

		Animator animator = sender.transform.FindChild("Image").gameObject.GetComponent<Animator> ();
		
		if (step == 1) {
			animator.SetTrigger ("solve");
			step++;
		} else {
			animator.SetTrigger("wrong");
		}
		
	}

	public void solveTutorial4(Button sender){

		Animator animator = sender.transform.FindChild("Image").gameObject.GetComponent<Animator> ();

		if (step == 2) {
			animator.SetTrigger ("solve");
			// Step stays at 2, so each further press here starts another scene switch.
			StartCoroutine (switchScene (animator));
		} else {
			animator.SetTrigger("wrong");
		}

	}

	IEnumerator switchScene(Animator animator){
		
		Debug.Log (animator.GetCurrentAnimatorClipInfo (0));
		yield return new WaitForSeconds(animator.GetCurrentAnimatorClipInfo (0).Length+0.7f);
		Application.LoadLevel ("Menu");
		
	}
}
