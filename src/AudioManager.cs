using UnityEngine;

public class AudioManager : SingletonMono<AudioManager>
{
    public AudioSource musicSource;
    public AudioSource soundSource;

    public void PlaySound(MenuSoundIndex sound)
    {
        soundSource.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + sound));
    }

    public void PlayMusic(MusicIndex music)
    {
        musicSource.clip = Resources.Load<AudioClip>("Musics/" + music);
        musicSource.loop = true;
        musicSource.Play();
    }

    public void StopMusic()
    {
        musicSource.Stop();
    }
}
