/*
 * An empty MonoBehaviour whose Start and Update bodies do nothing.
 */
using UnityEngine;

public class BaseManagerGame : MonoBehaviour
{

    private void Start()
    {

    }

    private void Update()
    {

    }
}
