using UnityEngine;

/// <summary>
/// Passes the pedals to the player's car while enabled
/// </summary>
public class InputSystem : MonoBehaviour {
    public static InputSystem inputSystem;
    public CarControllerV3 carController;

    void Awake() {
        inputSystem = this;
    }

    public void Gas(bool down) {
        if (enabled)
            carController.gasInput = down ? 1 : 0;
    }

    public void Brake(bool down) {
        if (enabled)
            carController.brakeInput = down ? 1 : 0;
    }
}
