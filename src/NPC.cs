/*
 * Base behaviour for scripted characters. Awake caches this object's transform, rigidbody and an
 * animator wrapper, marks it inactive and looks up the player. Update then calls the overridable
 * navigate each frame, but only after setActiveStatus(true).
 */
using UnityEngine;

public class NPC : MonoBehaviour {

	protected GameObject NPCObject;
    protected Transform NPCTransform;
    protected Rigidbody NPCRigidbody;
    protected NPCAnimation NPCAnim;

    protected GameObject playerObject;
    protected Transform playerTransform;

	protected bool isActive;

	void Awake() {

		initializeComponents();
		getPlayer();
	}

	// An NPC moves only once NPCManager has activated it.
	void Update() {

		if (isActive) {
			navigate();
		}
	}

	public virtual void navigate() {

	}

	public void initializeComponents() {

		NPCObject = this.gameObject;
		NPCTransform = this.transform;
		NPCRigidbody = this.GetComponent<Rigidbody> ();
		NPCAnim = new NPCAnimation (this.GetComponent<Animator>());
		isActive = false;
    }

    public void getPlayer() {

		// Requires an object tagged Player in the scene when Awake runs; otherwise reading its
		// transform fails.
		playerObject = GameObject.FindWithTag ("Player");
		playerTransform = playerObject.transform;
	}
	
	public NPCAnimation getNPCAnimation() {
		return NPCAnim;
	}

	public void setActiveStatus(bool toggle) {
		
		isActive = toggle;
	}
}
