/*
 * Animates a UI particle's scale and alpha along two curves over a random duration chosen on each
 * enable, then destroys it unless repeat is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CanvasParticles2 : MonoBehaviour
{
    [SerializeField] bool repeat;
    [SerializeField] AnimationCurve scaleCurve;
    [SerializeField] AnimationCurve fadeCurve;

    [SerializeField] float minDuration, maxDuration;

    float duration;
    float time;
    Image image;

    void Awake() 
    {
        image = GetComponentInChildren<Image>();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(1,1,1);
        CalcNew();
        StartCoroutine(Fade());
    }

    public void SetStartPosition(Vector3 startPosition)
    {
        transform.position = startPosition;
    }

    public void CalcNew()
    {
        duration = Random.Range(minDuration, maxDuration);
    }

    IEnumerator Fade()
    {
        time = 0;
        while(true)
        {
            time += Time.deltaTime;
            if(!repeat && time > duration) break;

            // Wraps time into one cycle, so repeating particles restart their curves; for example,
            // duration 2 and time 2.5 give t = 0.25.
            var t = Mathf.Repeat(time, duration);
            t /= duration;

            var s = scaleCurve.Evaluate(t);
            var f = fadeCurve.Evaluate(t);

            transform.localScale = new Vector3(s,s,s);
            var c = image.color;
            c.a = f;
            image.color = c;
            yield return null;
        }
        // Reached only when repeat is off and time passes duration, and removes the whole object.
        Destroy(gameObject);
    }
}
