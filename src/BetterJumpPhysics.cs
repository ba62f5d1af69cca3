using UnityEngine;

/// <summary>
/// Makes falls heavier than rises: while the runner falls, gravity pulls fallMultiplier times as
/// hard. playermovement raises it to 6 after a tornado.
/// </summary>
public class BetterJumpPhysics : MonoBehaviour
{
    public float fallMultiplier = 2.5f;

    // Update is called once per frame
    void Update()
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        if (rb.velocity.y < 0)
        {
            rb.velocity += Vector3.up * Physics.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
        }
    }
}
