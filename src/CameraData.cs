/*
 * Plain component holding one camera pose: position, Euler rotation (ratotion) and field of view.
 */
using UnityEngine;

public class CameraData : MonoBehaviour
{
    public Vector3 pos;
    public Vector3 ratotion;
    public float feildOfView;
}
