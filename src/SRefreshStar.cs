/*
 * Carries the new star total, which ChangeStarCommand dispatches after saving.
 */
using strange.extensions.signal.impl;

public class SRefreshStar : Signal<int> { }
