/*
 * On Start, plays this stage's BGM through the camera's AudioMake, using the intro overload with
 * offset 32.8 when an intro clip is assigned and the single-clip overload otherwise.
 */
using UnityEngine;

namespace Assets.script.Audio
{
	public class StageBgm : MonoBehaviour
	{
		private AudioMake insAudioMake;
		[SerializeField]
		[Tooltip( "前奏" )]
		private AudioClip adcIntro;
		[SerializeField]
		[Tooltip( "ループ部" )]
		private AudioClip adcLoop;

		// Use this for initialization
		private void Start()
		{
			insAudioMake = Camera.main.transform.GetComponent<AudioMake> ();
			if (null != adcIntro) {
				insAudioMake.PlayBgm (adcLoop, adcIntro, 32.8f);
			} else {
				insAudioMake.PlayBgm (adcLoop);
			}
		}
		
		// Update is called once per frame
		private void Update()
		{
		}
	}
}
