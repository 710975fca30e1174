/*
 * Reacts to the player's collisions with jump obstacles, other horses, water patches and tree
 * hurdles. It lowers PlayerController.translateSpeed, updates the HUD speed bar's fill, counts
 * falls, changes sound state through the GameManager and SoundManager singletons, and plays
 * particle effects. Start must run first: it caches the PlayerController and the EventHandler on
 * the "Hud"-tagged object, and stops the water and surface child colliders from colliding with
 * jump obstacles. Each hit then calls EventHandler.stopCoroutine and starts a new
 * SpeedBarFactorController(2f) on this component.
 */
using UnityEngine;

public class HurdleHit : MonoBehaviour {

    PlayerController playercontroller;
    EventHandler event_handler;
    /// <summary>
    /// Set on a water-patch entry and cleared by setCollided one second later, so further water
    /// contacts within that second add no fall and no slowdown.
    /// </summary>
    bool collided;
	[HideInInspector]
	public float HurdleFallCount;
    public ParticleSystem dustEffect;
    public ParticleSystem sparksEffect;

    /// <summary>
    /// Holds the first contact of the latest hurdle hit; it is set and read only in
    /// EffectOnHurdleHit.
    /// </summary>
    ContactPoint contact;
    /// <summary>
    /// Cleared while the player stays on water; setEnableRunEffect sets it again and restarts the
    /// run effect.
    /// </summary>
    bool enableRunEffect = true;

