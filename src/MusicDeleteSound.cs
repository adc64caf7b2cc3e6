/*
 * Plays out a one-shot sound object, keeping it across scene loads and destroying it once its
 * clip's length has passed.
 */
using System.Collections;
using UnityEngine;

public class MusicDeleteSound : MonoBehaviour
{
    IEnumerator DeleteSound(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        StartCoroutine(DeleteSound(GetComponent<AudioSource>().clip.length));
    }
}
