/*
 * Applies an upward buoyancy force each physics step, proportional to the body's weight, a density
 * ratio and how much of its height lies below the water surface.
 */
using UnityEngine;

public class FloatInWater : MonoBehaviour
{
    Rigidbody myRigidbody;
    MeshRenderer myMeshRenderer;
    public GameObject bottomObj;

    [Range(1, 3)]
    [Header("水与物体密度比值")]
    public float floatCoefficient;
    [Range(-1, 1)]
    [Header("平衡点偏移")]
    public float blendPos;

    float F;
    float G;
    float L;
    // Use this for initialization
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody>();
        myMeshRenderer = GetComponent<MeshRenderer>();

        // Weight is cached once, so later mass or gravity changes are not picked up.
        G = myRigidbody.mass * Mathf.Abs(Physics.gravity.y);
    }
    void Cal_L()
    {
        // Measures from `bottomObj` to the water object's position; above it means zero
        // submersion.
        Vector3 p = bottomObj.transform.position - WaterCollision.instance.transform.position;
        if (p.y > 0)
        {
            L = 0;
        }
        else
        if (p.y < -myMeshRenderer.bounds.size.y)
        {
            L = 1;
        }
        else
        {
            // Example: bounds height 2 and bottom 0.5 below the surface gives L = 0.25.
            L = Mathf.Abs(p.y) / myMeshRenderer.bounds.size.y;
        }
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Cal_L();
        // Fully submerged with coefficient 2 pushes up with twice the weight; the force is
        // reapplied every FixedUpdate.
        F = G * floatCoefficient * L;
        myRigidbody.AddForce(new Vector3(0, F, 0));
    }
}
