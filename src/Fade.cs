/*
 * Fades a Text's alpha to zero after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
    public float fade = 1f;
    public float wait = .25f;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(FadeOut());
    }

    public IEnumerator FadeOut()
    {
        Text points = GetComponent<Text>();
        yield return new WaitForSeconds(wait);
        // Without a Text the coroutine ends after the wait.
        if (points)
        {
            while (points.color.a > 0)
            {
                // Alpha drops by deltaTime divided by fade each frame; with fade 1 it clears in
                // about one second.
                points.color = new Color(points.color.r, points.color.g, points.color.b, points.color.a - (Time.deltaTime / fade));
                yield return null;
            }
        }
    }
}
