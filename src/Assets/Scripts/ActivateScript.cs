/*
 * Each time the object tagged Arnie enters this trigger, both doors' Move scripts flip between
 * enabled and disabled.
 */
using UnityEngine;

public class ActivateScript : MonoBehaviour {
    public GameObject Door1;
    public GameObject Door2;
    private Move mov1;
    private Move mov2;
    void Start()
    {
        mov1 = Door1.GetComponent<Move>();
        mov2 = Door2.GetComponent<Move>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Arnie"))
        {
            // Toggling means a second entry stops both doors again.
            mov1.enabled = !mov1.enabled;
            mov2.enabled = !mov2.enabled;

        }
    }
}
