/*
 * Shows a reward banner that slides across the screen while a background fades in and out, then
 * hides itself. StartRewardInfo activates the object, which runs OnEnable to reset the timers and
 * start the slide coroutine and the staggered particle coroutine. It then shows one of three
 * reward objects, chosen by a string. The slide coroutine uses time, duration and startPos, and
 * deactivates the banner and background once time reaches duration.
 */
using System;
using UnityEngine;
using SimpleTween;
using System.Collections;

public class RewardInfo : MonoBehaviour
{
    [SerializeField] private CanvasGroup background;
    [SerializeField] private GameObject[] particles;
    [SerializeField] private GameObject bgImage;

    [SerializeField] private GameObject coinReward;
    [SerializeField] private GameObject shipReward;
    [SerializeField] private GameObject worldReward;

    [SerializeField] private AnimationCurve xPositionOverTime;
    [SerializeField] private AnimationCurve backgroundFade;
    [SerializeField] private float duration;

    float phase;
    float time;    
    Vector3 startPos;

    RectTransform rectTransform;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        // Cached once so each slide is an offset from the editor placement, not from wherever the
        // last slide left the banner.
        startPos = rectTransform.localPosition;

    }

    private void OnEnable()
    {
        phase = 0;
        time = 0;
        
        if (background)
        {
            background.alpha = 0;
            background.gameObject.SetActive(true);            
            bgImage.SetActive(true);
        }

        StartCoroutine(animation());

        if (particles.Length > 0)
        {
            StartCoroutine(startParticles());            
        }
    }

    private void Start()
    {
       

        // OnEnable has already run for the initial activation, so this hides the banner and, by
        // making the object inactive, stops the coroutines OnEnable started.
        gameObject.SetActive(false);
        if (background)
        {
            background.gameObject.SetActive(false);
        }
    }

    public void StartRewardInfo(String type)
    {
        gameObject.SetActive(true);

        coinReward.SetActive(false);
        shipReward.SetActive(false);
        worldReward.SetActive(false);

        // An unmatched type leaves all three reward objects hidden while the slide still runs.
        switch (type)
        {
            case "Coins":
                coinReward.SetActive(true);
                break;

            case "Ship":
                shipReward.SetActive(true);
                break;

            case "World":
                worldReward.SetActive(true);
                break;
        }
    }

    IEnumerator startParticles()
    {
        for (int i = 0; i < particles.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);
            particles[i].SetActive(true);          
        }
    }

    IEnumerator animation()
    {
        while (true)
        {

            time += Time.deltaTime;
            // Breaking before the position update means phase 1 is never sampled; a duration of
            // zero or less ends on the first frame.
            if (time >= duration) break;
          

            // Time is below duration here, so Repeat returns it unchanged and phase becomes time /
            // duration, in [0, 1).
            phase = Mathf.Repeat(time, duration);
            
            phase = phase / duration;


            var screenBlend = xPositionOverTime.Evaluate(phase);            

            // The curve value spans the screen width centred on startPos: 0.5 gives no offset, 0
            // gives -Screen.width/2 and 1 gives +Screen.width/2.
            float screenAct = ((screenBlend * Screen.width) - Screen.width / 2);
        
            Vector3 newPos = new Vector3(startPos.x + screenAct, startPos.y, startPos.z);
            rectTransform.localPosition = newPos;

            screenBlend = backgroundFade.Evaluate(phase);
            if (background)
            {
                background.alpha = screenBlend;               
            }

            yield return null;
        }

        gameObject.SetActive(false);
        if (background)
        {
            background.gameObject.SetActive(false);            
        }

       
    }

}
