using UnityEngine;

/// <summary>
/// Music on ref_AudioSourceBG; button and game-complete sounds as one-shots on ref_AudioSourceFX.
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioSource ref_AudioSourceBG;
	public AudioSource ref_AudioSourceFX;
	public AudioClip ref_BtnClip;
	public AudioClip ref_GameCompleteClip;

	public void Play_backGroundMusic ()
	{
		ref_AudioSourceBG.Play ();
	}

	public void _BtnSound ()
	{
		ref_AudioSourceFX.PlayOneShot (ref_BtnClip);
	}

	public void playGameComplete ()
	{
		ref_AudioSourceFX.PlayOneShot (ref_GameCompleteClip);
	}
}
