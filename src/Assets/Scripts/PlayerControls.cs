using UnityEngine.InputSystem;

// The game's input actions, as Unity generates them: the Player map's Move, a 2D vector from W/A/S/D.
public class PlayerControls
{
    public PlayerActions Player = new PlayerActions { Move = new InputAction() };

    public PlayerControls()
    {
        // W is up, S down, A left and D right. Move reads their combined direction.
        Player.Move.AddCompositeBinding("2DVector")
            .With("Up", "<Keyboard>/w")
            .With("Down", "<Keyboard>/s")
            .With("Left", "<Keyboard>/a")
            .With("Right", "<Keyboard>/d");
    }

    public void Enable()
    {
        Player.Move.Enable();
    }

    public void Disable()
    {
        Player.Move.Disable();
    }

    public struct PlayerActions
    {
        public InputAction Move;
    }
}
