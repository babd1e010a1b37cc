/*
 * Plays one clip on its own AudioSource when an animation event calls EventPlaySe; the source
 * stays disabled from Start until the renderer first becomes visible.
 */
using UnityEngine;

namespace Assets.script.Audio
{
	public class AudioEventPlay : MonoBehaviour
	{
		private AudioSource adsMyAudio;

		[SerializeField]
		[Tooltip("アニメーターイベント再生Se")]
		private AudioClip adcAnimEvSe;

		// Use this for initialization
		void Start ()
		{
			adsMyAudio = GetComponent<AudioSource> ();
			adsMyAudio.enabled = false;
		}

		// Update is called once per frame
		void Update ()
		{
		}

		public  void EventPlaySe(){
			adsMyAudio.Stop ();
			adsMyAudio.PlayOneShot (adcAnimEvSe);
		}

		// レンダラーが見えたら音源を有効にする
		private void OnBecameVisible(){
			adsMyAudio.enabled = true;
		}
	}
}
