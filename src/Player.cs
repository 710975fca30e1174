/*
 * Moves the player with an on-screen joystick through a CharacterController. Start caches the
 * controller and finds the joystick by its tag. Each Update reads the stick, moves along the
 * facing direction, applies a downward pull and turns about Y by the horizontal axis.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	[HideInInspector]
	public EasyMobileJoystick joystick;

	protected CharacterController controller;

    protected GameObject playerObject;
    protected Transform playerTransform;
    protected Rigidbody playerRigidbody;

    protected PlayerAnimation playerAnimation;

    private float moveSpeedForward;
	private float moveSpeedBackward;
	private Vector3 moveDirection;
    private Vector3 restrictedRotationY;
    private Vector3 eulerAngles;

	private bool isVerticalSwim;

	private GameObject TutorialpopUp;

	private Animator anim;

	private float x;
	private float y;

	private float turnSpeed = 65.0f;

	private float Gravity = 200.0f;

	private float moveSpeed = 10.0f;

	void Start()
	{
		InitializeComponents();
		InitializeJoystick();
	}

	void Update()
	{
		NavigatePlayer();
	}

	public void InitializeJoystick()
	{
		joystick = GameObject.FindWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
	}

    public void InitializeComponents() {
        playerObject = this.gameObject;
		playerTransform = playerObject.transform;
		
		controller = playerObject.GetComponent<CharacterController> ();
	}
	
	public void IntializeParamters(float speed)
	{
		moveSpeedForward = speed;
		// Backward speed is negative and 40% of forward, so a speed of 10 gives -4.
		moveSpeedBackward = -speed * 0.4f;

		turnSpeed = 65.0f;
	}
	
	public void NavigatePlayer() {
		
		x = joystick.position.x;
		y = joystick.position.y;
		// Only the vertical stick axis drives motion; the horizontal axis turns instead.
		moveDirection = new Vector3(0, 0, y);
		moveDirection = transform.TransformDirection(moveDirection);
		// moveSpeed overrides speeds set in IntializeParamters, which NavigatePlayer never
		// reads.
		moveDirection *= moveSpeed;
		// Gravity is subtracted fresh each frame, not accumulated. With the default 200 and a 1/60
		// s frame, the downward speed is about 3.3 units per second.
		moveDirection.y -= Gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
		// A full sideways stick turns 65 degrees per second.
		transform.Rotate(0, x * turnSpeed * Time.deltaTime, 0);
		
	}
	
	public void Attack() {
	}
	
	private void restartGamePlay () {
		
		Application.LoadLevel ("Horse_Racing");
	}
	
	public void playAttackSound()
	{
		GameManager.Instance.ChangeState (GameManager.SoundState.PLAYERATTACKSOUND);
	}

}
