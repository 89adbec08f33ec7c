/*
 * Carries the alert panel to show; dispatch runs OpenAlertCommand.
 */
using strange.extensions.signal.impl;

public class SOpenAlert : Signal<EAlert> { }
