using UnityEngine;

/// <summary>
/// Edge sensor: flag is true while touching an object named GreenTop or any border-tagged collider.
/// </summary>
public class GreenBot : MonoBehaviour
{
    public bool flag = false;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "GreenTop" || other.gameObject.tag == "border")
            flag = true;
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "GreenTop" || other.gameObject.tag == "border")
            flag = false;
    }
    /// <summary>
    /// Runs every physics step. Touching any other collider leaves the flag as it is, so a match
    /// that still touches keeps it set.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "GreenTop" || other.gameObject.tag == "border")
            flag = true;
    }
}
