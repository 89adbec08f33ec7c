/*
 * Carries the scene to show; dispatch runs EnterSceneCommand.
 */
using strange.extensions.signal.impl;

public class SEnterScene : Signal<EScene> { }
