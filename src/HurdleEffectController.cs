/*
 * On any collision, spawns a Sparks prefab at this hurdle; the breakable sound plays only when the
 * Player hits it.
 */
using UnityEngine;

public class HurdleEffectController : MonoBehaviour {
	
	void OnCollisionEnter(Collision collision ) 
	{
		Instantiate(Resources.Load("Sparks"),transform.position,Quaternion.identity);
		if(collision.gameObject.CompareTag("Player"))
		{
			SingeltonBase<SoundManager>.Instance.playBreakableSound(0);
		}
	}
}
