/*
 * Plays a warning on each enable: after WaitTime(180) it fires the WarningEnd trigger, waits for
 * that animation to finish and destroys its own object.
 */
using static Assets.script.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_Warning : MonoBehaviour
    {
        Animator anim;
        private void OnEnable()
        {
            anim = GetComponent<Animator>();
            StartCoroutine(WarningEffect());
        }

        private IEnumerator WarningEffect()
        {
                yield return WaitTime(180);
            anim.SetTrigger("WarningEnd");
            // The two frames let the trigger's transition take effect before normalizedTime is
            // read.
            yield return null;
            yield return null;
            while (anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
            {
                yield return null;
            }
            Destroy(transform.gameObject);
        }


    }
}
