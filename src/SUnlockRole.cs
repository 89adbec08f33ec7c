/*
 * Carries an int; dispatch runs UnlockRoleCommand through GameContext.
 */
using strange.extensions.signal.impl;

public class SUnlockRole : Signal<int> { }
