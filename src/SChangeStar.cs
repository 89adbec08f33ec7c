/*
 * Carries a star delta; dispatch runs ChangeStarCommand through GameContext.
 */
using strange.extensions.signal.impl;

public class SChangeStar : Signal<int> { }
