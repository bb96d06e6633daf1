/*
 * Outcome flags that SummarizeStates collects from retried growth set calculations.
 */
using System.Windows.Forms;

class SummaryFlags
{
    public bool HasFailures;
    public bool HasSuccesses;
}
