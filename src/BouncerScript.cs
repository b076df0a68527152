/*
 * Kicks a colliding body onward along its travel direction and briefly widens Bouncer2 while the
 * contact lasts.
 */
using UnityEngine;

[System.Serializable]
public class BouncerScript : MonoBehaviour
{
    public Transform Bouncer2;

    public virtual void OnCollisionEnter(Collision other)
    {
        var dir = other.rigidbody.velocity;
        // Normalizing makes the impulse 1.4 whatever the incoming speed.
        dir.Normalize();

        other.transform.rigidbody.AddForce(dir * 1.4f, ForceMode.Impulse);

        Bouncer2.transform.localScale = new Vector3(1.1f, 0.4f, 1.1f);
    }

    public virtual void OnCollisionExit(Collision other)
    {
        Bouncer2.transform.localScale = new Vector3(1f, 0.4f, 1f);
    }
}
