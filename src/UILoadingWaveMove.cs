/*
 * Scrolls a row of wave images sideways without end. Start clones the Wave template until there
 * are waveCount copies, each placed one waveWidth further back against xDir. Update moves every
 * wave by xSpeed per second. It then sends any wave that has passed waveWidth in the moving
 * direction to one width behind its list predecessor, cycling to the last index for index 0, so
 * the row stays unbroken.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILoadingWaveMove : MonoBehaviour
{
    public GameObject Wave;

    private List<RectTransform> waves;

    [Range(2, 5)]
    public int waveCount;

    public float waveWidth;

    public float xDir = 1;

    public float xSpeed = 100;

    // Use this for initialization
    void Start()
    {
        waves = new List<RectTransform>();
        waves.Add(Wave.GetComponent<RectTransform>());

        for (int i = 1; i < waveCount; i++)
        {

            RectTransform newWave = Instantiate(Wave).GetComponent<RectTransform>();



            newWave.SetParent(GetComponent<RectTransform>(), false);

            waves.Add(newWave);

            // With xDir 1 and waveWidth 200, copy i=2 starts 400 to the left of the template's
            // position.
            newWave.anchoredPosition = new Vector2(newWave.anchoredPosition.x - xDir * waveWidth * i, newWave.anchoredPosition.y);
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < waveCount; i++)
        {
            WaveMoveX(waves[i]);
        }

        // Wrapping runs only after every wave has moved, so each wave is placed against its
        // neighbour's position for this frame.
        for (int i = 0; i < waveCount; i++)
        {
            ResetWave(waves[i], i);
        }
    }

    private void WaveMoveX(RectTransform wave)
    {

        wave.anchoredPosition = new Vector2(wave.anchoredPosition.x + xDir * xSpeed * Time.deltaTime, wave.anchoredPosition.y);

    }
    private void ResetWave(RectTransform wave, int i)
    {

        if (wave.anchoredPosition.x > waveWidth && xDir == 1 || (wave.anchoredPosition.x < -waveWidth && xDir == -1))
        {
            wave.anchoredPosition = new Vector2(waves[(waveCount + i - 1) % waveCount].anchoredPosition.x - xDir * waveWidth, wave.anchoredPosition.y);
        }
    }


}
