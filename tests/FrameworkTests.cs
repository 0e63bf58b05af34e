using System.Collections;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The dispatcher and store rules every screen rests on.
/// </summary>
public class FrameworkTests
{
    /// <summary>
    /// Records the test actions it sees and the changes it emits; an outer action dispatches a
    /// normal and a high one while it runs.
    /// </summary>
    private class Recorder : UFStore<Recorder>
    {
        public List<string> seen = new List<string>();

        public override IEnumerator Execute(UFAction action)
        {
            if (!action.Type.StartsWith("Test_"))
                yield break;
            seen.Add(action.Type);
            if (action.Type == "Test_Outer")
            {
                new UFAction("Test_Normal").Dispatch();
                new UFAction("Test_High").PriorityHigh().Dispatch();
                seen.Add("Test_Outer end");
                yield return EmitChange();
            }
        }

        public IEnumerator OnChange(Dictionary<string, object> state)
        {
            seen.Add("change");
            yield break;
        }

        public override Dictionary<string, object> GetInitState()
        {
            return new Dictionary<string, object>();
        }
    }

    [Fact]
    public void ActionsRunOneAtATimeHighFirstAndJoinsCountOnce()
    {
        Game.Reset();
        var recorder = Recorder.Instance;
        recorder.Registered();
        recorder.Registered();
        recorder.AddChangeListener(recorder.OnChange);
        recorder.AddChangeListener(recorder.OnChange);

        new UFAction("Test_Outer").Dispatch();
        Assert.Equal(new[] { "Test_Outer", "Test_Outer end", "change", "Test_High", "Test_Normal" }, recorder.seen);
    }
}
