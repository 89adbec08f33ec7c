/*
 * Carries an int; dispatch runs UseRoleCommand through GameContext.
 */
using strange.extensions.signal.impl;

public class SUseRole : Signal<int> { }
