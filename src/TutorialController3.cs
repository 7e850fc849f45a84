/*
 * Plays the "solve" trigger on the pressed button's child Image animator, then after a short delay
 * loads the Tutorial4 scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController3 : MonoBehaviour {

	public void solveTutorial3(Button sender){
		
		Animator animator = sender.transform.FindChild("Image").gameObject.GetComponent<Animator> ();
		animator.SetTrigger ("solve");
		StartCoroutine (switchScene(animator));
		
	}
	
	IEnumerator switchScene(Animator animator){
		
		Debug.Log (animator.GetCurrentAnimatorClipInfo (0));
		// Length counts the clip entries on layer 0, so one playing clip means a 1.7 second wait.
		yield return new WaitForSeconds(animator.GetCurrentAnimatorClipInfo (0).Length+0.7f);
		Application.LoadLevel ("Tutorial4");
		
	}
}
