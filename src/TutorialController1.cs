/*
 * Solves the tutorial shape on a tap and loads the second tutorial scene after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialController1 : MonoBehaviour
{

    public void solveTutorial1(Button sender)
    {
        Animator animator = sender.transform.FindChild("Image").gameObject.GetComponent<Animator>();
        animator.SetTrigger("solve");
        StartCoroutine(switchScene(animator));

    }

    IEnumerator switchScene(Animator animator)
    {
        Debug.Log(animator.GetCurrentAnimatorClipInfo(0));
        // The delay is the number of clips playing on layer 0 plus 0.7 seconds, e.g. 1.7 with one
        // clip.
        yield return new WaitForSeconds(animator.GetCurrentAnimatorClipInfo(0).Length + 0.7f);
        Application.LoadLevel("Tutorial2");
    }
}
