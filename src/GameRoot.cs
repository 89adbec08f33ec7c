using strange.extensions.context.impl;

/// <summary>
/// The start: sits on the game scene's root and makes the context that joins everything.
/// </summary>
public class GameRoot : ContextView
{
    void Awake() {
        context = new GameContext(this);
    }
}
