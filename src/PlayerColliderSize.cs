/*
 * Resizes the player's CharacterController around doors. While the SensorCollision on sCollider
 * reports a door, the radius is set to 0.55 with centre (0.10, 1, 0) on every frame. Once no door
 * is reported, a pending change restores radius 0.9 and centre (0.08, 1, -0.02) one time. A change
 * in PlayerCommand's game type also marks a change as pending.
 */
using UnityEngine;

public class PlayerColliderSize : MonoBehaviour
{

    public GameObject sCollider;
    private bool bIn;
    private int iTypeGamePre;
    private int iTypeGameNow;
    private bool bSizeChange;

    private float SizeMin = 0.55f;
    private float SizeMax = 0.9f;

    void Start()
    {


        PlayerCommand pc = GetComponent<PlayerCommand>();
        iTypeGameNow = pc.isTypeGame();
        iTypeGamePre = pc.isTypeGame();

    }

    void Update()
    {

        SensorCollision SC = sCollider.GetComponent<SensorCollision>();
        PlayerCommand pc = GetComponent<PlayerCommand>();

        if (pc.isTypeGame() != iTypeGameNow)
        {
            iTypeGamePre = iTypeGameNow;
            iTypeGameNow = pc.isTypeGame();

            bSizeChange = true;
        }



        if (SC.isDoor())
        {
            ControlSize(SizeMin, 0.10f, 0);
            // Marking the change pending here makes the restore run on the first frame after
            // leaving the door.
            bSizeChange = true;
        }

        if (!SC.isDoor() && bSizeChange)
        {

            ControlSize(SizeMax, 0.08f, -0.02f);


            bSizeChange = false;
        }
    }

    private void ControlSize(float Size, float X, float Z)
    {
        CharacterController character;
        // Only the radius and centre change; the height stays as the controller has it.
        character = (CharacterController)GetComponent(typeof(CharacterController));
        character.radius = Size;
        character.center = new Vector3(X, 1, Z);
    }
}
