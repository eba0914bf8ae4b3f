/*
 * Declares a deadline-plus-action record and three callback delegate shapes for deferred calls,
 * with no scheduling logic.
 */
using System;
using UnityEngine;
 

public struct DelayAction
{
    public long endTimeStamp;
    public Action action;
}

public delegate void DelayCallback(object callbackObj);

public delegate void DelayCallbackFactory(object callbackObj, int exceedTime);

public delegate void DelayCallbackPhase(object callbackObj, int phaseCount);
