/*
 * Moves the player by joystick each physics step, setting velocity from the stick axes and turning
 * to face the stick direction when canRotate is set.
 */
using UnityEngine;

	public class PlayerScript : MonoBehaviour
{
		public int keys = 0; 
		// handle player
		private GameObject player;
		private Rigidbody2D playerRigidbody;
		[HideInInspector] public Animator playerAnimator;

		public CNAbstractController MovementJoystick;

		public float MoveSpeed = 1;
		public float RotateSpeed = 5;
		private bool canRotate;

		private void Awake()
		{
			player = gameObject;
			playerRigidbody = player.GetComponent<Rigidbody2D>();
		// MovementJoystick must be assigned before Awake, since both event subscriptions use it
		// right away.
		MovementJoystick.FingerLiftedEvent += MovementJoystickOnFingerLiftedEvent;
		MovementJoystick.FingerTouchedEvent += MovementJoystickOnFingerTouchedEvent;
		// Freezing rotation keeps collisions from spinning the body, so facing changes only
		// through the transform rotation below.
		playerRigidbody.constraints = RigidbodyConstraints2D.FreezeRotation;
		}

		private void MovementJoystickOnFingerTouchedEvent(CNAbstractController cnAbstractController)
		{
		}

		private void MovementJoystickOnFingerLiftedEvent(CNAbstractController cnAbstractController)
		{
		}

		private void FixedUpdate()
		{
			Vector3 moveVector = new Vector3(MovementJoystick.GetAxis("Horizontal"),MovementJoystick.GetAxis("Vertical"));
		playerRigidbody.velocity = moveVector * MoveSpeed;

		// Atan2 of (0, 1) gives 90 degrees, and an idle stick gives 0.
		float angle = Mathf.Atan2(moveVector.y, moveVector.x) * Mathf.Rad2Deg;

		if (canRotate)
		{
			transform.rotation = Quaternion.Euler(0f, 0f, angle);
		}
		}

		private void Rotate()
		{
		}

		private void OnCollisionEnter2D(Collision2D collision)
		{
			Debug.Log(collision.gameObject.name);
		}

		private void OnTriggerEnter2D(Collider2D collider)
		{
		}
		
		
}
