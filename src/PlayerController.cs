using UnityEngine;

/// <summary>
/// The ridden horse (tag "Player"). Each frame it moves forward at translateSpeed and steers by the
/// sideways tilt less the calibrated reference, scaled by turnSpeed, the tilt sensitivity.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public float translateSpeed;
	// 0 to 1, set by the tilt sensitivity bar.
	public float turnSpeed = 0.5f;
	// Degrees a second at full tilt and full sensitivity.
	const float maxTurnRate = 90f;
	[HideInInspector]
	public float accelerometerRefrenceVal;
	public Animator riderAnimator;

	[HideInInspector]
	public PlayerEffectsController effectsController;
	public PlayerAnimation playerAnimation;

	bool isRunning;

	void Awake()
	{
		effectsController = GetComponent<PlayerEffectsController>();
		playerAnimation = new PlayerAnimation(GetComponent<Animator>(), riderAnimator);
	}

	void Update()
	{
		float steer = (Input.acceleration.x - accelerometerRefrenceVal) * turnSpeed;
		transform.Rotate(0, steer * maxTurnRate * Time.deltaTime, 0);
		transform.Translate(0, 0, translateSpeed * Time.deltaTime);

		playerAnimation.GetAnimator().SetFloat("MovementFactor", translateSpeed);
		bool moving = translateSpeed > 0;
		if (moving)
			playerAnimation.RunAnimation();
		else
			playerAnimation.IdleAnimation();

		// The run effect and sound start and stop with the horse.
		if (moving != isRunning)
		{
			isRunning = moving;
			if (moving)
			{
				effectsController.playRunEffect();
				SingeltonBase<SoundManager>.Instance.playRunSound();
			}
			else
			{
				effectsController.stopRunEffect();
				SingeltonBase<SoundManager>.Instance.stopRunSound();
			}
		}
	}
}
