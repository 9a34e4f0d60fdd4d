using UnityEngine;

public class Card1Script : MonoBehaviour
{
    public GameObject lol;
    public bool green;
    public bool yellow;
    public bool Card1Fit;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Only logs contact with colliders tagged GreenBot. The result is never stored, so the
    /// matching check does not depend on this.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "GreenBot")
        {
            Debug.Log("true");
        }
    }
    /// <summary>
    /// Logs when a GreenBot-tagged collider stops touching. No state changes here.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "GreenBot")
        {
            Debug.Log("false");
        }
    }
}
