/*
 * Signal that carries no value; its listeners take no arguments.
 */
using strange.extensions.signal.impl;

public class SRefreshRoleList : Signal { }
