using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILoadingWavesMoveY : MonoBehaviour
{

    public RectTransform player;

    private float startPlayerY;

    private float dirPlayer;

    /// <summary>
    /// the Waves
    /// </summary>
    public List<RectTransform> waves;

    /// <summary>
    /// their start Y's
    /// </summary>
    public List<float> StartY;

    /// <summary>
    /// waves's interval
    /// </summary>
    public float interval;

    public bool moveByResource;

    /// <summary>
    /// Max speed
    /// </summary>
    public float speed;

    public bool startMove;

    /// <summary>
    /// the target Y position
    /// </summary>
    public float targetY;

    /// <summary>
    /// *num and it's the dir
    /// </summary>
    private float dirY;

	// Use this for initialization
	void Start () {
        startPlayerY = player.anchoredPosition.y;
        // At value 1 the player reaches targetY, since startPlayerY minus dirPlayer equals
        // targetY.
        dirPlayer = startPlayerY - targetY;

        StartY = new List<float>();

        
        // dirY is taken from wave 0 before staggering, so wave 0 ends on targetY and the others
        // keep their offsets below it.
        dirY = targetY - waves[0].anchoredPosition.y;
        


        for (int i = 0; i < waves.Count; i++)
        {
            // Each wave starts interval*i lower: with interval 20, the offsets are 0, -20 and -40.
            waves[i].anchoredPosition = new Vector2(waves[i].anchoredPosition.x, waves[i].anchoredPosition.y - interval*i);
            StartY.Add(waves[i].anchoredPosition.y);
        }

	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// operation must come from LoadSceneAsync. The coroutine holds its activation until the bar is
    /// full.
    /// </summary>
    public void StartMove(AsyncOperation operation)
    {
        StartCoroutine(MoveWaveY(operation));
    }

    IEnumerator MoveWaveY(AsyncOperation operation)
    {
        float currentProgress = 0;
        int targetProgress = 0;
        // Activation is held back so the bar can reach 100 before the scene changes.
        operation.allowSceneActivation = false;

        // While activation is held, Unity's progress stops at 0.9, which ends this loop.
        while (operation.progress<0.9f)
        {
            
            targetProgress = (int)(operation.progress * 100);
            

            // The bar gains 1 per frame while behind the real progress (0.4 gives 40), and 0.5 per
            // frame once level or ahead, up to 100.
            if (currentProgress < targetProgress)
            {
                currentProgress += 1;
            }
            else {
                currentProgress = Mathf.Min(currentProgress + 0.5f, 100);
            }

            MoveToTarget(currentProgress/100);

            yield return new WaitForEndOfFrame();
        }

        // After loading, the bar finishes at 1 per frame: from 60 it takes 40 frames.
        targetProgress = 100;
        while (currentProgress < targetProgress)
        {
            currentProgress += 1;
            MoveToTarget(currentProgress / 100);

            yield return new WaitForEndOfFrame();
        }

        operation.allowSceneActivation = true;

    }

    /// <summary>
    /// value runs from 0, the start positions, to 1, the target positions.
    /// </summary>
    private void MoveToTarget(float value)
    {
        for (int i = 0; i < waves.Count; i++)
        {
            //move y between startY + dir*value
            //value is between 0f and 1f

            waves[i].anchoredPosition = new Vector2(waves[i].anchoredPosition.x, StartY[i] + dirY * value);
        }

        player.anchoredPosition= new Vector2(player.anchoredPosition.x, startPlayerY - dirPlayer * value);
    }
}
