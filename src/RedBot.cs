using UnityEngine;

/// <summary>
/// Edge sensor: flag is true while touching an object named RedTop or any border-tagged collider.
/// </summary>
public class RedBot : MonoBehaviour
{
    public bool flag = false;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "RedTop" || other.gameObject.tag == "border")
            flag = true;
        else
            flag = false;
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "RedTop" || other.gameObject.tag == "border")
            flag = false;
    }
    /// <summary>
    /// Runs every physics step. Touching any other collider clears the flag until a match is seen
    /// again.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "RedTop" || other.gameObject.tag == "border")
            flag = true;
        else
            flag = false;
    }
}
