/*
 * Awake adds an AudioSource to this object and registers for PlaySound. Each event's sound name is
 * then looked up in TableManager's sound table, and the clip at that row's path is played at the
 * row's volume.
 */
using UnityEngine;

/// <summary>
/// Plays the sound table's file for each PlaySound event, at the table's volume.
/// </summary>
public class SoundManager : GameEventHandler
{
    AudioSource audioSource;

    void Awake()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        RegisterGameEvent(GameEventType.PlaySound);
    }

    public override void HandleGameEvent(GameEvent ge)
    {
        switch (ge.event_type)
        {
            case GameEventType.PlaySound:
                {
                    string soundName = ge.ReadString();
                    var node = TableManager.Instance.GetSoundData().sound_list.Find(item => item.sound_name == soundName);
                    // Path and file name are joined with nothing between them, so file_path must
                    // end with its own separator; a row with file_path "Sound/" and file_name
                    // "sfx_jetpack" loads "Sound/sfx_jetpack".
                    audioSource.clip = Resources.Load<AudioClip>(node.file_path + node.file_name);
                    audioSource.volume = node.sound_size;
                    audioSource.Play();
                }
                break;
        }
    }
}
