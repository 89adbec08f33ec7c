/*
 * Carries a stamina delta; dispatch runs ChangeTiliCommand through GameContext.
 */
using strange.extensions.signal.impl;

public class SChangeTili : Signal<int> { }
