/*
 * Carries the new stamina total, which ChangeTiliCommand dispatches after saving.
 */
using strange.extensions.signal.impl;

public class SRefreshTili : Signal<int> { }
