/*
 * Moves a character from the Horizontal and Vertical axes. Each Update sends Speed and Direction
 * to the Animator and moves the CharacterController with the input stored on the previous frame,
 * normalised and turned into world space.
 */
using UnityEngine;

public class IdleRunJump : MonoBehaviour
{
    public float DirectionDampTime = .25f;

    private string conta = string.Empty;
    /// Animator component attached to the Player
    protected Animator animator;

    private CharacterController character;
    public bool ApplyGravity = true;
    private Vector3 movement;

    void Start()
    {
        animator = GetComponent<Animator>();
        character = (CharacterController)GetComponent(typeof(CharacterController));


    }

    void Update()
    {
        if (animator)
        {
            //get the current state
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

            float h = Input.GetAxis("Horizontal");
            float v = Input.GetAxis("Vertical");

            // Normalising makes any nonzero input move at 1 unit per second.
            movement.Normalize();
            Vector3 worldMovement = transform.TransformDirection(movement);
            character.SimpleMove(worldMovement);


            // With backward input nothing is updated, so the last stored movement keeps being
            // applied.
            if (v >= 0)
            {
                // Speed is the squared input length; for example, h 0.6 and v 0.8 give 1.0.
                animator.SetFloat("Speed", h * h + v * v);
                animator.SetFloat("Direction", h, DirectionDampTime, Time.deltaTime);

                movement = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            }
        }
    }
}
