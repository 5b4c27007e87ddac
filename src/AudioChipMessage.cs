/*
 * Plays a sound clip picked by name from the inspector-assigned clip array, either on an
 * AudioSource the caller passes in or on the AudioSource attached to this object. Awake stores
 * this component in the static field and caches the local AudioSource, so the static accessor and
 * audioPlayerTwo rely on Awake having run first.
 */
using UnityEngine;

public class AudioChipMessage : MonoBehaviour
{
    public static AudioChipMessage instans;
    public AudioClip[] game_audioChip;
    private AudioSource _audioSoirce;

    
    public static AudioChipMessage _instans
    {
        get
        {
            if(instans == null)
            {
                instans = new AudioChipMessage();
                
            }
            return instans;
            
        }
    }
    void Awake()
    {
        instans = this;
        _audioSoirce = GetComponent<AudioSource>();
    }
    /// <summary>
    /// This is a linear search by clip name. The first clip whose name equals the argument is
    /// played once on the given source, and the loop stops there. If no clip matches, nothing
    /// plays.
    /// </summary>
    public void audioPlayer(string name ,AudioSource soure)
    {
        for (int i = 0; i < game_audioChip.Length; i++)
        {
            AudioClip clipMessage = game_audioChip[i];

            if(clipMessage.name == name)
            {
                soure.clip = clipMessage;
                soure.PlayOneShot(clipMessage);
                return;
            }
            
        }
    }
    public void audioPlayerTwo(string name)
    {
        for (int i = 0; i < game_audioChip.Length; i++)
        {
            AudioClip clipMessage = game_audioChip[i];

            if (clipMessage.name == name)
            {
                _audioSoirce.clip = clipMessage;
                _audioSoirce.PlayOneShot(clipMessage);
                return;
            }

        }
    }
}
