/*
 * Each frame, fades an AudioSource linearly with its distance to the object tagged Player.
 */
using UnityEngine;

public class VolumeController : MonoBehaviour
{
    private AudioSource audio; 
    [SerializeField] private float noVolumeDistance;

    private void Awake() {
        audio = GetComponent<AudioSource>();
    }
    void Update()
    {
        float dist = Vector3.Distance(GameObject.FindWithTag("Player").transform.position, this.transform.position);

        // With noVolumeDistance 20, a distance of 5 gives a volume of 0.75, and at 20 the volume
        // reaches 0.
        audio.volume = 1 - (dist / noVolumeDistance);
    }
}
