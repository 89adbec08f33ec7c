/*
 * Signal that carries an int array to its added listeners.
 */
using strange.extensions.signal.impl;

public class SRefreshRole : Signal<int[]> { }