	void Start () {
        playercontroller = GetComponent<PlayerController>();
        event_handler = GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>();
        GameObject[] obstacleGameObject = GameObject.FindGameObjectsWithTag("JumpObstacle");
        // transform.Find with a plain name searches only direct children; if the child is missing,
        // the GetComponent call throws.
        Collider WaterCollider =transform.Find("WaterPatchCollider").GetComponent<Collider>();
        for (int i = 0; i < obstacleGameObject.Length; i++)
        {

            Physics.IgnoreCollision(WaterCollider, obstacleGameObject[i].GetComponent<Collider>());
        }

        Collider SurfaceCollider = transform.Find("SurfaceCollider").GetComponent<Collider>();
        for (int i = 0; i < obstacleGameObject.Length; i++)
        {

            Physics.IgnoreCollision(SurfaceCollider, obstacleGameObject[i].GetComponent<Collider>());

        }
        // The array is reused for water patches, and only the surface collider ignores them, so of
        // these two colliders only the water collider can touch water.
        obstacleGameObject = GameObject.FindGameObjectsWithTag("WaterPatch");
        for (int i = 0; i < obstacleGameObject.Length; i++)
        {
            Physics.IgnoreCollision(SurfaceCollider, obstacleGameObject[i].GetComponent<Collider>());
        }
    }

    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("JumpObstacle"))
        {
			HurdleFallCount++;

            EffectOnHurdleHit(collide);
            // Making the obstacle's Rigidbody non-kinematic lets physics knock it over.
            collide.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            // Example: with originalSpeed 6 and fastBtnSpeed 10, speed 8 drops to 6 with the bar
            // at 0.5, while speed 5 becomes 3 with the bar at 0.3.
            if (playercontroller.translateSpeed > event_handler.originalSpeed)
            {
                playercontroller.translateSpeed = event_handler.originalSpeed;
                event_handler.speedBar.fillAmount = 0.5f;
            }
            else
            {
                playercontroller.translateSpeed -= 2;
                playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 2f, event_handler.fastBtnSpeed);
                event_handler.speedBar.fillAmount = Mathf.Clamp(playercontroller.translateSpeed / event_handler.fastBtnSpeed, 0f, 1f);
            }
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            // After retagging, later contacts with the same obstacle match no branch, so it counts
            // only once.
            collide.gameObject.tag = "Untagged";
            event_handler.stopCoroutine();
            StartCoroutine(event_handler.SpeedBarFactorController(2f));
        }
        else if (collide.gameObject.CompareTag("AIHorses"))
        {

            // Horse bumps slow the player only above slowBtnSpeed, by 1.5 with a floor of 2. The
            // tag is kept, so each new contact repeats this.
            if (playercontroller.translateSpeed > event_handler.slowBtnSpeed)
            {
                playercontroller.translateSpeed -= 1.5f;	
                playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 2f, event_handler.fastBtnSpeed);
                event_handler.speedBar.fillAmount = playercontroller.translateSpeed / event_handler.fastBtnSpeed;
                event_handler.speedBar.fillAmount = Mathf.Clamp(event_handler.speedBar.fillAmount, 0f, 1f);

            }
            // This clamp always runs, so even without a slowdown the speed is capped at
            // fastBtnSpeed.
            playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 0f, event_handler.fastBtnSpeed);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            event_handler.stopCoroutine();
            StartCoroutine(event_handler.SpeedBarFactorController(2f));
        }
        else if (collide.gameObject.CompareTag("WaterPatch") && !collided)
        {
			HurdleFallCount++;
            // Above originalSpeed the player loses 2, otherwise 1, never going below 2. Example:
            // speed 2.5 drops to 1.5, then clamps back to 2.
            if (playercontroller.translateSpeed > event_handler.originalSpeed)
            {
                playercontroller.translateSpeed -= 2;
                playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 2f, event_handler.fastBtnSpeed);
                event_handler.speedBar.fillAmount = playercontroller.translateSpeed / event_handler.fastBtnSpeed;
                event_handler.speedBar.fillAmount = Mathf.Clamp(event_handler.speedBar.fillAmount, 0f, 1f);
            }
            else
            {
                playercontroller.translateSpeed--;
                playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 2f, event_handler.fastBtnSpeed);
                event_handler.speedBar.fillAmount = playercontroller.translateSpeed / event_handler.fastBtnSpeed;
                event_handler.speedBar.fillAmount = Mathf.Clamp(event_handler.speedBar.fillAmount, 0f, 1f);
            }

            playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 0f, event_handler.fastBtnSpeed);
            collided = true;
            // setCollided is called by name after one second to reopen this branch.
            Invoke("setCollided", 1f);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);
            event_handler.stopCoroutine();
            StartCoroutine(event_handler.SpeedBarFactorController(2f));
            playercontroller.effectsController.playWaterEffect();
            playercontroller.effectsController.stopRunEffect();
        }
    }
    void OnCollisionStay(Collision collide)
    {

        if (collide.gameObject.CompareTag("WaterPatch"))
        {

            // Runs on every physics step while the contact lasts, so isOnWater stays true until
            // OnCollisionExit clears it.
            playercontroller.effectsController.isOnWater = true;
            if (enableRunEffect) {
                enableRunEffect = false;
            }
        }

    }
    void OnCollisionExit(Collision collide) {

        if (collide.gameObject.CompareTag("WaterPatch"))
        {
            playercontroller.effectsController.isOnWater = false;
            // The footstep sound resumed after leaving water depends on whether the Run or FastRun
            // animation is playing.
            if (playercontroller.playerAnimation.GetCurrentAnimationState("Run") || playercontroller.playerAnimation.GetCurrentAnimationState("FastRun")) {
                SingeltonBase<SoundManager>.Instance.playRunSound();
            }
            else
            {
                SingeltonBase<SoundManager>.Instance.playWalkSound();
            }
            playercontroller.effectsController.stopWaterEffect();
            playercontroller.effectsController.playRunEffect();
        }
    }

    void OnTriggerEnter(Collider collide)
    {
        // Tree hurdles arrive as triggers, so there is no Collision and no impact effect. The
        // floor here is 0, not 2: speed 1.5 becomes 0 and the bar 0.
        if (collide.gameObject.CompareTag("TreeHurdles"))
        {
			HurdleFallCount++;
            if (playercontroller.translateSpeed > event_handler.originalSpeed)
            {
                playercontroller.translateSpeed = event_handler.originalSpeed;
                event_handler.speedBar.fillAmount = 0.5f;
            }
            else
            {
                playercontroller.translateSpeed -= 2;
                playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 0f, event_handler.fastBtnSpeed);
                event_handler.speedBar.fillAmount = playercontroller.translateSpeed / event_handler.fastBtnSpeed;
                event_handler.speedBar.fillAmount = Mathf.Clamp(event_handler.speedBar.fillAmount, 0f, 1f);
            }

            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            collide.gameObject.tag = "Untagged";
            event_handler.stopCoroutine();
            StartCoroutine(event_handler.SpeedBarFactorController(2f));
        }
    }

    void setCollided()
    {
        collided = false;
    }

    void setEnableRunEffect() {
        enableRunEffect = true;
        playercontroller.effectsController.playRunEffect();
    }

    void EffectOnHurdleHit(Collision collide) {

        contact = collide.contacts[0];

        // The name test runs before the tag tests, so a jump obstacle whose name contains "pasted"
        // or "fence" gets dust rather than sparks.
        if (collide.gameObject.name.Contains("pasted") || 
            collide.gameObject.name.Contains("fence"))
        {
            dustEffect.transform.position = contact.point;
            // Stop before Play restarts the system from the start even if it is already playing;
            // the invoked method stops it one second later.
            dustEffect.Stop();
            dustEffect.Play();
            Invoke("DisableDustEffect", 1f);
        }
        else if (collide.gameObject.CompareTag("TreeHurdles")) {

            dustEffect.transform.position = contact.point;
            dustEffect.Stop();
            dustEffect.Play();
            Invoke("DisableDustEffect", 1f);

        }
        else if (collide.gameObject.CompareTag("JumpObstacle"))
        {
            sparksEffect.transform.position = contact.point;
            sparksEffect.Stop();
            sparksEffect.Play();
            Invoke("DisableExplosionEffect", 1f);
        }
    }

    void DisableDustEffect()
    {
        dustEffect.Stop();
    }

    void DisableExplosionEffect()
    {
        sparksEffect.Stop();
    }
}
