/*
 * Refills this character's gauge over time. Starting one second after Start, DoRefill adds 0.2
 * every 0.1 seconds, which is 2 per second. Round 1 begins with the gauge set to its maximum.
 */
using UnityEngine;

public class InverseGauge : MonoBehaviour
{
    ControlsScript cs;

    private void OnEnable()
    {
        UFE.OnRoundBegins += RoundBegins;
    }

    private void OnDisable()
    {
        UFE.OnRoundBegins -= RoundBegins;
    }

    void Start()
    {
        cs = GetComponent<ControlsScript>();

        // InvokeRepeating finds the method by its name string, so renaming DoRefill stops the
        // refill without a compile error.
        InvokeRepeating("DoRefill", 1, 0.1f);
    }

    private void DoRefill() {
        cs.AddGauge(0.2f);
    }

    private void RoundBegins(int roundNumber) {
        if (roundNumber == 1)
            cs.myInfo.currentGaugePoints = cs.myInfo.maxGaugePoints;
    }
}
