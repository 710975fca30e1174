/*
 * Each frame moves this object to the player's x and z, 3 units further along z, and keeps its own
 * height.
 */
using UnityEngine;

public class RainPositionController : MonoBehaviour {
    GameObject player;
    Vector3 rain_position;

	void Start () {
        player = GameObject.FindWithTag("Player");
    }

    private void Update()
    {
        transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z + 3f);
    }
}
