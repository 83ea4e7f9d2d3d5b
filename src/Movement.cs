/*
 * Each frame copies the "Move" action's 2D value into the Animator's "x" and "y" floats, so
 * animations follow input direction; Animator and PlayerInput must be on this object.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Movement : MonoBehaviour
{
    private Animator animator;
    private PlayerInput playerInput;

    private InputAction moveAction;

    private void Start()
    {
        animator = GetComponent<Animator>();
        playerInput = GetComponent<PlayerInput>();

        moveAction = playerInput.actions["Move"];
    }

    private void Update()
    {
        UpdateAnimatorValues();   
    }

    private void UpdateAnimatorValues()
    {
        animator.SetFloat("x", moveAction.ReadValue<Vector2>().x);
        animator.SetFloat("y", moveAction.ReadValue<Vector2>().y);
    }
}
