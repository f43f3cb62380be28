/*
 * Copies the hit points of the target object's Killable component into an integer parameter, once
 * on entry or again on every update when everyFrame is set.
 */
using System;
using UnityEngine;

namespace StateMachine.Action {
[Serializable]
[Info(category = "Parameter", description = "Sets the value of a global parameter.", url = "")]
public class SetHealth : GameObjectAction {
    [RequiredField]
    [Tooltip("The parameter to use.")]
    public IntParameter parameter;

    [Tooltip("Execute the action every frame.")]
    public bool everyFrame = false;

    private Killable killableScript;
    public override void OnEnter() {
        base.OnEnter();

        // Cached here because OnUpdate reads this reference, so OnEnter must run first.
        killableScript = (gameObject.Value as GameObject).GetComponent<Killable>();

        parameter.Value = killableScript.currentHitPoints;

        // Without everyFrame, the action finishes right after this single copy.
        if (!everyFrame) {
            Finish ();
        }
    }

    public override void OnUpdate() {
        parameter.Value = killableScript.currentHitPoints;
    }
}
}
